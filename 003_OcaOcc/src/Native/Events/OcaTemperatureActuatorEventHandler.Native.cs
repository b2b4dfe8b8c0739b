
/*
 * Gives the temperature actuator event handler a base-forwarding constructor and one relay that
 * raises TemperatureChanged through OcaEventRaise.Raise.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using System;
    using System.Runtime.CompilerServices;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies;
    using Oca.Ocf.Interfaces;
    partial class OcaTemperatureActuatorEventHandler
    {
        public OcaTemperatureActuatorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The temperature is a float relayed as received, with no unit conversion or range check;
        /// a value of 21.5f reaches Raise as 21.5f, after the session, context address and emitter.
        /// </summary>
        internal unsafe void OnTemperatureChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float temperature, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "TemperatureChanged", sessionID, (global::System.IntPtr)context, emitterONo, temperature, changeType);
    }
}
