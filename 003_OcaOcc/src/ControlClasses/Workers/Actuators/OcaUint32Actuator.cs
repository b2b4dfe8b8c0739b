using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    public abstract partial class OcaUint32Actuator : OcaBasicActuator
    {
        /// <summary>
        /// KeepAlive holds the wrapper alive until the native setter has returned its status.
        /// </summary>
        public unsafe OcaStatus SetSetting(OcaUint32 setting)
        {
            var _local = _ocauint32actuator_setsetting(Native,setting);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Passes the native pointer to the base wrapper.
        /// </summary>
        unsafe protected OcaUint32Actuator(global::OcaUint32Actuator* native) : base(native)
        {
        }
        protected OcaUint32Actuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
