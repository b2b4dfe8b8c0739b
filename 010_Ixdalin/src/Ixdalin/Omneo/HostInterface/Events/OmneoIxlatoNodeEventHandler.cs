/*
 * Bridges callbacks from a native event-handler object into the managed owner supplied as parent.
 * The constructor allocates a 16-byte native block and constructs the native handler in it with
 * this instance as its back-reference, then exposes the pointer through Native. Each Internal
 * callback resolves the owner with NativeMethods.GetOmneoIxlatoNode(m_parent). It forwards its
 * arguments unchanged only when that result is non-null, and then keeps this object alive to the
 * end of the call. Disposal uses the same Destroy-once and finalizer pattern as the AES67 handler.
 */
namespace Ixdalin.Omneo.HostInterface.Events
{
    internal partial class OmneoIxlatoNodeEventHandler : global::System.IDisposable
    {
        private bool m_bDisposed;

        [global::System.Security.SecurityCritical]
        private unsafe Ixdalin.Omneo.HostInterface.Interfaces.IOmneoIxlatoNodeEventHandler* m_native;
        /// <summary>
        /// This is the owner object handed to GetOmneoIxlatoNode on every callback, set once in the
        /// constructor.
        /// </summary>
        private object m_parent;

        internal unsafe OmneoIxlatoNodeEventHandler(object parent)  : base()
        {
            m_bDisposed = false;
            m_native = null;
            m_parent = parent;
            // The size must match the Delete call in the finally block; if construction throws,
            // that block is freed and the exception continues to the caller.
            var memory = (Ixdalin.Omneo.HostInterface.Interfaces.NativeOmneoIxlatoNodeEventHandler*)NativeMethods.New(16UL);
            bool constructed = false;
            Ixdalin.Omneo.HostInterface.Interfaces.NativeOmneoIxlatoNodeEventHandler* nativeInstance;
            try
            {
                // A failed allocation leaves m_native null rather than throwing, so Native can
                // return null.
                if (memory != null)
                    nativeInstance = NativeMethods.ConstructNativeOmneoIxlatoNodeEventHandler(memory, this);
                else
                    nativeInstance = null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    NativeMethods.Delete((void*)memory, 16UL);
            }

            m_native = (Ixdalin.Omneo.HostInterface.Interfaces.IOmneoIxlatoNodeEventHandler*)nativeInstance;
        }

        private void Destroy()
        {
            if (!m_bDisposed)
                ReleaseNative();
            m_bDisposed = true;
        }

        ~OmneoIxlatoNodeEventHandler()
        {
            Dispose(false);
        }

        internal unsafe void InternalOnManualTxFlowCreated(ushort flowId, Ixdalin.Omneo.HostInterface.Interfaces.OcaWrappedVector_string* destinationIpAddresses, Ixdalin.Omneo.HostInterface.Interfaces.OcaWrappedVector_UINT16* destinationPorts, Ixdalin.Omneo.HostInterface.Interfaces.OcaWrappedVector_UINT16* nrChannelsPerSlot, Ixdalin.Omneo.HostInterface.Interfaces.OcaWrappedVector_UINT16* channels)
        {
            // When the owner lookup yields null, the notification is dropped silently. The four
            // vector pointers are handed on without being read or copied here.
            global::Ixdalin.Omneo.HostInterface.Interfaces.OmneoIxlatoNode result = NativeMethods.GetOmneoIxlatoNode(m_parent);
            if (global::System.Object.ReferenceEquals(result, null) == false)
            {
                result.OnManualTxFlowCreated(flowId, destinationIpAddresses, destinationPorts, nrChannelsPerSlot, channels);
            }

            // This holds the instance reachable until forwarding is done, so it cannot be
            // finalized while native code is still calling into it.
            global::System.GC.KeepAlive(this);
        }

        internal unsafe void InternalOnManualRxFlowCreated(ushort flowId, Ixdalin.Omneo.HostInterface.Interfaces.OcaWrappedVector_string* destinationIpAddresses, Ixdalin.Omneo.HostInterface.Interfaces.OcaWrappedVector_UINT16* destinationPorts, Ixdalin.Omneo.HostInterface.Interfaces.OcaWrappedVector_UINT16* nrChannelsPerSlot, Ixdalin.Omneo.HostInterface.Interfaces.OcaWrappedVector_UINT16* channels)
        {
            // This uses the same lookup and null check as the transmit case; only the owner method
            // that receives the arguments differs.
            global::Ixdalin.Omneo.HostInterface.Interfaces.OmneoIxlatoNode result = NativeMethods.GetOmneoIxlatoNode(m_parent);
            if (global::System.Object.ReferenceEquals(result, null) == false)
            {
                result.OnManualRxFlowCreated(flowId, destinationIpAddresses, destinationPorts, nrChannelsPerSlot, channels);
            }

            global::System.GC.KeepAlive(this);
        }

        internal void InternalOnManualFlowDeleted(ushort flowId)
        {
            // Only the flow identifier travels with a deletion; if the owner lookup fails, nothing
            // is reported.
            global::Ixdalin.Omneo.HostInterface.Interfaces.OmneoIxlatoNode result = NativeMethods.GetOmneoIxlatoNode(m_parent);
            if (global::System.Object.ReferenceEquals(result, null) == false)
            {
                result.OnManualFlowDeleted(flowId);
            }

            global::System.GC.KeepAlive(this);
        }

        internal unsafe void InternalOnSubscriptionAdded(ushort receiveChannel, global::std.OcaWrappedString_char* label)
        {
            global::Ixdalin.Omneo.HostInterface.Interfaces.OmneoIxlatoNode result = NativeMethods.GetOmneoIxlatoNode(m_parent);
            if (global::System.Object.ReferenceEquals(result, null) == false)
            {
                // label is a native string pointer passed on as-is, with no conversion in this
                // method.
                result.OnSubscriptionAdded(receiveChannel, label);
            }

            global::System.GC.KeepAlive(this);
        }

        internal void InternalOnSubscriptionDeleted(ushort receiveChannel)
        {
            global::Ixdalin.Omneo.HostInterface.Interfaces.OmneoIxlatoNode result = NativeMethods.GetOmneoIxlatoNode(m_parent);
            if (global::System.Object.ReferenceEquals(result, null) == false)
            {
                // A deleted subscription is identified by its receive channel alone.
                result.OnSubscriptionDeleted(receiveChannel);
            }

            global::System.GC.KeepAlive(this);
        }

        internal void InternalOnReceiveStatusChanged(ushort receiveChannel, global::ReceiverStatus status)
        {
            global::Ixdalin.Omneo.HostInterface.Interfaces.OmneoIxlatoNode result = NativeMethods.GetOmneoIxlatoNode(m_parent);
            if (global::System.Object.ReferenceEquals(result, null) == false)
            {
                // status goes through with no range or value check here.
                result.OnReceiveStatusChanged(receiveChannel, status);
            }

            global::System.GC.KeepAlive(this);
        }

        internal void InternalOnRxLatencyChanged(uint currentRxLatency)
        {
            // The latency value is forwarded unchanged, with no unit conversion in this method.
            global::Ixdalin.Omneo.HostInterface.Interfaces.OmneoIxlatoNode result = NativeMethods.GetOmneoIxlatoNode(m_parent);
            if (global::System.Object.ReferenceEquals(result, null) == false)
            {
                result.OnRxLatencyChanged(currentRxLatency);
            }

            global::System.GC.KeepAlive(this);
        }

        internal void InternalOnConnectionLost()
        {
            global::Ixdalin.Omneo.HostInterface.Interfaces.OmneoIxlatoNode result = NativeMethods.GetOmneoIxlatoNode(m_parent);
            if (global::System.Object.ReferenceEquals(result, null) == false)
            {
                // This carries no arguments; the owner only learns that the connection was lost.
                result.OnConnectionLost();
            }

            global::System.GC.KeepAlive(this);
        }

        internal unsafe Ixdalin.Omneo.HostInterface.Interfaces.IOmneoIxlatoNodeEventHandler* Native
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
                // The finalizer path skips the m_bDisposed check; explicit Dispose suppresses
                // finalization, so the two paths do not both release.
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
            // This keeps the object reachable until disposal has finished, so the finalizer cannot
            // overlap with it.
            global::System.GC.KeepAlive(this);
        }
    }
}
