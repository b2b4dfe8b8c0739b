/*
 * Wraps a native unsigned 8-bit actuator; SetSetting forwards the value unchanged and returns the
 * native OcaStatus.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaUint8Actuator : OcaBasicActuator
    {
        public unsafe OcaStatus SetSetting(OcaUint8 setting)
        {
            var _local = _ocauint8actuator_setsetting(Native,setting);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Casts the pointer to the basic actuator type for the base class.
        /// </summary>
        private protected unsafe OcaUint8Actuator(global::OcaUint8Actuator* native) : base((global::OcaBasicActuator*)native)
        {
        }
        protected OcaUint8Actuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
