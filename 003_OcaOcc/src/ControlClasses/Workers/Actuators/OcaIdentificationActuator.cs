using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    public abstract partial class OcaIdentificationActuator : OcaActuator
    {
        /// <summary>
        /// The native call always receives a third argument of 0x01 in addition to the flag;
        /// callers cannot change it.
        /// </summary>
        public unsafe OcaStatus SetActive(OcaBoolean active)
        {
            var _local = _ocaidentificationactuator_setactive(Native,active,0x01);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Passes the native pointer to the base wrapper.
        /// </summary>
        unsafe protected OcaIdentificationActuator(global::OcaIdentificationActuator* native) : base(native)
        {
        }
        protected OcaIdentificationActuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
