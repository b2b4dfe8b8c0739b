using System;
using Oca.Occ.DataTypes.Worker;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    public abstract partial class OcaMute : OcaActuator
    {
        /// <summary>
        /// The native status is returned unchanged; KeepAlive covers the whole call.
        /// </summary>
        public unsafe OcaStatus SetState(OcaMuteState state)
        {
            var _local = _ocamute_setstate(Native,state);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        /// <summary>
        /// Passes the native pointer to the base wrapper.
        /// </summary>
        unsafe protected OcaMute(global::OcaMute* native) : base(native)
        {
        }
        protected OcaMute()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
