/*
 * Wraps a native identification actuator, whose one setter forwards the active flag to a native
 * function and returns its OcaStatus.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaIdentificationActuator : OcaActuator
    {
        public unsafe OcaStatus SetActive(OcaBoolean active)
        {
            // A fixed third argument, 0x01, is always passed after active; callers have no way to
            // change it.
            var _local = _ocaidentificationactuator_setactive(Native,active,0x01);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Casts the pointer to the base actuator type.
        /// </summary>
        private protected unsafe OcaIdentificationActuator(global::OcaIdentificationActuator* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaIdentificationActuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
