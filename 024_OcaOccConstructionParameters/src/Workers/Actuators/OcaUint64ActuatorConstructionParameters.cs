/*
 * Wraps native construction parameters for a basic actuator with 64-bit settings, a minimum and a
 * maximum, in a managed object that owns an unmanaged copy of them. The instance constructors
 * allocate that copy with Marshal.AllocHGlobal, fill it from a native pointer, from another
 * wrapper or with native defaults, and store it in the inherited Native root pointer. MinSetting
 * and MaxSetting cast Native back to this type and convert between OcaUint64 and ulong.
 * GC.KeepAlive after each native access keeps the wrapper from being collected during the access.
 */
using System;
using System.Runtime.InteropServices;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    [Serializable]
    public class OcaUint64ActuatorConstructionParameters : OcaBasicActuatorConstructionParameters
    {
        protected OcaUint64ActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Copies the struct at native into new memory instead of keeping the pointer, so the
        /// caller's memory stays separate.
        /// </summary>
        private protected unsafe OcaUint64ActuatorConstructionParameters(global::OcaUint64ActuatorConstructionParameters* native)
        {
            var __native = (global::OcaUint64ActuatorConstructionParameters*)Marshal.AllocHGlobal(sizeof(global::OcaUint64ActuatorConstructionParameters));
            *__native = new global::OcaUint64ActuatorConstructionParameters(native);
            Native = (global::OcaRootConstructionParameters*)__native;
            GC.KeepAlive(this);
        }
        
        public unsafe OcaUint64ActuatorConstructionParameters(OcaUint64ActuatorConstructionParameters source)
        {
            // Null is rejected before any unmanaged memory is allocated.
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            
            var __native = (global::OcaUint64ActuatorConstructionParameters*)Marshal.AllocHGlobal(sizeof(global::OcaUint64ActuatorConstructionParameters));
            *__native = new global::OcaUint64ActuatorConstructionParameters((global::OcaUint64ActuatorConstructionParameters*)source.Native);
            Native = (global::OcaRootConstructionParameters*)__native;
            // source must stay reachable until its native struct has been copied through the
            // pointer.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        public unsafe OcaUint64ActuatorConstructionParameters()
        {
            var __native = (global::OcaUint64ActuatorConstructionParameters*)Marshal.AllocHGlobal(sizeof(global::OcaUint64ActuatorConstructionParameters));
            *__native = new global::OcaUint64ActuatorConstructionParameters();
            Native = (global::OcaRootConstructionParameters*)__native;
            GC.KeepAlive(this);
        }
        
        public unsafe OcaUint64 MinSetting
        {
            get
            {
                var __ret = ((global::OcaUint64ActuatorConstructionParameters*)Native)->MinSetting;
                // Converts the raw ulong through OcaUint64's explicit conversion.
                var result = (OcaUint64)__ret;
                GC.KeepAlive(this);
                return result;
            }
            
            set
            {
                // Written straight into the native field, independent of MaxSetting.
                var __arg0 = (ulong)value;
                ((global::OcaUint64ActuatorConstructionParameters*)Native)->MinSetting = __arg0;
                GC.KeepAlive(this);
            }
        }
        
        public unsafe OcaUint64 MaxSetting
        {
            get
            {
                var __ret = ((global::OcaUint64ActuatorConstructionParameters*)Native)->MaxSetting;
                var result = (OcaUint64)__ret;
                GC.KeepAlive(this);
                return result;
            }
            
            set
            {
                var __arg0 = (ulong)value;
                ((global::OcaUint64ActuatorConstructionParameters*)Native)->MaxSetting = __arg0;
                GC.KeepAlive(this);
            }
        }
        
        public override int GetHashCode()
        {
            // XOR combines the values without regard to order, so swapping MinSetting and
            // MaxSetting does not change the hash.
            var __hash = MinSetting.GetHashCode() ^ MaxSetting.GetHashCode() ^ base.GetHashCode();
            GC.KeepAlive(this);
            return __hash;
        }
        /// <summary>
        /// Returns the struct this wrapper allocated, not a copy; writes through it are seen by
        /// this object's properties.
        /// </summary>
        public static unsafe implicit operator void*(OcaUint64ActuatorConstructionParameters value)
        {
            return ((global::OcaUint64ActuatorConstructionParameters*)value.Native);
        }
        
        /// <summary>
        /// Copies via the private protected constructor, so value stays under the caller's
        /// ownership.
        /// </summary>
        public static unsafe explicit operator OcaUint64ActuatorConstructionParameters(void* value)
        {
            return new OcaUint64ActuatorConstructionParameters((global::OcaUint64ActuatorConstructionParameters*)value);
        }
    }
}
