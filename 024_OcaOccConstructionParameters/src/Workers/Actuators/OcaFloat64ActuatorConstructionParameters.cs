/*
 * Gives managed code a handle on a native float64 actuator's construction parameters, a
 * double-precision minimum and maximum setting. Each of the three constructors reserves NativeSize
 * bytes with OperatorNew, runs the matching native constructor in a try block, gives the bytes
 * back with OperatorDelete only if that constructor throws, and keeps the result in the inherited
 * root-typed Native pointer. The two properties forward to native getters and setters on every
 * access, and GetHashCode XORs their live values with the base hash.
 */
using System;
using Oca.Occ.DataTypes;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    [Serializable]
    public class OcaFloat64ActuatorConstructionParameters : OcaBasicActuatorConstructionParameters
    {
        /// <summary>
        /// Deserialization is delegated wholly to the base class; the min and max settings
        /// themselves are held natively.
        /// </summary>
        protected OcaFloat64ActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #region constructors
        /// <summary>
        /// The explicit void* operator arrives here. The given pointer is not stored; it is passed,
        /// with a newly allocated block, to the native constructor, and Native takes that
        /// constructor's return value.
        /// </summary>
        private protected unsafe OcaFloat64ActuatorConstructionParameters(global::OcaFloat64ActuatorConstructionParameters* native)
        {
            var memory = (global::OcaFloat64ActuatorConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFloat64ActuatorConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                // When allocation yields null, native construction is skipped, no exception is
                // raised and Native ends up null.
                if (memory != null)
                {
                    created = NativeMethods._native_implementation_OcaFloat64ActuatorConstructionParameters_OcaFloat64ActuatorConstructionParameters(memory, native);
                }
                constructed = true;
            }
            finally
            {
                // Frees the block only if the native constructor threw; a normal return leaves it
                // allocated for the native object.
                if (!constructed)
                {
                    NativeMethods.OperatorDelete((void*)memory, NativeSize);
                }
            }
            this.Native = (global::OcaRootConstructionParameters*)created;
            GC.KeepAlive(this);
        }
        /// <summary>
        /// A null source throws before OperatorNew, so a rejected call never allocates.
        /// </summary>
        public unsafe OcaFloat64ActuatorConstructionParameters(OcaFloat64ActuatorConstructionParameters source)
        {
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            var memory = (global::OcaFloat64ActuatorConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFloat64ActuatorConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    // source's root-typed pointer is cast back to the float64 actuator type for
                    // the native constructor.
                    created = NativeMethods._native_implementation_OcaFloat64ActuatorConstructionParameters_OcaFloat64ActuatorConstructionParameters(memory, (global::OcaFloat64ActuatorConstructionParameters*)source.Native);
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
            // KeepAlive on source ensures it is not collected while the native call still reads
            // from its pointer.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Only the block is passed, so native code supplies the starting min and max settings.
        /// </summary>
        public unsafe OcaFloat64ActuatorConstructionParameters()
        {
            var memory = (global::OcaFloat64ActuatorConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFloat64ActuatorConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods._native_implementation_OcaFloat64ActuatorConstructionParameters_OcaFloat64ActuatorConstructionParameters(memory);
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
        /// Byte count for the native object; allocation and release must both use this same figure.
        /// </summary>
        private const ulong NativeSize = 80UL;
        #endregion
        #region properties
        /// <summary>
        /// Settings cross the boundary as double: the setter casts OcaFloat64 to double and the
        /// getter casts the native result back.
        /// </summary>
        public unsafe OcaFloat64 MinSetting
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFloat64ActuatorConstructionParameters_get_MinSetting((global::OcaFloat64ActuatorConstructionParameters*)this.Native);
                OcaFloat64 __ret = (OcaFloat64)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFloat64ActuatorConstructionParameters_set_MinSetting((global::OcaFloat64ActuatorConstructionParameters*)this.Native, (double)value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Set independently of MinSetting; no ordering between the two is enforced in this class.
        /// </summary>
        public unsafe OcaFloat64 MaxSetting
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFloat64ActuatorConstructionParameters_get_MaxSetting((global::OcaFloat64ActuatorConstructionParameters*)this.Native);
                OcaFloat64 __ret = (OcaFloat64)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFloat64ActuatorConstructionParameters_set_MaxSetting((global::OcaFloat64ActuatorConstructionParameters*)this.Native, (double)value);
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
                // The hash is rebuilt from native values on each call, so it tracks the latest
                // setter calls. For example, equal MinSetting and MaxSetting produce identical
                // hashes that XOR to zero, leaving only the base hash.
                hash = base.GetHashCode() ^ this.MinSetting.GetHashCode() ^ this.MaxSetting.GetHashCode();
            }
            GC.KeepAlive(this);
            return hash;
        }
        #endregion
        #region casts
        /// <summary>
        /// Internal cast of Native to the float64 actuator pointer type, done without checking the
        /// object's actual type.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaFloat64ActuatorConstructionParameters* op_Implicit()
        {
            return (global::OcaFloat64ActuatorConstructionParameters*)Native;
        }
        /// <summary>
        /// Produces a new wrapper by way of the pointer constructor, which builds its own native
        /// object from value.
        /// </summary>
        public static unsafe explicit operator OcaFloat64ActuatorConstructionParameters(void* value)
        {
            return new OcaFloat64ActuatorConstructionParameters((global::OcaFloat64ActuatorConstructionParameters*)value);
        }
        #endregion
    }
}
