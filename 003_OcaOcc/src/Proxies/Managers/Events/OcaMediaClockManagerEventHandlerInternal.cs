/*
 * Internal entry points for media clock manager change notifications: each method takes the raw
 * session ID, context blob pointer, emitter object number, list pointer and change type, and
 * passes them unchanged to the matching OnXxxChanged method, so the unsafe pointer parameters stay
 * internal to this assembly.
 */
using System;
namespace Oca.Occ.Proxies.Managers.Events
{
    partial class OcaMediaClockManagerEventHandler
    {
        internal unsafe void InternalOnClockSourceTypesSupportedChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaMediaClockManagerProxyOcaMediaClockTypeList* supportedClockTypes, OcaPropertyChangeType changeType)
        {
            OnClockSourceTypesSupportedChanged(sessionID,context,emitterONo,supportedClockTypes,changeType);
        }
        internal unsafe void InternalOnClocksChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaMediaClockManagerProxyOcaONoList* clocks, OcaPropertyChangeType changeType)
        {
            OnClocksChanged(sessionID,context,emitterONo,clocks,changeType);
        }
        internal unsafe void InternalOnClock3sChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaMediaClockManagerProxyOcaONoList* clocks, OcaPropertyChangeType changeType)
        {
            OnClock3sChanged(sessionID,context,emitterONo,clocks,changeType);
        }
    }
}
