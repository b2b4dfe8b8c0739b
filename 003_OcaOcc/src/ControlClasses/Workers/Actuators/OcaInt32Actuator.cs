/*
 * Wraps a native 32-bit integer actuator; SetSetting passes the value through unchanged and
 * returns the native status.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaInt32Actuator : OcaBasicActuator
    {
        public unsafe OcaStatus SetSetting(OcaInt32 setting)
        {
            var _local = _ocaint32actuator_setsetting(Native,setting);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Casts the pointer to the basic actuator type the base constructor takes.
        /// </summary>
        private protected unsafe OcaInt32Actuator(global::OcaInt32Actuator* native) : base((global::OcaBasicActuator*)native)
        {
        }
        protected OcaInt32Actuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
