using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;

/// <summary>The receiver status of a receive channel as the Ixlato platform reports it (one byte).</summary>
internal enum ReceiverStatus : byte
{
}

namespace std
{
    /// <summary>A native string handed to an event (model: string).</summary>
    internal struct OcaWrappedString_char { internal IntPtr Model; }
}

namespace Ixdalin.Omneo.HostInterface.Interfaces
{
    /// <summary>The receiver status of a receive channel (the platform's byte values).</summary>
    public enum ReceiverStatus : byte
    {
    }

    /// <summary>Native vectors handed to an event (models: string[] and ushort[]).</summary>
    internal struct OcaWrappedVector_string { internal IntPtr Model; }
    internal struct OcaWrappedVector_UINT16 { internal IntPtr Model; }

    /// <summary>Native halves of the nodes and of their event handlers (models: the queued node events, the managed handlers).</summary>
    internal struct IOmneoIxlatoNode { internal IntPtr Model; }
    internal struct IOmneoAes67Node { internal IntPtr Model; }
    internal struct IOmneoNeighborDiscovery { internal IntPtr Model; }
    internal struct IOmneoIxlatoNodeEventHandler { internal IntPtr Model; }
    internal struct NativeOmneoIxlatoNodeEventHandler { internal IntPtr Model; }
    internal struct IOmneoAes67NodeEventHandler { internal IntPtr Model; }
    internal struct NativeOmneoAes67NodeEventHandler { internal IntPtr Model; }

    public partial class OmneoIxlatoNode
    {
        /// <summary>
        /// Polls while m_bRunning stays set: each pass runs every queued action on this thread and
        /// then sleeps 100 ms. A new event can therefore wait about 100 ms, and a cleared flag is
        /// seen only after the current pass.
        /// </summary>
        private static unsafe void RunOmneoIxlatoNode(object obj)
        {
            var node = (OmneoIxlatoNode)obj;
            while (node.m_bRunning)
            {
                NativeMethods.ProcessEvents(node.m_native);
                Thread.Sleep(100);
            }
        }

        private unsafe void ReleaseNative()
        {
            StopReceivingRemoteEvents();
            if (m_eventHandler != null)
                m_eventHandler.Dispose();
            m_eventHandler = null;
            // The field is nulled before the delete, so later calls see null rather than a freed
            // block.
            IOmneoIxlatoNode* native = m_native;
            m_native = null;
            NativeHeap.Delete(native);
        }

        internal unsafe void OnManualTxFlowCreated(ushort flowId, OcaWrappedVector_string* destinationIpAddresses, OcaWrappedVector_UINT16* destinationPorts, OcaWrappedVector_UINT16* nrChannelsPerSlot, OcaWrappedVector_UINT16* channels)
        {
            // Each native vector becomes a read-only copy, and a vector without a model gives an
            // empty list; e.g. channels holding ushort[] {1, 2} yields [1, 2].
            raise_ManualTxFlowCreated(this, new Events.OmneoIxlatoNodeManualTxFlowCreatedEventArgs(flowId, NativeMethods.List<string>(destinationIpAddresses), NativeMethods.List<ushort>(destinationPorts), NativeMethods.List<ushort>(nrChannelsPerSlot), NativeMethods.List<ushort>(channels)));
        }

        internal unsafe void OnManualRxFlowCreated(ushort flowId, OcaWrappedVector_string* destinationIpAddresses, OcaWrappedVector_UINT16* destinationPorts, OcaWrappedVector_UINT16* nrChannelsPerSlot, OcaWrappedVector_UINT16* channels)
        {
            raise_ManualRxFlowCreated(this, new Events.OmneoIxlatoNodeManualRxFlowCreatedEventArgs(flowId, NativeMethods.List<string>(destinationIpAddresses), NativeMethods.List<ushort>(destinationPorts), NativeMethods.List<ushort>(nrChannelsPerSlot), NativeMethods.List<ushort>(channels)));
        }

        internal unsafe void OnSubscriptionAdded(ushort receiveChannel, global::std.OcaWrappedString_char* label)
        {
            // A label whose model is not a string reaches the event as null.
            raise_SubscriptionAdded(this, new Events.OmneoIxlatoNodeSubscriptionAddedEventArgs(receiveChannel, NativeHeap.Get(label) as string));
        }
    }

    public partial class OmneoAes67Node
    {
        private unsafe void ReleaseNative()
        {
            if (m_eventHandler != null)
                m_eventHandler.Dispose();
            m_eventHandler = null;
            IOmneoAes67Node* native = m_native;
            m_native = null;
            NativeHeap.Delete(native);
        }
    }
}

namespace Ixdalin.Omneo.HostInterface.Events
{
    using Ixdalin.Omneo.HostInterface.Interfaces;

    internal partial class OmneoIxlatoNodeEventHandler
    {
        private unsafe void ReleaseNative()
        {
            IOmneoIxlatoNodeEventHandler* native = m_native;
            m_native = null;
            // Delete ignores the 16-byte size and frees the block by its pointer alone.
            NativeMethods.Delete(native, 16UL);
        }
    }

    internal partial class OmneoAes67NodeEventHandler
    {
        private unsafe void ReleaseNative()
        {
            IOmneoAes67NodeEventHandler* native = m_native;
            m_native = null;
            NativeMethods.Delete(native, 16UL);
        }
    }
}

namespace Ixdalin.Omneo.HostInterface
{
    using Ixdalin.Omneo.HostInterface.Events;
    using Ixdalin.Omneo.HostInterface.Interfaces;

    internal static unsafe partial class NativeMethods
    {
        internal static void* New(ulong size) { return NativeHeap.New(size); }
        /// <summary>
        /// The size argument is unused; blocks are looked up by pointer.
        /// </summary>
        internal static void Delete(void* block, ulong size) { NativeHeap.Delete(block); }

        internal static NativeOmneoIxlatoNodeEventHandler* ConstructNativeOmneoIxlatoNodeEventHandler(NativeOmneoIxlatoNodeEventHandler* memory, OmneoIxlatoNodeEventHandler handler)
        {
            // Attaching the handler as the model of the caller's memory is what lets HandleEvent
            // find the handler again from the eventHandler pointer.
            return (NativeOmneoIxlatoNodeEventHandler*)NativeHeap.Attach(memory, handler);
        }

        internal static NativeOmneoAes67NodeEventHandler* ConstructNativeOmneoAes67NodeEventHandler(NativeOmneoAes67NodeEventHandler* memory, OmneoAes67NodeEventHandler handler)
        {
            return (NativeOmneoAes67NodeEventHandler*)NativeHeap.Attach(memory, handler);
        }

        /// <summary>
        /// Returns null when parent is not an Ixlato node.
        /// </summary>
        internal static OmneoIxlatoNode GetOmneoIxlatoNode(object parent) { return parent as OmneoIxlatoNode; }

        /// <summary>Runs the node's queued remote events (its block's model) on the calling thread.</summary>
        internal static void ProcessEvents(IOmneoIxlatoNode* native)
        {
            // A block whose model is not a ConcurrentQueue<Action> runs nothing, and an action
            // that throws ends this pass with the later actions still queued.
            var events = NativeHeap.Get(native) as ConcurrentQueue<Action>;
            Action e;
            while (events != null && events.TryDequeue(out e))
                e();
        }

        /// <summary>A read-only copy of a native vector's items.</summary>
        internal static ReadOnlyCollection<T> List<T>(void* vector)
        {
            var items = NativeHeap.Get(vector) as System.Collections.IEnumerable;
            // Cast throws InvalidCastException when an item is not a T, so the caller's T must
            // match the vector's element type.
            return new ReadOnlyCollection<T>(items == null ? new T[0] : items.Cast<T>().ToArray());
        }
    }
}
