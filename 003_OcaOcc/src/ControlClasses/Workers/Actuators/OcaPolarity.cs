using System;
using Oca.Occ.DataTypes.Worker;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    public abstract partial class OcaPolarity : OcaActuator
    {
        /// <summary>
        /// The native status is returned unchanged; KeepAlive covers the whole call.
        /// </summary>
        public unsafe OcaStatus SetState(OcaPolarityState state)
        {
            var _local = _ocapolarity_setstate(Native,state);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Passes the native pointer to the base wrapper.
        /// </summary>
        unsafe protected OcaPolarity(global::OcaPolarity* native) : base(native)
        {
        }
        protected OcaPolarity()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
