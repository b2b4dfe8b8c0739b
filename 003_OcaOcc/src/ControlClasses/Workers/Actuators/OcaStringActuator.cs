/*
 * Wraps a native string actuator. Unlike the numeric actuators, it checks its argument for null
 * and converts it through op_Implicit before making the native call.
 */
using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    public abstract unsafe partial class OcaStringActuator : OcaBasicActuator
    {
        public unsafe OcaStatus SetSetting(OcaString setting)
        {
            // Throws before any native call is made, so the native function never receives a
            // conversion of null.
            if (ReferenceEquals(null, (object)setting)) throw new ArgumentNullException("setting");
            var _local = _ocastringactuator_setsetting(Native,setting.op_Implicit());
            // Keeps setting reachable until the call has returned, so the garbage collector cannot
            // reclaim it while the converted value is in use.
            GC.KeepAlive(setting);
            GC.KeepAlive(this);
            return _local;
        }
        
        
        private protected unsafe OcaStringActuator(global::OcaStringActuator* native) : base((global::OcaBasicActuator*)native)
        {
        }
        protected OcaStringActuator()
        {
        }
    }
} // Oca.Occ.ControlClasses.Workers.Actuators
