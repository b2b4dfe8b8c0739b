/*
 * Wraps a native temperature actuator; SetTemperature passes the value to a native function, with
 * no range check here, and returns its OcaStatus.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaTemperatureActuator : OcaActuator
    {
        public unsafe OcaStatus SetTemperature(OcaTemperature temperature)
        {
            var _local = _ocatemperatureactuator_settemperature(Native,temperature);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Casts the pointer to the base actuator type for the base constructor.
        /// </summary>
        private protected unsafe OcaTemperatureActuator(global::OcaTemperatureActuator* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaTemperatureActuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
