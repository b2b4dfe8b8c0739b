using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators {
    /// <summary>
    ///     Manages the parameters used for the instantiation of an Ocp Oca.Occ.Workers.Actuators.FilterClassical worker
    ///     object.
    /// </summary>
    /// <remarks>
    ///     This is a filter worker that is based on classical IIR filters. These filters are specified by setting their type
    ///     (LP, HP, BP, BS) in the curve itself and setting their order (2, 4, 6, 8, 10) and type (Butterworth is currently
    ///     the only supported type).
    /// </remarks>
    [Serializable()]
    public class OcaFilterClassicalConstructionParameters : OcaActuatorConstructionParameters {
        protected OcaFilterClassicalConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Byte count of the native block, shared by allocation and release.
        /// </summary>
        private const ulong NativeSize = 80ul;

        /// <summary>
        ///     Instantiates the managed instance as a copy of an existing unmanaged instance that is passed in.
        /// </summary>
        /// <param name="native">The unmanaged instance</param>
        private protected unsafe OcaFilterClassicalConstructionParameters(global::OcaFilterClassicalConstructionParameters* native) {
            // Allocates a fresh block. Native is later set from it, not from the pointer passed
            // in.
            global::OcaFilterClassicalConstructionParameters* memory =
                (global::OcaFilterClassicalConstructionParameters*) Module1.@new(NativeSize);
            global::OcaFilterClassicalConstructionParameters* instance = null;
            // Stays false only if the native call throws, and then the block is released in the
            // finally block.
            bool constructed = false;
            try {
                // If allocation gave back null, instance stays null and Native is null.
                if (memory != null) {
                    instance = Module1.dvq(memory, native);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, NativeSize);
                }
            }
            // Assigned after the try block has completed, so a failed build is never published.
            Native = (global::OcaRootConstructionParameters*) instance;
        }

        /// <summary>
        ///     Instantiates and initializes the instance using an existing instance as the source.
        /// </summary>
        /// <param name="source">The source construction parameters object</param>
        /// <exception cref="ArgumentNullException">If the source is null</exception>
        public unsafe OcaFilterClassicalConstructionParameters(OcaFilterClassicalConstructionParameters source) {
            // The cast to Object makes this a reference null test.
            if (null == (Object) source) {
                throw new ArgumentNullException(nameof(source));
            }
            // Same allocate and free-on-throw sequence, taking the source's native block as the
            // second argument.
            global::OcaFilterClassicalConstructionParameters* memory =
                (global::OcaFilterClassicalConstructionParameters*) Module1.@new(NativeSize);
            global::OcaFilterClassicalConstructionParameters* instance = null;
            bool constructed = false;
            try {
                if (memory != null) {
                    instance = Module1.dvq(memory, (global::OcaFilterClassicalConstructionParameters*) source.Native);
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
        public unsafe OcaFilterClassicalConstructionParameters() {
            // Default construction. Only the fresh block is passed to the native call.
            global::OcaFilterClassicalConstructionParameters* memory =
                (global::OcaFilterClassicalConstructionParameters*) Module1.@new(NativeSize);
            global::OcaFilterClassicalConstructionParameters* instance = null;
            bool constructed = false;
            try {
                if (memory != null) {
                    instance = Module1.dvq(memory);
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
        /// Lower frequency limit, read from the native block as a float on every access.
        /// </summary>
        public unsafe OcaFrequency MinFrequency {
            get {
                float result = Module1.dvs((global::OcaFilterClassicalConstructionParameters*) Native);
                OcaFrequency managedResult = (OcaFrequency) result;
                return managedResult;
            }
            set {
                Module1.dvt((global::OcaFilterClassicalConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// Upper frequency limit. Nothing here keeps it at or above MinFrequency.
        /// </summary>
        public unsafe OcaFrequency MaxFrequency {
            get {
                float result = Module1.dvu((global::OcaFilterClassicalConstructionParameters*) Native);
                OcaFrequency managedResult = (OcaFrequency) result;
                return managedResult;
            }
            set {
                Module1.dvv((global::OcaFilterClassicalConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// Lower order limit, stored natively as a ushort (0 to 65535).
        /// </summary>
        public unsafe OcaUint16 MinOrder {
            get {
                ushort result = Module1.dvw((global::OcaFilterClassicalConstructionParameters*) Native);
                OcaUint16 managedResult = (OcaUint16) result;
                return managedResult;
            }
            set {
                // Narrowing to ushort. The OcaUint16 value must already fit in 16 bits.
                Module1.dvx((global::OcaFilterClassicalConstructionParameters*) Native, (ushort) value);
            }
        }

        /// <summary>
        /// Upper order limit, written without comparison to MinOrder.
        /// </summary>
        public unsafe OcaUint16 MaxOrder {
            get {
                ushort result = Module1.dvy((global::OcaFilterClassicalConstructionParameters*) Native);
                OcaUint16 managedResult = (OcaUint16) result;
                return managedResult;
            }
            set {
                Module1.dvz((global::OcaFilterClassicalConstructionParameters*) Native, (ushort) value);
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
            // XOR of base and four limits. Equal Min and Max values of a pair cancel out of the
            // hash.
            return base.GetHashCode()
                   ^ MinFrequency.GetHashCode()
                   ^ MaxFrequency.GetHashCode()
                   ^ MinOrder.GetHashCode()
                   ^ MaxOrder.GetHashCode();
        }

        /// <summary>
        /// Casts the managed class into its unmanaged implicit equivalent
        /// </summary>
        /// <returns>
        /// An implicit unmanaged instance
        /// </returns>
        internal unsafe global::OcaFilterClassicalConstructionParameters* op_Implicit() {
            // Returns the held pointer itself. The caller must not use it after this object
            // releases its block.
            return (global::OcaFilterClassicalConstructionParameters*) Native;
        }

        /// <summary>
        /// Casts the unmanaged class into its managed instance.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// A managed instance
        /// </returns>
        public static unsafe explicit operator OcaFilterClassicalConstructionParameters(
            void* value) {
            // Creates a new managed object with its own native block through the protected
            // constructor.
            return new OcaFilterClassicalConstructionParameters((global::OcaFilterClassicalConstructionParameters*)value);
        }
    }
}
