/*
 * Forwards the native gain-changed callback to OcaEventRaise.Raise as this handler's "GainChanged"
 * event with a float gain.
 */
using System;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    partial class OcaGainEventHandler
    {
        /// <summary>
        /// Relies entirely on the base constructor, passing its arguments through unmodified.
        /// </summary>
        public OcaGainEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The context pointer is reduced to its address via the IntPtr cast; the gain is neither
        /// range-checked nor converted before it reaches Raise.
        /// </summary>
        internal unsafe void OnGainChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, float gain, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "GainChanged", sessionID, (global::System.IntPtr)context, emitterONo, gain, changeType);
    }
}
