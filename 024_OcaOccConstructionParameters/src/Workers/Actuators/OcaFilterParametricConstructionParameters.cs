/*
 * Wraps a native parametric-filter construction-parameter object so managed code can create,
 * duplicate and edit its eight range bounds. Each constructor allocates NativeSize bytes through
 * NativeMethods.OperatorNew, runs a native constructor in that block inside a try block, and frees
 * the block only if that call throws. The resulting pointer is stored in the inherited Native
 * field, typed as the root pointer. Every property get and set goes straight to native memory, so
 * nothing is cached on the managed side. GetHashCode folds the current values into the base hash,
 * and each native call is followed by GC.KeepAlive so the wrapper stays reachable until the call
 * returns.
 */
using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    [Serializable]
    public class OcaFilterParametricConstructionParameters : OcaActuatorConstructionParameters
    {
        /// <summary>
        /// Restoring from serialization only forwards to the base class. This class keeps no
        /// managed fields of its own, because the eight bounds live in native memory reached
        /// through Native.
        /// </summary>
        protected OcaFilterParametricConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #region constructors
        /// <summary>
        /// The explicit void* operator uses this constructor. It does not adopt the given pointer:
        /// it allocates a fresh NativeSize block and passes both the block and the pointer to the
        /// native constructor. Native is then set to whatever pointer that constructor returns.
        /// </summary>
        private protected unsafe OcaFilterParametricConstructionParameters(global::OcaFilterParametricConstructionParameters* native)
        {
            // The same NativeSize figure is later passed to OperatorDelete, so allocation and
            // release always use one byte count.
            var memory = (global::OcaFilterParametricConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFilterParametricConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                // If OperatorNew returns null, the native constructor is skipped, created stays
                // null and constructed is still set to true. The object then ends with a null
                // Native and nothing is freed.
                if (memory != null)
                {
                    created = NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_OcaFilterParametricConstructionParameters(memory, native);
                }
                // Set only after the native call has returned normally, so an exception from that
                // call leaves the flag false.
                constructed = true;
            }
            finally
            {
                // When the native constructor threw, the unused block is released here and the
                // exception keeps propagating. On success the block is left allocated for the
                // native object.
                if (!constructed)
                {
                    NativeMethods.OperatorDelete((void*)memory, NativeSize);
                }
            }
            // Native is declared as the root pointer type, so the result is upcast here, and each
            // property casts it back to this class's native type.
            this.Native = (global::OcaRootConstructionParameters*)created;
            // Keeps the wrapper reachable until its Native pointer has been stored.
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Builds a second native object from source's native object, using the same two-argument
        /// native constructor as the pointer constructor. A null source is rejected before any
        /// memory is allocated.
        /// </summary>
        public unsafe OcaFilterParametricConstructionParameters(OcaFilterParametricConstructionParameters source)
        {
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            var memory = (global::OcaFilterParametricConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFilterParametricConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_OcaFilterParametricConstructionParameters(memory, (global::OcaFilterParametricConstructionParameters*)source.Native);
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
            // source must stay reachable until the native call that read source.Native has
            // finished.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// The native constructor receives only the block, so the initial bound values come from
        /// the native side.
        /// </summary>
        public unsafe OcaFilterParametricConstructionParameters()
        {
            var memory = (global::OcaFilterParametricConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFilterParametricConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_OcaFilterParametricConstructionParameters(memory);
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
        /// Allocation size in bytes for the native object, shared by OperatorNew and OperatorDelete
        /// in all three constructors.
        /// </summary>
        private const ulong NativeSize = 96UL;
        #endregion
        #region properties
        /// <summary>
        /// The getter converts the native result to OcaDB with an explicit cast. The setter
        /// converts OcaDB to float before the call, so gains cross the boundary as single-precision
        /// numbers.
        /// </summary>
        public unsafe OcaDB MinInbandGain
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_get_MinInbandGain((global::OcaFilterParametricConstructionParameters*)this.Native);
                OcaDB __ret = (OcaDB)ret;
                // KeepAlive comes after the native call so the wrapper cannot be collected while
                // the call is using its pointer.
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_set_MinInbandGain((global::OcaFilterParametricConstructionParameters*)this.Native, (float)value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// The setters for the two gain bounds work independently; this class does not compare
        /// MaxInbandGain with MinInbandGain.
        /// </summary>
        public unsafe OcaDB MaxInbandGain
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_get_MaxInbandGain((global::OcaFilterParametricConstructionParameters*)this.Native);
                OcaDB __ret = (OcaDB)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_set_MaxInbandGain((global::OcaFilterParametricConstructionParameters*)this.Native, (float)value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Frequency bounds travel as float in both directions through OcaFrequency's explicit
        /// conversions.
        /// </summary>
        public unsafe OcaFrequency MinFrequency
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_get_MinFrequency((global::OcaFilterParametricConstructionParameters*)this.Native);
                OcaFrequency __ret = (OcaFrequency)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_set_MinFrequency((global::OcaFilterParametricConstructionParameters*)this.Native, (float)value);
                GC.KeepAlive(this);
            }
        }
        public unsafe OcaFrequency MaxFrequency
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_get_MaxFrequency((global::OcaFilterParametricConstructionParameters*)this.Native);
                OcaFrequency __ret = (OcaFrequency)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_set_MaxFrequency((global::OcaFilterParametricConstructionParameters*)this.Native, (float)value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Width and shape bounds use OcaFloat32, which is also passed as float. As with every
        /// property here, the getter reads the live native field on each call.
        /// </summary>
        public unsafe OcaFloat32 MinWidthParameter
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_get_MinWidthParameter((global::OcaFilterParametricConstructionParameters*)this.Native);
                OcaFloat32 __ret = (OcaFloat32)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_set_MinWidthParameter((global::OcaFilterParametricConstructionParameters*)this.Native, (float)value);
                GC.KeepAlive(this);
            }
        }
        public unsafe OcaFloat32 MaxWidthParameter
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_get_MaxWidthParameter((global::OcaFilterParametricConstructionParameters*)this.Native);
                OcaFloat32 __ret = (OcaFloat32)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_set_MaxWidthParameter((global::OcaFilterParametricConstructionParameters*)this.Native, (float)value);
                GC.KeepAlive(this);
            }
        }
        public unsafe OcaFloat32 MinShapeParameter
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_get_MinShapeParameter((global::OcaFilterParametricConstructionParameters*)this.Native);
                OcaFloat32 __ret = (OcaFloat32)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_set_MinShapeParameter((global::OcaFilterParametricConstructionParameters*)this.Native, (float)value);
                GC.KeepAlive(this);
            }
        }
        public unsafe OcaFloat32 MaxShapeParameter
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_get_MaxShapeParameter((global::OcaFilterParametricConstructionParameters*)this.Native);
                OcaFloat32 __ret = (OcaFloat32)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFilterParametricConstructionParameters_set_MaxShapeParameter((global::OcaFilterParametricConstructionParameters*)this.Native, (float)value);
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
                // XOR of the base hash and the eight current property hashes. Because the native
                // values are read each time, the hash changes after any setter call. Equal values
                // of the same type cancel out: if MinWidthParameter and MaxWidthParameter are both
                // 1.0, their identical hashes XOR to zero and drop out of the result.
                hash = base.GetHashCode() ^ this.MinInbandGain.GetHashCode() ^ this.MaxInbandGain.GetHashCode() ^ this.MinFrequency.GetHashCode() ^ this.MaxFrequency.GetHashCode() ^ this.MinWidthParameter.GetHashCode() ^ this.MaxWidthParameter.GetHashCode() ^ this.MinShapeParameter.GetHashCode() ^ this.MaxShapeParameter.GetHashCode();
            }
            // Holds the wrapper alive until all eight getter calls into native code are done.
            GC.KeepAlive(this);
            return hash;
        }
        #endregion
        #region casts
        /// <summary>
        /// Internal accessor marked SpecialName. It reinterprets the stored root pointer as this
        /// class's native pointer without any type check.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaFilterParametricConstructionParameters* op_Implicit()
        {
            return (global::OcaFilterParametricConstructionParameters*)Native;
        }
        /// <summary>
        /// Goes through the private protected pointer constructor, so the result is a new wrapper
        /// around the object the native constructor builds in a fresh allocation.
        /// </summary>
        public static unsafe explicit operator OcaFilterParametricConstructionParameters(void* value)
        {
            return new OcaFilterParametricConstructionParameters((global::OcaFilterParametricConstructionParameters*)value);
        }
        #endregion
    }
}
