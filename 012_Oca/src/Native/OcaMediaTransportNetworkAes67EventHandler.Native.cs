/*
 * Raises the AES67 media transport network's property-changed events from native callbacks. The
 * static constructor registers the packet-time list block with OcaEventReader as a list of float
 * values. Each On method hands the session, context, emitter, new value and change type to
 * OcaEventRaise under its event name, with pointer arguments passed as IntPtr.
 */
using System;

/// <summary>The OcaTimeInterval list of a packet-times event: its block's model is the list's items (floats).</summary>
internal struct OcaMediaTransportNetworkAes67ProxyOcaTimeIntervalList
{
    internal IntPtr Model;
}

namespace Oca.Aes67.Proxies.Events
{
    public unsafe partial class OcaMediaTransportNetworkAes67EventHandler
    {
        static OcaMediaTransportNetworkAes67EventHandler()
        {
            // A static constructor runs before the first handler is built, so the list model is
            // registered before any packet-times event can be raised.
            OcaEventReader.Model<global::OcaMediaTransportNetworkAes67ProxyOcaTimeIntervalList>(OcaEventReader.List(OcaEventReader.Value(typeof(float))));
        }

        public OcaMediaTransportNetworkAes67EventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
        }

        /// <summary>
        /// The packet-time list arrives as a block pointer and is passed on as an IntPtr, whereas
        /// the float properties below are passed by value.
        /// </summary>
        internal void OnSendPacketTimesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaMediaTransportNetworkAes67ProxyOcaTimeIntervalList* sendPacketTimes, global::OcaPropertyChangeType changeType)
        {
            OcaEventRaise.Raise(this, "SendPacketTimesChanged", sessionID, (IntPtr)context, emitterONo, (IntPtr)sendPacketTimes, changeType);
        }

        internal void OnReceivePacketTimesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaMediaTransportNetworkAes67ProxyOcaTimeIntervalList* receivePacketTimes, global::OcaPropertyChangeType changeType)
        {
            OcaEventRaise.Raise(this, "ReceivePacketTimesChanged", sessionID, (IntPtr)context, emitterONo, (IntPtr)receivePacketTimes, changeType);
        }

        /// <summary>
        /// Capacity and variation values are plain floats, so they are boxed directly into the
        /// event arguments.
        /// </summary>
        internal void OnMinReceiveBufferCapacityChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float minReceiveBufferCapacity, global::OcaPropertyChangeType changeType)
        {
            OcaEventRaise.Raise(this, "MinReceiveBufferCapacityChanged", sessionID, (IntPtr)context, emitterONo, minReceiveBufferCapacity, changeType);
        }

        internal void OnMaxReceiveBufferCapacityChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float maxReceiveBufferCapacity, global::OcaPropertyChangeType changeType)
        {
            OcaEventRaise.Raise(this, "MaxReceiveBufferCapacityChanged", sessionID, (IntPtr)context, emitterONo, maxReceiveBufferCapacity, changeType);
        }

        internal void OnTransmissionTimeVariationChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float transmissionTimeVariation, global::OcaPropertyChangeType changeType)
        {
            OcaEventRaise.Raise(this, "TransmissionTimeVariationChanged", sessionID, (IntPtr)context, emitterONo, transmissionTimeVariation, changeType);
        }
    }
}
