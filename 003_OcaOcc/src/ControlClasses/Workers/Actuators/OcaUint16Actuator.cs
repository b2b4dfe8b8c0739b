/*
 * Wraps a native unsigned 16-bit actuator; SetSetting forwards the value unchanged and returns the
 * native status.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaUint16Actuator : OcaBasicActuator
    {
        public unsafe OcaStatus SetSetting(OcaUint16 setting)
        {
            var _local = _ocauint16actuator_setsetting(Native,setting);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Casts the pointer to the basic actuator type the base constructor takes.
        /// </summary>
        private protected unsafe OcaUint16Actuator(global::OcaUint16Actuator* native) : base((global::OcaBasicActuator*)native)
        {
        }
        protected OcaUint16Actuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
