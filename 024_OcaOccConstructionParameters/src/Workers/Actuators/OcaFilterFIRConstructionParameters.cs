using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators {
    /// <summary>
    ///     Manages the parameters used for the instantiation of an Ocp Oca.Occ.Workers.Actuators.FilterFIR worker object.
    /// </summary>
    /// <remarks>
    ///     This is a filter worker that is based on a generic FIR implementation. It differs from the ARBITRARY_CURVE filter
    ///     that it only has time-domain vectors and doesnt' have a "mode" that switches between time and frequency, and it's
    ///     been optimized to implement simple delays as well as FIR filters.
    /// </remarks>
    [Serializable()]
    public class OcaFilterFIRConstructionParameters : OcaActuatorConstructionParameters {
        protected OcaFilterFIRConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Byte count of the native block, used for both allocation and release.
        /// </summary>
        private const ulong NativeSize = 80ul;

        /// <summary>
        ///     Instantiates the managed instance as a copy of an existing unmanaged instance that is passed in.
        /// </summary>
        /// <param name="native">The unmanaged instance</param>
        private protected unsafe OcaFilterFIRConstructionParameters(global::OcaFilterFIRConstructionParameters* native) {
            // Allocates a separate block. The pointer passed in is not stored.
            global::OcaFilterFIRConstructionParameters* memory =
                (global::OcaFilterFIRConstructionParameters*) Module1.@new(NativeSize);
            global::OcaFilterFIRConstructionParameters* instance = null;
            // False only when the native call throws, in which case the finally block frees the
            // block.
            bool constructed = false;
            try {
                // A null allocation leaves instance and Native null.
                if (memory != null) {
                    instance = Module1.dwa(memory, native);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, NativeSize);
                }
            }
            // Set after the try block succeeds, never to a block that was freed.
            Native = (global::OcaRootConstructionParameters*) instance;
        }

        /// <summary>
        ///     Instantiates and initializes the instance using an existing instance as the source.
        /// </summary>
        /// <param name="source">The source construction parameters object</param>
        /// <exception cref="ArgumentNullException">If the source is null</exception>
        public unsafe OcaFilterFIRConstructionParameters(OcaFilterFIRConstructionParameters source) {
            // The cast to Object keeps this a plain reference check.
            if (null == (Object) source) {
                throw new ArgumentNullException(nameof(source));
            }
            // Same allocate and free-on-throw sequence, using the source's native block.
            global::OcaFilterFIRConstructionParameters* memory =
                (global::OcaFilterFIRConstructionParameters*) Module1.@new(NativeSize);
            global::OcaFilterFIRConstructionParameters* instance = null;
            bool constructed = false;
            try {
                if (memory != null) {
                    instance = Module1.dwa(memory, (global::OcaFilterFIRConstructionParameters*) source.Native);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, NativeSize);
                }
            }
            Native = (global::OcaRootConstructionParameters*) instance;
        }

        /// <summary>
        ///     Instantiates and initializes the instance.
        /// </summary>
        public unsafe OcaFilterFIRConstructionParameters() {
            // Default construction with only the fresh block passed to the native call.
            global::OcaFilterFIRConstructionParameters* memory =
                (global::OcaFilterFIRConstructionParameters*) Module1.@new(NativeSize);
            global::OcaFilterFIRConstructionParameters* instance = null;
            bool constructed = false;
            try {
                if (memory != null) {
                    instance = Module1.dwa(memory);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, NativeSize);
                }
            }
            Native = (global::OcaRootConstructionParameters*) instance;
        }

        /// <summary>
        /// The length is a 32-bit uint natively, so it has a wider range than the 16-bit lengths of
        /// the arbitrary-curve filter.
        /// </summary>
        public unsafe OcaUint32 MinLength {
            get {
                OcaUint32 result = (OcaUint32) Module1.dwc((global::OcaFilterFIRConstructionParameters*) Native);
                return result;
            }
            set {
                // Written through without comparison to MaxLength.
                Module1.dwd((global::OcaFilterFIRConstructionParameters*) Native, (uint) value);
            }
        }

        public unsafe OcaUint32 MaxLength {
            get {
                OcaUint32 result = (OcaUint32) Module1.dwe((global::OcaFilterFIRConstructionParameters*) Native);
                return result;
            }
            set {
                Module1.dwf((global::OcaFilterFIRConstructionParameters*) Native, (uint) value);
            }
        }

        /// <summary>
        /// Sample-rate limit stored as a float and wrapped as OcaFrequency.
        /// </summary>
        public unsafe OcaFrequency MinSampleRate {
            get {
                float result = Module1.dwg((global::OcaFilterFIRConstructionParameters*) Native);
                OcaFrequency managedResult = (OcaFrequency) result;
                return managedResult;
            }
            set {
                Module1.dwh((global::OcaFilterFIRConstructionParameters*) Native, (float) value);
            }
        }

        public unsafe OcaFrequency MaxSampleRate {
            get {
                float result = Module1.dwi((global::OcaFilterFIRConstructionParameters*) Native);
                OcaFrequency managedResult = (OcaFrequency) result;
                return managedResult;
            }
            set {
                Module1.dwj((global::OcaFilterFIRConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        ///     Returns a hash code for this instance suitable for use in hashing algorithms and data structures like a hash
        ///     table.
        /// </summary>
        /// <returns>
        ///     A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode() {
            // XOR of base and the four limits. Equal Min and Max pairs cancel out of the hash.
            return base.GetHashCode()
                   ^ MinLength.GetHashCode()
                   ^ MaxLength.GetHashCode()
                   ^ MinSampleRate.GetHashCode()
                   ^ MaxSampleRate.GetHashCode();
        }

        /// <summary>
        /// Casts the managed class into its unmanaged implicit equivalent
        /// </summary>
        /// <returns>
        /// An implicit unmanaged instance
        /// </returns>
        internal unsafe global::OcaFilterFIRConstructionParameters* op_Implicit() {
            // Returns the held pointer, not a copy. It is valid only while this object keeps its
            // block.
            return (global::OcaFilterFIRConstructionParameters*) Native;
        }

        /// <summary>
        /// Casts the unmanaged class into its managed instance.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// A managed instance
        /// </returns>
        public static unsafe explicit operator OcaFilterFIRConstructionParameters(
            void* value) {
            // Goes through the protected constructor, so the new object gets its own newly
            // allocated block.
            return new OcaFilterFIRConstructionParameters((global::OcaFilterFIRConstructionParameters*)value);
        }
    }
}
