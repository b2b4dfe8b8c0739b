/*
 * Wraps a native polarity actuator; SetState forwards the state to a native function and returns
 * the OcaStatus it reports.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaPolarity : OcaActuator
    {
        public unsafe OcaStatus SetState(OcaPolarityState state)
        {
            var _local = _ocapolarity_setstate(Native,state);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Casts the pointer to the base actuator type.
        /// </summary>
        private protected unsafe OcaPolarity(global::OcaPolarity* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaPolarity()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
