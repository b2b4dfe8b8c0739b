using System;
using Oca.Occ.DataTypes.Worker;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    public abstract partial class OcaTemperatureActuator : OcaActuator
    {
        /// <summary>
        /// The native status is returned unchanged; KeepAlive covers the whole call.
        /// </summary>
        public unsafe OcaStatus SetTemperature(OcaTemperature temperature)
        {
            var _local = _ocatemperatureactuator_settemperature(Native,temperature);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Passes the native pointer to the base wrapper.
        /// </summary>
        unsafe protected OcaTemperatureActuator(global::OcaTemperatureActuator* native) : base(native)
        {
        }
        protected OcaTemperatureActuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
