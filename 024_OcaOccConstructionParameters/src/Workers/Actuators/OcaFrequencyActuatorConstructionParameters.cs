/*
 * Exposes a native frequency actuator's construction parameters, a minimum and a maximum
 * frequency, as a managed object. The raw-pointer, copy and default constructors share one
 * sequence: allocate NativeSize bytes, call the native constructor inside a try block, free the
 * block only if that call throws, then store the returned pointer as the root-typed Native.
 * MinFrequency and MaxFrequency pass every read and write straight to native code, and GetHashCode
 * XORs their current values with the base hash.
 */
using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    [Serializable]
    public class OcaFrequencyActuatorConstructionParameters : OcaActuatorConstructionParameters
    {
        /// <summary>
        /// Restoring from serialization only forwards to the base class; both frequencies live in
        /// native memory, not in managed fields.
        /// </summary>
        protected OcaFrequencyActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #region constructors
        /// <summary>
        /// Used by the explicit void* operator: a fresh NativeSize block and the given pointer both
        /// go to the native constructor, and Native receives its return value.
        /// </summary>
        private protected unsafe OcaFrequencyActuatorConstructionParameters(global::OcaFrequencyActuatorConstructionParameters* native)
        {
            var memory = (global::OcaFrequencyActuatorConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFrequencyActuatorConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                // If OperatorNew returns null, the native constructor is not called and the
                // wrapper is left with a null Native.
                if (memory != null)
                {
                    created = NativeMethods._native_implementation_OcaFrequencyActuatorConstructionParameters_OcaFrequencyActuatorConstructionParameters(memory, native);
                }
                constructed = true;
            }
            finally
            {
                // Only a throw from the native constructor leaves constructed false, so only then
                // is the block handed back with its original size.
                if (!constructed)
                {
                    NativeMethods.OperatorDelete((void*)memory, NativeSize);
                }
            }
            this.Native = (global::OcaRootConstructionParameters*)created;
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Null is refused with ArgumentNullException before allocation; otherwise a separate
        /// native object is built from source's native object.
        /// </summary>
        public unsafe OcaFrequencyActuatorConstructionParameters(OcaFrequencyActuatorConstructionParameters source)
        {
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            var memory = (global::OcaFrequencyActuatorConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFrequencyActuatorConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods._native_implementation_OcaFrequencyActuatorConstructionParameters_OcaFrequencyActuatorConstructionParameters(memory, (global::OcaFrequencyActuatorConstructionParameters*)source.Native);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.OperatorDelete((void*)memory, NativeSize);
                }
            }
            this.Native = (global::OcaRootConstructionParameters*)created;
            // source is kept reachable until the native call that used its pointer has returned.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Native code picks the initial minimum and maximum frequencies, since only the block is
        /// passed.
        /// </summary>
        public unsafe OcaFrequencyActuatorConstructionParameters()
        {
            var memory = (global::OcaFrequencyActuatorConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFrequencyActuatorConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods._native_implementation_OcaFrequencyActuatorConstructionParameters_OcaFrequencyActuatorConstructionParameters(memory);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    NativeMethods.OperatorDelete((void*)memory, NativeSize);
                }
            }
            this.Native = (global::OcaRootConstructionParameters*)created;
            GC.KeepAlive(this);
        }
        #endregion
        #region methods
        #endregion
        #region fields
        /// <summary>
        /// Size in bytes requested from OperatorNew and given back to OperatorDelete, so both sides
        /// agree.
        /// </summary>
        private const ulong NativeSize = 72UL;
        #endregion
        #region properties
        /// <summary>
        /// Frequencies travel as float: the setter casts OcaFrequency to float, and the getter
        /// casts the native value back.
        /// </summary>
        public unsafe OcaFrequency MinFrequency
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFrequencyActuatorConstructionParameters_get_MinFrequency((global::OcaFrequencyActuatorConstructionParameters*)this.Native);
                OcaFrequency __ret = (OcaFrequency)ret;
                GC.KeepAlive(this);
                // KeepAlive keeps the wrapper reachable until the native read above is complete.
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFrequencyActuatorConstructionParameters_set_MinFrequency((global::OcaFrequencyActuatorConstructionParameters*)this.Native, (float)value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Written independently of MinFrequency; this class does not compare the two bounds.
        /// </summary>
        public unsafe OcaFrequency MaxFrequency
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFrequencyActuatorConstructionParameters_get_MaxFrequency((global::OcaFrequencyActuatorConstructionParameters*)this.Native);
                OcaFrequency __ret = (OcaFrequency)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFrequencyActuatorConstructionParameters_set_MaxFrequency((global::OcaFrequencyActuatorConstructionParameters*)this.Native, (float)value);
                GC.KeepAlive(this);
            }
        }
        #endregion
        #region Native structure hash code
        public override Int32 GetHashCode()
        {
            Int32 hash;
            unchecked
            {
                // Rebuilt from the live native values on every call. If MinFrequency and
                // MaxFrequency hold the same frequency, their hashes cancel and the result equals
                // the base hash.
                hash = base.GetHashCode() ^ this.MinFrequency.GetHashCode() ^ this.MaxFrequency.GetHashCode();
            }
            GC.KeepAlive(this);
            return hash;
        }
        #endregion
        #region casts
        /// <summary>
        /// Internal cast of the root-typed Native to the frequency actuator pointer, with no check
        /// of the actual native type.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaFrequencyActuatorConstructionParameters* op_Implicit()
        {
            return (global::OcaFrequencyActuatorConstructionParameters*)Native;
        }
        /// <summary>
        /// Returns a new wrapper made through the pointer constructor, which constructs a native
        /// object in its own allocation from value.
        /// </summary>
        public static unsafe explicit operator OcaFrequencyActuatorConstructionParameters(void* value)
        {
            return new OcaFrequencyActuatorConstructionParameters((global::OcaFrequencyActuatorConstructionParameters*)value);
        }
        #endregion
    }
}
