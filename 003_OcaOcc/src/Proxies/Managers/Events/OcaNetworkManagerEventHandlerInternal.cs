/*
 * Gives the network manager event handler one internal method per network list property. Each
 * takes the session ID, a pointer to the context blob, the emitter object number, a pointer to the
 * object number list and the change type, and passes them on untouched to the matching
 * OnXxxChanged method.
 */
using System;
namespace Oca.Occ.Proxies.Managers.Events
{
    partial class OcaNetworkManagerEventHandler
    {
        /// <summary>
        /// All four forwarders share the same list pointer type, so they differ only in which
        /// OnXxxChanged method they reach.
        /// </summary>
        internal unsafe void InternalOnNetworksChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkManagerProxyOcaONoList* networks, OcaPropertyChangeType changeType)
        {
            OnNetworksChanged(sessionID,context,emitterONo,networks,changeType);
        }
        internal unsafe void InternalOnStreamNetworksChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkManagerProxyOcaONoList* networks, OcaPropertyChangeType changeType)
        {
            OnStreamNetworksChanged(sessionID,context,emitterONo,networks,changeType);
        }
        internal unsafe void InternalOnControlNetworksChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkManagerProxyOcaONoList* networks, OcaPropertyChangeType changeType)
        {
            OnControlNetworksChanged(sessionID,context,emitterONo,networks,changeType);
        }
        internal unsafe void InternalOnMediaTransportNetworksChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkManagerProxyOcaONoList* networks, OcaPropertyChangeType changeType)
        {
            OnMediaTransportNetworksChanged(sessionID,context,emitterONo,networks,changeType);
        }
    }
}
