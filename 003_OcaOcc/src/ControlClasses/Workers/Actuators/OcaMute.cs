/*
 * Wraps a native mute actuator; SetState forwards the mute state to a native function and returns
 * its OcaStatus.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaMute : OcaActuator
    {
        public unsafe OcaStatus SetState(OcaMuteState state)
        {
            var _local = _ocamute_setstate(Native,state);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Casts the pointer to the base actuator type.
        /// </summary>
        private protected unsafe OcaMute(global::OcaMute* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaMute()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
