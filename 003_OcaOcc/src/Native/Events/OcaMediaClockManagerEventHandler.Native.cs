/*
 * Turns native property-change callbacks for the media clock manager into calls to
 * OcaEventRaise.Raise, one event name per callback, with pointer arguments passed on as IntPtr
 * addresses.
 */
using System;

namespace Oca.Occ.Proxies.Managers.Events
{
    partial class OcaMediaClockManagerEventHandler
    {
        /// <summary>
        /// Hands all five arguments unchanged to the base constructor and adds no state of its own.
        /// </summary>
        public OcaMediaClockManagerEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The list pointer and the context pointer are cast to IntPtr, so only addresses leave
        /// this method; nothing here reads the native list.
        /// </summary>
        internal unsafe void OnClockSourceTypesSupportedChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaMediaClockManagerProxyOcaMediaClockTypeList* supportedClockTypes, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ClockSourceTypesSupportedChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)supportedClockTypes, changeType);

        /// <summary>
        /// Has the same arguments and types as OnClock3sChanged, so the event name string is the
        /// only thing telling the two apart.
        /// </summary>
        internal unsafe void OnClocksChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaMediaClockManagerProxyOcaONoList* clocks, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ClocksChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)clocks, changeType);

        /// <summary>
        /// Shares its argument types with OnClocksChanged, so the compiler would not notice if the
        /// two name strings were swapped.
        /// </summary>
        internal unsafe void OnClock3sChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaMediaClockManagerProxyOcaONoList* clocks, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "Clock3sChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)clocks, changeType);
    }
}
