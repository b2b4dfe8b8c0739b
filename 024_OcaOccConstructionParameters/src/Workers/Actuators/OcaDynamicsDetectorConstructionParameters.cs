using System;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators {
    /// <summary>
    ///     Manages the parameters used for the instantiation of an Ocp Oca.Occ.Workers.Actuators.DynamicsDetector worker object.
    /// </summary>
    /// <remarks>
    ///     This is a dynamics range detector worker that is based on a simple RMS detect, and attack/release/hold timing.
    ///     It can be configured to detect continuous (exceeding a range) "over" or "under" conditions.
    /// </remarks>
    [Serializable()]
    public class OcaDynamicsDetectorConstructionParameters : OcaActuatorConstructionParameters {
        protected OcaDynamicsDetectorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Byte count of the native block. The same constant is passed to both the allocation and
        /// the release, so it must stay equal to the native type's real size or the release will
        /// not match the allocation.
        /// </summary>
        private const ulong NativeSize = 88ul;

        /// <summary>
        ///     Instantiates the managed instance as a copy of an existing unmanaged instance that is passed in.
        /// </summary>
        /// <param name="native">The unmanaged instance</param>
        private protected unsafe OcaDynamicsDetectorConstructionParameters(global::OcaDynamicsDetectorConstructionParameters* native) {
            // Allocates a fresh native block for this object. Native is set from this block, never
            // from the pointer passed in, so the caller keeps its own object.
            global::OcaDynamicsDetectorConstructionParameters* memory =
                (global::OcaDynamicsDetectorConstructionParameters*) Module1.@new(NativeSize);
            global::OcaDynamicsDetectorConstructionParameters* instance = null;
            // Stays false only if the native call throws. In that case the finally block frees the
            // block allocated just above, so a failed construction leaks nothing.
            bool constructed = false;
            try {
                // If allocation gave back null, instance stays null and Native ends up null with
                // no exception thrown.
                if (memory != null) {
                    instance = Module1.dug(memory, native);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, NativeSize);
                }
            }
            // Native is only assigned after the try block has finished without throwing. A
            // half-built native object is never published.
            Native = (global::OcaRootConstructionParameters*) instance;
        }

        /// <summary>
        ///     Instantiates and initializes the instance using an existing instance as the source.
        /// </summary>
        /// <param name="source">The source construction parameters object</param>
        /// <exception cref="ArgumentNullException">If the source is null</exception>
        public unsafe OcaDynamicsDetectorConstructionParameters(OcaDynamicsDetectorConstructionParameters source) {
            // The cast to Object forces a reference comparison, so any equality operator defined
            // on the class cannot change this null check.
            if (null == (Object) source) {
                throw new ArgumentNullException(nameof(source));
            }
            // Same allocate, build and free-on-throw sequence as the protected constructor. The
            // only difference is that the source object's Native is passed as the second argument.
            global::OcaDynamicsDetectorConstructionParameters* memory =
                (global::OcaDynamicsDetectorConstructionParameters*) Module1.@new(NativeSize);
            global::OcaDynamicsDetectorConstructionParameters* instance = null;
            bool constructed = false;
            try {
                if (memory != null) {
                    // Reads source.Native as the detector type. The source is typed as this class,
                    // so its Native was produced by one of these constructors.
                    instance = Module1.dug(memory, (global::OcaDynamicsDetectorConstructionParameters*) source.Native);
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
        public unsafe OcaDynamicsDetectorConstructionParameters() {
            // Default construction uses the one-argument native call. No source is involved, so
            // the native defaults apply.
            global::OcaDynamicsDetectorConstructionParameters* memory =
                (global::OcaDynamicsDetectorConstructionParameters*) Module1.@new(NativeSize);
            global::OcaDynamicsDetectorConstructionParameters* instance = null;
            bool constructed = false;
            try {
                if (memory != null) {
                    instance = Module1.dug(memory);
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
        /// The minimum attack time (sec).
        /// </summary>
        /// <value>
        /// The minimum attack time (sec).
        /// </value>
        public unsafe OcaTimeInterval MinAttackTime {
            // The native value is a float in seconds, converted to OcaTimeInterval on every read.
            // Nothing is cached on the managed side, so each read reflects the native block.
            get {
                float result = Module1.dui((global::OcaDynamicsDetectorConstructionParameters*) Native);
                OcaTimeInterval managedResult = (OcaTimeInterval) result;
                return managedResult;
            }
            // Writes straight through to the native block. No check is made here that the minimum
            // stays at or below MaxAttackTime.
            set {
                Module1.duj((global::OcaDynamicsDetectorConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// The maximum attack time (sec)
        /// </summary>
        /// <value>
        /// The maximum attack time (sec)
        /// </value>
        public unsafe OcaTimeInterval MaxAttackTime {
            get {
                float result = Module1.duk((global::OcaDynamicsDetectorConstructionParameters*) Native);
                OcaTimeInterval managedResult = (OcaTimeInterval) result;
                return managedResult;
            }
            set {
                Module1.dul((global::OcaDynamicsDetectorConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// The minimum release time (sec)
        /// </summary>
        /// <value>
        /// The minimum release time (sec)
        /// </value>
        public unsafe OcaTimeInterval MinReleaseTime {
            get {
                float result = Module1.dum((global::OcaDynamicsDetectorConstructionParameters*) Native);
                OcaTimeInterval managedResult = (OcaTimeInterval) result;
                return managedResult;
            }
            set {
                Module1.dun((global::OcaDynamicsDetectorConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// The maximum release time (sec)
        /// </summary>
        /// <value>
        /// The maximum release time (sec)
        /// </value>
        public unsafe OcaTimeInterval MaxReleaseTime {
            get {
                float result = Module1.duo((global::OcaDynamicsDetectorConstructionParameters*) Native);
                OcaTimeInterval managedResult = (OcaTimeInterval) result;
                return managedResult;
            }
            set {
                Module1.dup((global::OcaDynamicsDetectorConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// The minimum hold time (sec)
        /// </summary>
        /// <value>
        /// The minimum hold time (sec)
        /// </value>
        public unsafe OcaTimeInterval MinHoldTime {
            get {
                float result = Module1.duq((global::OcaDynamicsDetectorConstructionParameters*) Native);
                OcaTimeInterval managedResult = (OcaTimeInterval) result;
                return managedResult;
            }
            set {
                Module1.dur((global::OcaDynamicsDetectorConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// The maximum hold time (sec)
        /// </summary>
        /// <value>
        /// The maximum hold time (sec)
        /// </value>
        public unsafe OcaTimeInterval MaxHoldTime {
            get {
                float result = Module1.dus((global::OcaDynamicsDetectorConstructionParameters*) Native);
                OcaTimeInterval managedResult = (OcaTimeInterval) result;
                return managedResult;
            }
            set {
                Module1.dut((global::OcaDynamicsDetectorConstructionParameters*) Native, (float) value);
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
            // Combines the base hash with all six time limits by XOR. Two fields with equal hashes
            // cancel each other: if MinHoldTime equals MaxHoldTime, both drop out of the result.
            return base.GetHashCode()
                   ^ MinAttackTime.GetHashCode()
                   ^ MaxAttackTime.GetHashCode()
                   ^ MinReleaseTime.GetHashCode()
                   ^ MaxReleaseTime.GetHashCode()
                   ^ MinHoldTime.GetHashCode()
                   ^ MaxHoldTime.GetHashCode();
        }

        /// <summary>
        /// Casts the managed class into its unmanaged implicit equivalent
        /// </summary>
        /// <returns>
        /// An implicit unmanaged instance
        /// </returns>
        internal unsafe global::OcaDynamicsDetectorConstructionParameters* op_Implicit() {
            // Returns the pointer held in Native, not a copy. It stays valid only as long as this
            // object keeps that block, and it is null if allocation failed.
            return (global::OcaDynamicsDetectorConstructionParameters*) Native;
        }

        /// <summary>
        /// Casts the unmanaged class into its managed instance.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// A managed instance
        /// </returns>
        public static unsafe explicit operator OcaDynamicsDetectorConstructionParameters(
            void* value) {
            // Goes through the protected constructor, so the result holds its own newly allocated
            // block instead of the pointer passed in.
            return new OcaDynamicsDetectorConstructionParameters((global::OcaDynamicsDetectorConstructionParameters*)value);
        }
    }
}
