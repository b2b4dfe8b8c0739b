/*
 * Owns a native node pointer and releases it through IDisposable with a finalizer fallback.
 * Dispose(true) calls Destroy, which calls ReleaseNative only while m_bDisposed is false and then
 * sets the flag. The finalizer calls ReleaseNative directly, and explicit Dispose suppresses
 * finalization.
 */
namespace Ixdalin.Omneo.HostInterface.Interfaces
{
    public partial class OmneoAes67Node : global::System.IDisposable
    {
        private bool m_bDisposed;
        [global::System.Security.SecurityCritical]
        private unsafe Ixdalin.Omneo.HostInterface.Interfaces.IOmneoAes67Node* m_native;
        private global::System.Threading.Thread m_runThread;
        private bool m_bRunning;
        private global::Ixdalin.Omneo.HostInterface.Events.OmneoAes67NodeEventHandler m_eventHandler;

        private void Destroy()
        {
            if (!m_bDisposed)
                ReleaseNative();
            m_bDisposed = true;
        }

        ~OmneoAes67Node()
        {
            Dispose(false);
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                Destroy();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            // This keeps the node reachable until disposal has returned, so finalization cannot
            // start midway through it.
            global::System.GC.KeepAlive(this);
        }
    }
}
