namespace Oca.Occ.ControlClasses.Managers
{
    /// <summary>
    /// Common base for all managers. It only chains the native pointer up to the root.
    /// </summary>
    public unsafe abstract class OcaManager : OcaRoot, Oca.Ocf.Interfaces.IOcaManager
    {
        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        private protected OcaManager(global::OcaManager* native) : base((global::OcaRoot*) native)
        {
        }

        /// <summary>
        /// Protected constructor, as this class is abstract.
        /// </summary>
        protected OcaManager()
        {
        }
    }
}
