using Oca.Occ.ControlClasses;
using Oca.HostInterface.Interfaces;


namespace Oca.Occ.ControlClasses
{
    /// <summary>
    /// This class wraps the OcaRootGetObject class.
    /// </summary>
    /// <remarks>
    /// OcaRootGetObject is meant to be used as a handle to existing instances of root descendants and should,
    /// unlike most other classes in the library, not be used to actually create a root instance.
    /// The class currently just serves as a reference to the native OcaRootGetObject.
    /// </remarks>
    internal class OcaRootGetObject : OcaRoot
    {
        /// <summary>
        /// Wraps an existing native root object; this constructor only hands the pointer to the
        /// base class.
        /// </summary>
        internal unsafe OcaRootGetObject(global::OcaRoot* native) : base(native)
        {
        }
    }
}
