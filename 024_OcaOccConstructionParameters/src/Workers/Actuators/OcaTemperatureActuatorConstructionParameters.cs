/*
 * Wraps native temperature-actuator construction parameters, a minimum and a maximum temperature,
 * in a managed object that holds its own copy of them in unmanaged memory. The instance
 * constructors allocate that copy with Marshal.AllocHGlobal and fill it from a native pointer,
 * from another wrapper or with native defaults, then store it in the inherited Native root
 * pointer. Each property casts that pointer back to the temperature-actuator type to reach its
 * float field. GC.KeepAlive after each native access keeps the wrapper reachable until the access
 * ends.
 */
using System;
using System.Runtime.InteropServices;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    [Serializable]
    public class OcaTemperatureActuatorConstructionParameters : OcaActuatorConstructionParameters
    {
        protected OcaTemperatureActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Copies the struct rather than adopting the pointer, so the caller keeps its own memory
        /// and this wrapper works on a separate copy.
        /// </summary>
        private protected unsafe OcaTemperatureActuatorConstructionParameters(global::OcaTemperatureActuatorConstructionParameters* native)
        {
            var __native = (global::OcaTemperatureActuatorConstructionParameters*)Marshal.AllocHGlobal(sizeof(global::OcaTemperatureActuatorConstructionParameters));
            *__native = new global::OcaTemperatureActuatorConstructionParameters(native);
            Native = (global::OcaRootConstructionParameters*)__native;
            GC.KeepAlive(this);
        }
        
        public unsafe OcaTemperatureActuatorConstructionParameters(OcaTemperatureActuatorConstructionParameters source)
        {
            // Null is rejected before any allocation takes place.
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            
            var __native = (global::OcaTemperatureActuatorConstructionParameters*)Marshal.AllocHGlobal(sizeof(global::OcaTemperatureActuatorConstructionParameters));
            *__native = new global::OcaTemperatureActuatorConstructionParameters((global::OcaTemperatureActuatorConstructionParameters*)source.Native);
            Native = (global::OcaRootConstructionParameters*)__native;
            // source must stay reachable until its native struct has been copied, because only its
            // pointer was passed on.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        public unsafe OcaTemperatureActuatorConstructionParameters()
        {
            var __native = (global::OcaTemperatureActuatorConstructionParameters*)Marshal.AllocHGlobal(sizeof(global::OcaTemperatureActuatorConstructionParameters));
            *__native = new global::OcaTemperatureActuatorConstructionParameters();
            Native = (global::OcaRootConstructionParameters*)__native;
            GC.KeepAlive(this);
        }
        
        public unsafe OcaTemperature MinTemperature
        {
            get
            {
                var __ret = ((global::OcaTemperatureActuatorConstructionParameters*)Native)->MinTemperature;
                // The raw float is converted to OcaTemperature with that type's explicit
                // conversion.
                var result = (OcaTemperature)__ret;
                GC.KeepAlive(this);
                return result;
            }
            
            set
            {
                // Written straight into the native field, independent of MaxTemperature.
                var __arg0 = (float)value;
                ((global::OcaTemperatureActuatorConstructionParameters*)Native)->MinTemperature = __arg0;
                GC.KeepAlive(this);
            }
        }
        
        public unsafe OcaTemperature MaxTemperature
        {
            get
            {
                var __ret = ((global::OcaTemperatureActuatorConstructionParameters*)Native)->MaxTemperature;
                var result = (OcaTemperature)__ret;
                GC.KeepAlive(this);
                return result;
            }
            
            set
            {
                var __arg0 = (float)value;
                ((global::OcaTemperatureActuatorConstructionParameters*)Native)->MaxTemperature = __arg0;
                GC.KeepAlive(this);
            }
        }
        
        public override int GetHashCode()
        {
            // XOR does not depend on order, so swapping the minimum and maximum temperatures gives
            // the same hash.
            var __hash = MinTemperature.GetHashCode() ^ MaxTemperature.GetHashCode() ^ base.GetHashCode();
            GC.KeepAlive(this);
            return __hash;
        }
        /// <summary>
        /// Returns this wrapper's own native struct, not a copy; writes through it change this
        /// object's properties.
        /// </summary>
        public static unsafe implicit operator void*(OcaTemperatureActuatorConstructionParameters value)
        {
            return ((global::OcaTemperatureActuatorConstructionParameters*)value.Native);
        }
        
        /// <summary>
        /// Builds a new wrapper with its own copy, so value remains the caller's memory.
        /// </summary>
        public static unsafe explicit operator OcaTemperatureActuatorConstructionParameters(void* value)
        {
            return new OcaTemperatureActuatorConstructionParameters((global::OcaTemperatureActuatorConstructionParameters*)value);
        }
    }
}
