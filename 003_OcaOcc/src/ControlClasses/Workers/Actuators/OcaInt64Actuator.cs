/*
 * Wraps a native 64-bit integer actuator; SetSetting passes the value through unchanged and
 * returns the native OcaStatus.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaInt64Actuator : OcaBasicActuator
    {
        public unsafe OcaStatus SetSetting(OcaInt64 setting)
        {
            var _local = _ocaint64actuator_setsetting(Native,setting);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Casts the pointer to the basic actuator type for the base class.
        /// </summary>
        private protected unsafe OcaInt64Actuator(global::OcaInt64Actuator* native) : base((global::OcaBasicActuator*)native)
        {
        }
        protected OcaInt64Actuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
