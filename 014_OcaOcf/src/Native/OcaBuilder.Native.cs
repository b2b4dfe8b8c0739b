/// <summary>The builder interface's native pointer (the director's constructors spell it op_Implicit()).</summary>
internal static unsafe class OcaBuilderNative
{
    /// <summary>
    /// Assumes every IOcaBuilder is an Oca.Ocf.OcaBuilder; any other implementation throws
    /// InvalidCastException at this cast.
    /// </summary>
    internal static IOcaBuilder* op_Implicit(this Oca.Ocf.Interfaces.IOcaBuilder builder)
    {
        return ((Oca.Ocf.OcaBuilder)builder).op_Implicit();
    }
}

namespace Oca.Ocf
{
    public abstract partial class OcaBuilder
    {
        /// <summary>
        /// Returns the stored pointer unchanged, which is null once Free has run.
        /// </summary>
        internal unsafe global::IOcaBuilder* op_Implicit()
        {
            return (global::IOcaBuilder*)m_native;
        }

        /// <summary>
        /// The field is nulled after deletion so the deleted block's pointer is not used again.
        /// </summary>
        private unsafe void Free()
        {
            NativeHeap.Delete(m_native);
            m_native = null;
        }
    }
}
