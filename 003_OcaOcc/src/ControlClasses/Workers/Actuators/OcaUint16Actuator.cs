using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    public abstract partial class OcaUint16Actuator : OcaBasicActuator
    {
        /// <summary>
        /// KeepAlive holds the wrapper alive until the native setter has returned its status.
        /// </summary>
        public unsafe OcaStatus SetSetting(OcaUint16 setting)
        {
            var _local = _ocauint16actuator_setsetting(Native,setting);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Passes the native pointer to the base wrapper.
        /// </summary>
        unsafe protected OcaUint16Actuator(global::OcaUint16Actuator* native) : base(native)
        {
        }
        protected OcaUint16Actuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
