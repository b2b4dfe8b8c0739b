/*
 * Manages a native polynomial-filter construction-parameter object from C#, holding a maximum
 * order and a sample-rate range. All three constructors follow one pattern: allocate NativeSize
 * bytes, run the native constructor inside a try block, free the block only if that call throws,
 * and store the result in the inherited root-typed Native pointer. MaxOrder, MinSampleRate and
 * MaxSampleRate forward each get and set to native code, and GetHashCode combines their live
 * values with the base hash.
 */
using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    [Serializable]
    public class OcaFilterPolynomialConstructionParameters : OcaActuatorConstructionParameters
    {
        /// <summary>
        /// Deserialization only forwards to the base constructor; the three values of this class
        /// are held natively, not in managed fields.
        /// </summary>
        protected OcaFilterPolynomialConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #region constructors
        /// <summary>
        /// Used by the explicit void* operator. It allocates a new NativeSize block and passes it,
        /// together with the given pointer, to the native constructor.
        /// </summary>
        private protected unsafe OcaFilterPolynomialConstructionParameters(global::OcaFilterPolynomialConstructionParameters* native)
        {
            var memory = (global::OcaFilterPolynomialConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFilterPolynomialConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                // A null allocation skips native construction entirely and leaves Native null
                // without throwing.
                if (memory != null)
                {
                    created = NativeMethods._native_implementation_OcaFilterPolynomialConstructionParameters_OcaFilterPolynomialConstructionParameters(memory, native);
                }
                constructed = true;
            }
            finally
            {
                // Runs only if the native constructor threw, and returns the unused block with the
                // same size it was allocated with.
                if (!constructed)
                {
                    NativeMethods.OperatorDelete((void*)memory, NativeSize);
                }
            }
            this.Native = (global::OcaRootConstructionParameters*)created;
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Null is rejected up front with ArgumentNullException, before OperatorNew runs, so no
        /// native memory is touched.
        /// </summary>
        public unsafe OcaFilterPolynomialConstructionParameters(OcaFilterPolynomialConstructionParameters source)
        {
            if (null == source)
            {
                throw new ArgumentNullException("source");
            }
            var memory = (global::OcaFilterPolynomialConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFilterPolynomialConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    // source.Native is downcast from the root pointer to this class's native type
                    // before being handed to the native constructor.
                    created = NativeMethods._native_implementation_OcaFilterPolynomialConstructionParameters_OcaFilterPolynomialConstructionParameters(memory, (global::OcaFilterPolynomialConstructionParameters*)source.Native);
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
            // Keeps source reachable until after the native call that used its pointer.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// The native constructor receives only the block and sets the starting values itself.
        /// </summary>
        public unsafe OcaFilterPolynomialConstructionParameters()
        {
            var memory = (global::OcaFilterPolynomialConstructionParameters*)NativeMethods.OperatorNew(NativeSize);
            global::OcaFilterPolynomialConstructionParameters* created = null;
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    created = NativeMethods._native_implementation_OcaFilterPolynomialConstructionParameters_OcaFilterPolynomialConstructionParameters(memory);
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
        /// Byte size of the native object. Both allocation and release use it, so it has to stay in
        /// step with the native layout.
        /// </summary>
        private const ulong NativeSize = 80UL;
        #endregion
        #region properties
        /// <summary>
        /// The setter passes the order as a byte, so only values from 0 to 255 can reach native
        /// code.
        /// </summary>
        public unsafe OcaUint8 MaxOrder
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFilterPolynomialConstructionParameters_get_MaxOrder((global::OcaFilterPolynomialConstructionParameters*)this.Native);
                OcaUint8 __ret = (OcaUint8)ret;
                GC.KeepAlive(this);
                // Reads the native field on every access; KeepAlive before the return keeps the
                // wrapper alive through the call.
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFilterPolynomialConstructionParameters_set_MaxOrder((global::OcaFilterPolynomialConstructionParameters*)this.Native, (byte)value);
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Sample-rate bounds use OcaFrequency and are passed as float; each access calls into
        /// native code and nothing is cached.
        /// </summary>
        public unsafe OcaFrequency MinSampleRate
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFilterPolynomialConstructionParameters_get_MinSampleRate((global::OcaFilterPolynomialConstructionParameters*)this.Native);
                OcaFrequency __ret = (OcaFrequency)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFilterPolynomialConstructionParameters_set_MinSampleRate((global::OcaFilterPolynomialConstructionParameters*)this.Native, (float)value);
                GC.KeepAlive(this);
            }
        }
        public unsafe OcaFrequency MaxSampleRate
        {
            get
            {
                var ret = NativeMethods._native_implementation_OcaFilterPolynomialConstructionParameters_get_MaxSampleRate((global::OcaFilterPolynomialConstructionParameters*)this.Native);
                OcaFrequency __ret = (OcaFrequency)ret;
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                NativeMethods._native_implementation_OcaFilterPolynomialConstructionParameters_set_MaxSampleRate((global::OcaFilterPolynomialConstructionParameters*)this.Native, (float)value);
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
                // Combines the base hash with the three live property hashes by XOR, so the hash
                // differs after a setter changes any value. If MinSampleRate and MaxSampleRate
                // hold the same rate, their hashes cancel and the result is base ^ MaxOrder.
                hash = base.GetHashCode() ^ this.MaxOrder.GetHashCode() ^ this.MinSampleRate.GetHashCode() ^ this.MaxSampleRate.GetHashCode();
            }
            GC.KeepAlive(this);
            return hash;
        }
        #endregion
        #region casts
        /// <summary>
        /// Internal view of Native as this class's native pointer: a plain cast with no type check.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaFilterPolynomialConstructionParameters* op_Implicit()
        {
            return (global::OcaFilterPolynomialConstructionParameters*)Native;
        }
        /// <summary>
        /// Builds a new wrapper through the pointer constructor, which allocates its own block and
        /// hands value to the native constructor.
        /// </summary>
        public static unsafe explicit operator OcaFilterPolynomialConstructionParameters(void* value)
        {
            return new OcaFilterPolynomialConstructionParameters((global::OcaFilterPolynomialConstructionParameters*)value);
        }
        #endregion
    }
}
