/*
 * Relays the power supply's native change notifications to OcaEventRaise.Raise, one method per
 * property. Each method tags the call with its event name and passes the new value by value after
 * the session, context address and emitter object number.
 */
using System;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Management;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    partial class OcaPowerSupplyEventHandler
    {
        /// <summary>
        /// Only forwards to the base constructor.
        /// </summary>
        public OcaPowerSupplyEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        internal unsafe void OnStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaPowerSupplyState state, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StateChanged", sessionID, (global::System.IntPtr)context, emitterONo, state, changeType);

        internal unsafe void OnChargingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, bool charging, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ChargingChanged", sessionID, (global::System.IntPtr)context, emitterONo, charging, changeType);

        /// <summary>
        /// The float is relayed as received and no range check happens here, so a value of 1.5f,
        /// for example, reaches Raise as 1.5f.
        /// </summary>
        internal unsafe void OnLoadFractionAvailableChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float fraction, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LoadFractionAvailableChanged", sessionID, (global::System.IntPtr)context, emitterONo, fraction, changeType);

        /// <summary>
        /// Shares the float signature of the load fraction method and differs only in the event
        /// name, so swapping the two literals would go unnoticed by the compiler.
        /// </summary>
        internal unsafe void OnStorageFractionAvailableChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float fraction, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StorageFractionAvailableChanged", sessionID, (global::System.IntPtr)context, emitterONo, fraction, changeType);
    }
}
