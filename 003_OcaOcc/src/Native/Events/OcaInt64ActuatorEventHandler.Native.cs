/*
 * Relays a 64-bit integer actuator's setting change to OcaEventRaise.Raise as "SettingChanged",
 * using managed OCA types for the session, context and emitter.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.Proxies.Workers.Actuators.Events;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies;
    using Oca.Occ.Proxies.Workers.Actuators;
    using Oca.Ocf.Interfaces;
    using DirectorInstance = Oca.Ocf.Interfaces.DirectorInstance;
    partial class OcaInt64ActuatorEventHandler
    {
        /// <summary>
        /// Passes its arguments straight to the base constructor.
        /// </summary>
        public OcaInt64ActuatorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The Int64 setting is passed whole and, as in the other integer actuator relays, nothing
        /// is converted, so Raise sees exactly the values the caller supplied.
        /// </summary>
        internal unsafe void OnSettingChanged(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, Int64 setting, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SettingChanged", sessionID, context, emitterONo, setting, changeType);
    }
}
