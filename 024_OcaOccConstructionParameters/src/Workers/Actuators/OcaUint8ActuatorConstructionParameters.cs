/*
 * Wraps native construction parameters for a basic actuator with 8-bit settings, a minimum and a
 * maximum, in a managed object that owns an unmanaged copy of them. The instance constructors
 * allocate that copy with Marshal.AllocHGlobal, fill it from a native pointer, from another
 * wrapper or with native defaults, and keep it in the inherited Native root pointer. MinSetting
 * and MaxSetting cast Native back to this type and convert between OcaUint8 and byte. GC.KeepAlive
 * follows each native access so the wrapper stays reachable until the access is done.
 */
using System;
using System.Runtime.InteropServices;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    [Serializable]
    public class OcaUint8ActuatorConstructionParameters : OcaBasicActuatorConstructionParameters
    {
        protected OcaUint8ActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Makes its own copy of the struct at native rather than adopting the pointer.
        /// </summary>
        private protected unsafe OcaUint8ActuatorConstructionParameters(global::OcaUint8ActuatorConstructionParameters* native)
        {
            var __native = (global::OcaUint8ActuatorConstructionParameters*)Marshal.AllocHGlobal(sizeof(global::OcaUint8ActuatorConstructionParameters));
            *__native = new global::OcaUint8ActuatorConstructionParameters(native);
            Native = (global::OcaRootConstructionParameters*)__native;
            GC.KeepAlive(this);
        }
        
        public unsafe OcaUint8ActuatorConstructionParameters(OcaUint8ActuatorConstructionParameters source)
        {
            // A null source throws before anything is allocated.
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            
            var __native = (global::OcaUint8ActuatorConstructionParameters*)Marshal.AllocHGlobal(sizeof(global::OcaUint8ActuatorConstructionParameters));
            *__native = new global::OcaUint8ActuatorConstructionParameters((global::OcaUint8ActuatorConstructionParameters*)source.Native);
            Native = (global::OcaRootConstructionParameters*)__native;
            // Keeps source alive until its native struct has been copied from the pointer.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        public unsafe OcaUint8ActuatorConstructionParameters()
        {
            var __native = (global::OcaUint8ActuatorConstructionParameters*)Marshal.AllocHGlobal(sizeof(global::OcaUint8ActuatorConstructionParameters));
            *__native = new global::OcaUint8ActuatorConstructionParameters();
            Native = (global::OcaRootConstructionParameters*)__native;
            GC.KeepAlive(this);
        }
        
        public unsafe OcaUint8 MinSetting
        {
            get
            {
                var __ret = ((global::OcaUint8ActuatorConstructionParameters*)Native)->MinSetting;
                // The raw byte becomes an OcaUint8 through that type's explicit conversion.
                var result = (OcaUint8)__ret;
                GC.KeepAlive(this);
                return result;
            }
            
            set
            {
                // Stored directly in the native field, with no comparison against MaxSetting.
                var __arg0 = (byte)value;
                ((global::OcaUint8ActuatorConstructionParameters*)Native)->MinSetting = __arg0;
                GC.KeepAlive(this);
            }
        }
        
        public unsafe OcaUint8 MaxSetting
        {
            get
            {
                var __ret = ((global::OcaUint8ActuatorConstructionParameters*)Native)->MaxSetting;
                var result = (OcaUint8)__ret;
                GC.KeepAlive(this);
                return result;
            }
            
            set
            {
                var __arg0 = (byte)value;
                ((global::OcaUint8ActuatorConstructionParameters*)Native)->MaxSetting = __arg0;
                GC.KeepAlive(this);
            }
        }
        
        public override int GetHashCode()
        {
            // XOR does not depend on order, so swapping MinSetting and MaxSetting yields the same
            // hash.
            var __hash = MinSetting.GetHashCode() ^ MaxSetting.GetHashCode() ^ base.GetHashCode();
            GC.KeepAlive(this);
            return __hash;
        }
        /// <summary>
        /// Exposes this wrapper's own native struct rather than a copy, so writes through it change
        /// this object.
        /// </summary>
        public static unsafe implicit operator void*(OcaUint8ActuatorConstructionParameters value)
        {
            return ((global::OcaUint8ActuatorConstructionParameters*)value.Native);
        }
        
        /// <summary>
        /// Builds a wrapper around a fresh copy, so the memory behind value stays with the caller.
        /// </summary>
        public static unsafe explicit operator OcaUint8ActuatorConstructionParameters(void* value)
        {
            return new OcaUint8ActuatorConstructionParameters((global::OcaUint8ActuatorConstructionParameters*)value);
        }
    }
}
