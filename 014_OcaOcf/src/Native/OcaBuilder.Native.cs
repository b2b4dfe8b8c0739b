namespace Oca.Ocf
{
    public abstract partial class OcaBuilder
    {
        internal unsafe global::IOcaBuilder* op_Implicit()
        {
            return (global::IOcaBuilder*)m_native;
        }

        private unsafe void Free()
        {
            NativeHeap.Delete(m_native);
            m_native = null;
        }
    }
}
