/*
 * Relays two native property-change callbacks to OcaEventRaise.Raise. Both pass their new value,
 * position or midpoint gain, as a float, and only the context pointer is cast to IntPtr.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
    partial class OcaPanBalanceEventHandler
    {
        /// <summary>
        /// Passes every argument unchanged to the base constructor.
        /// </summary>
        public OcaPanBalanceEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// position is a float passed by value.
        /// </summary>
        internal unsafe void OnPositionChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float position, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "PositionChanged", sessionID, (global::System.IntPtr)context, emitterONo, position, changeType);

        /// <summary>
        /// Has the same shape as OnPositionChanged; only the event name and the value differ.
        /// </summary>
        internal unsafe void OnMidpointGainChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float midpointGain, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "MidpointGainChanged", sessionID, (global::System.IntPtr)context, emitterONo, midpointGain, changeType);
    }
}
