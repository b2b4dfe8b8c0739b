/*
 * Wraps a native frequency actuator; SetFrequency forwards Native and the value to a native
 * function, with no range check here, and returns its status.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaFrequencyActuator : OcaActuator
    {
        public unsafe OcaStatus SetFrequency(OcaFrequency frequency)
        {
            var _local = _ocafrequencyactuator_setfrequency(Native,frequency);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// The pointer is cast to the base actuator type; this constructor's body is empty.
        /// </summary>
        private protected unsafe OcaFrequencyActuator(global::OcaFrequencyActuator* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaFrequencyActuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
