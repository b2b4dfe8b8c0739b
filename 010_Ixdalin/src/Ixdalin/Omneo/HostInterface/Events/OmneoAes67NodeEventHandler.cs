/*
 * Wraps a natively allocated event-handler object that holds a back-reference to this managed
 * instance, and releases it through IDisposable with a finalizer as fallback. The constructor
 * allocates a 16-byte block with NativeMethods.New and constructs the native handler inside it,
 * passing this. The block is freed only if that construction throws. Callers read the resulting
 * pointer through Native. Dispose(true) goes through Destroy, which uses m_bDisposed so
 * ReleaseNative runs at most once on that path, while the finalizer calls ReleaseNative directly.
 */
namespace Ixdalin.Omneo.HostInterface.Events
{
    internal partial class OmneoAes67NodeEventHandler : global::System.IDisposable
    {
        private bool m_bDisposed;
        [global::System.Security.SecurityCritical]
        private unsafe Ixdalin.Omneo.HostInterface.Interfaces.IOmneoAes67NodeEventHandler* m_native;
        private object m_parent;

        internal unsafe OmneoAes67NodeEventHandler(object parent)
        {
            m_bDisposed = false;
            m_native = null;
            m_parent = parent;
            // The size must stay equal to the one passed to Delete in the finally block, since
            // both describe the same allocation.
            var memory = (Ixdalin.Omneo.HostInterface.Interfaces.NativeOmneoAes67NodeEventHandler*)NativeMethods.New(16UL);
            bool constructed = false;
            Ixdalin.Omneo.HostInterface.Interfaces.NativeOmneoAes67NodeEventHandler* nativeInstance;
            try
            {
                // A null allocation is not an error here: nativeInstance becomes null, so m_native
                // and Native stay null and no exception is raised.
                if (memory != null)
                    nativeInstance = NativeMethods.ConstructNativeOmneoAes67NodeEventHandler(memory, this);
                else
                    nativeInstance = null;
                // This is set only after construction returns, so an exception from
                // ConstructNativeOmneoAes67NodeEventHandler reaches the finally block with it
                // still false, frees the memory, and then propagates to the caller.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    NativeMethods.Delete((void*)memory, 16UL);
            }

            m_native = (Ixdalin.Omneo.HostInterface.Interfaces.IOmneoAes67NodeEventHandler*)nativeInstance;
        }

        private void Destroy()
        {
            if (!m_bDisposed)
                ReleaseNative();
            // Setting the flag after the release makes any second Destroy call skip ReleaseNative.
            m_bDisposed = true;
        }

        ~OmneoAes67NodeEventHandler()
        {
            Dispose(false);
        }

        internal unsafe Ixdalin.Omneo.HostInterface.Interfaces.IOmneoAes67NodeEventHandler* Native
        {
            get
            {
                return m_native;
            }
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
                // The finalizer path does not consult m_bDisposed; explicit Dispose suppresses
                // finalization, so after it this branch is not reached.
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            // This keeps the instance reachable until Dispose has returned, so the finalizer
            // cannot run while the native release is still in progress.
            global::System.GC.KeepAlive(this);
        }
    }
}
