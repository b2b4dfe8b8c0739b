
/*
 * Passes dynamics-curve property changes from native callback arguments to OcaEventRaise.Raise,
 * with one method per event name. The segment count is a byte and both gain limits are floats, all
 * passed by value. The threshold list arrives by pointer and is passed as an IntPtr. The
 * constructor only forwards its arguments to the base class.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::System.Security;
    using global::Oca.HostInterface.Interfaces;
    using global::Oca.Occ.DataTypes;
    using global::Oca.Occ.DataTypes.Framework;
    using global::Oca.Occ.DataTypes.Worker;
    using global::Oca.Occ.Proxies.Events;
    using global::Oca.Ocf.Interfaces;
    partial class OcaDynamicsCurveEventHandler
    {
        public OcaDynamicsCurveEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// Because nSegments is a byte, the value that reaches Raise is limited by its type to 0
        /// through 255.
        /// </summary>
        internal unsafe void OnNSegmentsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, byte nSegments, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "NSegmentsChanged", sessionID, (global::System.IntPtr)context, emitterONo, nSegments, changeType);

        /// <summary>
        /// The threshold is a list pointer here. It is cast to IntPtr and not read, so Raise gets
        /// the address of the list.
        /// </summary>
        internal unsafe void OnThresholdChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaDynamicsCurveProxyOcaDBrList* threshold, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ThresholdChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)threshold, changeType);

        /// <summary>
        /// The floor and ceiling methods both name their float parameter limit. Only the event name
        /// literal tells the two apart.
        /// </summary>
        internal unsafe void OnDynamicGainFloorChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float limit, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "DynamicGainFloorChanged", sessionID, (global::System.IntPtr)context, emitterONo, limit, changeType);

        internal unsafe void OnDynamicGainCeilingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float limit, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "DynamicGainCeilingChanged", sessionID, (global::System.IntPtr)context, emitterONo, limit, changeType);
    }
}
