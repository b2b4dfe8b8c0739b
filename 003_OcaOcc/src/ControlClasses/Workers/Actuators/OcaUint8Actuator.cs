using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    public abstract partial class OcaUint8Actuator : OcaBasicActuator
    {
        /// <summary>
        /// KeepAlive holds the wrapper alive until the native setter has returned its status.
        /// </summary>
        public unsafe OcaStatus SetSetting(OcaUint8 setting)
        {
            var _local = _ocauint8actuator_setsetting(Native,setting);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Passes the native pointer to the base wrapper.
        /// </summary>
        unsafe protected OcaUint8Actuator(global::OcaUint8Actuator* native) : base(native)
        {
        }
        protected OcaUint8Actuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
