/*
 * Wraps a native gain actuator; SetGain hands the gain value to a native function unchecked and
 * returns the OcaStatus it reports.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaGain : OcaActuator
    {
        public unsafe OcaStatus SetGain(OcaDB gain)
        {
            var _local = _ocagain_setgain(Native,gain);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Casts the pointer to the base actuator type for the base constructor.
        /// </summary>
        private protected unsafe OcaGain(global::OcaGain* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaGain()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
