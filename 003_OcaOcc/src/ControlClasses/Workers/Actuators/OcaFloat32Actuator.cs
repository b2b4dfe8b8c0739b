/*
 * Wraps a native float actuator whose only setter forwards Native and the setting to a native
 * function and returns its status unchanged.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaFloat32Actuator : OcaBasicActuator
    {
        public unsafe OcaStatus SetSetting(OcaFloat32 setting)
        {
            var _local = _ocafloat32actuator_setsetting(Native,setting);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Casts the pointer to the basic actuator type the base constructor expects.
        /// </summary>
        private protected unsafe OcaFloat32Actuator(global::OcaFloat32Actuator* native) : base((global::OcaBasicActuator*)native)
        {
        }
        protected OcaFloat32Actuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
