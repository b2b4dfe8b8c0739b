/*
 * Relays four native list-change callbacks of the network manager to OcaEventRaise.Raise. All four
 * pass the same argument types, including an object-number list pointer cast to IntPtr, so the
 * event name string alone tells the four events apart.
 */
using System;

namespace Oca.Occ.Proxies.Managers.Events
{
    partial class OcaNetworkManagerEventHandler
    {
        /// <summary>
        /// Passes every argument straight to the base constructor.
        /// </summary>
        public OcaNetworkManagerEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The list pointer becomes an IntPtr address; the list is not read or copied here.
        /// </summary>
        internal unsafe void OnNetworksChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkManagerProxyOcaONoList* networks, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "NetworksChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)networks, changeType);

        /// <summary>
        /// Identical to OnNetworksChanged except for the event name string.
        /// </summary>
        internal unsafe void OnStreamNetworksChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkManagerProxyOcaONoList* networks, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StreamNetworksChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)networks, changeType);

        /// <summary>
        /// Identical to OnNetworksChanged except for the event name string, so a wrong name would
        /// still compile without complaint.
        /// </summary>
        internal unsafe void OnControlNetworksChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkManagerProxyOcaONoList* networks, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ControlNetworksChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)networks, changeType);

        /// <summary>
        /// Has the same argument types as the other three list callbacks and differs only in its
        /// event name.
        /// </summary>
        internal unsafe void OnMediaTransportNetworksChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkManagerProxyOcaONoList* networks, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "MediaTransportNetworksChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)networks, changeType);
    }
}
