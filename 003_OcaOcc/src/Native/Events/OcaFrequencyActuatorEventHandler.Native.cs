/*
 * Maps the native frequency-changed callback of an actuator onto a "FrequencyChanged" raise, with
 * the frequency carried as a float.
 */
using System;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    partial class OcaFrequencyActuatorEventHandler
    {
        /// <summary>
        /// Delegates construction entirely to the base class with the same five arguments.
        /// </summary>
        public OcaFrequencyActuatorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The event name literal is what tells Raise which event this is, so it has to stay paired
        /// with this method; the pointer becomes an IntPtr and every other argument is passed by
        /// value.
        /// </summary>
        internal unsafe void OnFrequencyChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, float frequency, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "FrequencyChanged", sessionID, (global::System.IntPtr)context, emitterONo, frequency, changeType);
    }
}
