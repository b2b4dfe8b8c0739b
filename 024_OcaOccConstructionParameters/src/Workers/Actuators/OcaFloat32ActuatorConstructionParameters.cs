/*
 * Holds the construction parameters of a native float32 actuator, a minimum and a maximum setting,
 * behind a managed class. There are three constructors: from a raw pointer, from another instance,
 * or from nothing. Each allocates NativeSize bytes, calls a native constructor inside a try block,
 * releases the block only if that call throws, and stores the result as the root-typed Native
 * pointer. MinSetting and MaxSetting read and write native memory on every access, and GetHashCode
 * mixes their current values into the base hash.
 */
using System;
using Oca.Occ.DataTypes;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    [Serializable]
    public class OcaFloat32ActuatorConstructionParameters : OcaBasicActuatorConstructionParameters
    {
        /// <summary>
        /// Restoring from serialization hands everything to the base class; no managed state of
        /// this class is read.
        /// </summary>
        protected OcaFloat32ActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #region constructors
        /// <summary>
        /// Reached from the explicit void* operator. A new block is allocated, and the given
        /// pointer is passed alongside it to the native constructor.
        /// </summary>
        private protected unsafe OcaFloat32ActuatorConstructionParameters(global::OcaFloat32ActuatorConstructionParameters* native)
        {
            var memory = (global::OcaFloat32ActuatorConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFloat32ActuatorConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                // With a null block nothing is constructed or freed, and Native becomes null.
                if (memory != null)
                {
                    created = NativeMethods._native_implementation_OcaFloat32ActuatorConstructionParameters_OcaFloat32ActuatorConstructionParameters(memory, native);
                }
                constructed = true;
            }
            finally
            {
                // constructed is false only when the native constructor threw, so the block is
                // freed in exactly that case before the exception continues.
                if (!constructed)
                {
                    NativeMethods.OperatorDelete((void*)memory, NativeSize);
                }
            }
            this.Native = (global::OcaRootConstructionParameters*)created;
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Rejects null before allocating; otherwise it builds a separate native object from
        /// source's native object.
        /// </summary>
        public unsafe OcaFloat32ActuatorConstructionParameters(OcaFloat32ActuatorConstructionParameters source)
        {
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            var memory = (global::OcaFloat32ActuatorConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFloat32ActuatorConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods._native_implementation_OcaFloat32ActuatorConstructionParameters_OcaFloat32ActuatorConstructionParameters(memory, (global::OcaFloat32ActuatorConstructionParameters*)source.Native);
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
            // Holds source alive until its Native pointer is no longer in use by the native call.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// The native constructor alone chooses the initial MinSetting and MaxSetting.
        /// </summary>
        public unsafe OcaFloat32ActuatorConstructionParameters()
        {
            var memory = (global::OcaFloat32ActuatorConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFloat32ActuatorConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods._native_implementation_OcaFloat32ActuatorConstructionParameters_OcaFloat32ActuatorConstructionParameters(memory);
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
        /// Allocation size in bytes, used for OperatorNew and for the matching OperatorDelete.
        /// </summary>
        private const ulong NativeSize = 72UL;
        #endregion
        #region properties
        /// <summary>
        /// Values pass as float in both directions via OcaFloat32's explicit conversions, and reads
        /// always reflect the current native field.
        /// </summary>
        public unsafe OcaFloat32 MinSetting
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFloat32ActuatorConstructionParameters_get_MinSetting((global::OcaFloat32ActuatorConstructionParameters*)this.Native);
                OcaFloat32 __ret = (OcaFloat32)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFloat32ActuatorConstructionParameters_set_MinSetting((global::OcaFloat32ActuatorConstructionParameters*)this.Native, (float)value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The two setters are independent; this class does not compare MaxSetting with MinSetting.
        /// </summary>
        public unsafe OcaFloat32 MaxSetting
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFloat32ActuatorConstructionParameters_get_MaxSetting((global::OcaFloat32ActuatorConstructionParameters*)this.Native);
                OcaFloat32 __ret = (OcaFloat32)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFloat32ActuatorConstructionParameters_set_MaxSetting((global::OcaFloat32ActuatorConstructionParameters*)this.Native, (float)value);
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
                // XOR of the base hash and both setting hashes, computed from native values on
                // each call. For example, when MinSetting equals MaxSetting the two identical
                // hashes cancel, so the result equals the base hash.
                hash = base.GetHashCode() ^ this.MinSetting.GetHashCode() ^ this.MaxSetting.GetHashCode();
            }
            GC.KeepAlive(this);
            return hash;
        }
        #endregion
        #region casts
        /// <summary>
        /// Reinterprets the root-typed Native as the float32 actuator pointer and gives it to
        /// internal callers without a type check.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaFloat32ActuatorConstructionParameters* op_Implicit()
        {
            return (global::OcaFloat32ActuatorConstructionParameters*)Native;
        }
        /// <summary>
        /// Wraps value by constructing a fresh native object through the pointer constructor.
        /// </summary>
        public static unsafe explicit operator OcaFloat32ActuatorConstructionParameters(void* value)
        {
            return new OcaFloat32ActuatorConstructionParameters((global::OcaFloat32ActuatorConstructionParameters*)value);
        }
        #endregion
    }
}
