/*
 * Wraps a native pan or balance actuator with two independent setters, one for position and one
 * for midpoint gain. Each passes its value to its own native function and returns that function's
 * status unchanged.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaPanBalance : OcaActuator
    {
        /// <summary>
        /// The position is forwarded as is; no range is enforced on this side.
        /// </summary>
        public unsafe OcaStatus SetPosition(OcaFloat32 position)
        {
            var _local = _ocapanbalance_setposition(Native,position);
            GC.KeepAlive(this);
            return _local;
        }
        
        public unsafe OcaStatus SetMidpointGain(OcaDB midpointGain)
        {
            var _local = _ocapanbalance_setmidpointgain(Native,midpointGain);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Casts the pointer to the base actuator type.
        /// </summary>
        private protected unsafe OcaPanBalance(global::OcaPanBalance* native) : base((global::OcaActuator*)native)
        {
        }
        protected OcaPanBalance()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
