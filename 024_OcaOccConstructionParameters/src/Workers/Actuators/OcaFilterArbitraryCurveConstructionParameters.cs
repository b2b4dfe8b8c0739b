using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators {
    /// <summary>
    ///     Manages the parameters used for the instantiation of an Ocp Oca.Occ.Workers.Actuators.FilterArbitraryCurve worker
    ///     object.
    /// </summary>
    /// <remarks>
    ///     This is a filter worker that is based on either a classical implementation of a filter curve, or a sequence of time
    ///     domain vectors.
    /// </remarks>
    [Serializable()]
    public class OcaFilterArbitraryCurveConstructionParameters : OcaActuatorConstructionParameters {
        protected OcaFilterArbitraryCurveConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Byte count of the native block. It is used for both allocation and release, so it must
        /// match the native type's size.
        /// </summary>
        private const ulong NativeSize = 104ul;

        /// <summary>
        ///     Instantiates the managed instance as a copy of an existing unmanaged instance that is passed in.
        /// </summary>
        /// <param name="native">The unmanaged instance</param>
        private protected unsafe OcaFilterArbitraryCurveConstructionParameters(global::OcaFilterArbitraryCurveConstructionParameters* native) {
            // Allocates a separate native block for the new object. The pointer passed in is only
            // used as the second argument below and is never stored.
            global::OcaFilterArbitraryCurveConstructionParameters* memory =
                (global::OcaFilterArbitraryCurveConstructionParameters*) Module1.@new(NativeSize);
            global::OcaFilterArbitraryCurveConstructionParameters* instance = null;
            // Set only after the native call returns. If that call throws, the finally block
            // releases the block allocated above.
            bool constructed = false;
            try {
                // A null allocation skips the native call, and Native becomes null without an
                // error.
                if (memory != null) {
                    instance = Module1.duu(memory, native);
                }
                constructed = true;
            } finally {
                if (!constructed) {
                    Module1.delete(memory, NativeSize);
                }
            }
            // Assigned only after the try block succeeds, so Native never points at memory that
            // was freed in the finally block.
            Native = (global::OcaRootConstructionParameters*) instance;
        }

        /// <summary>
        ///     Instantiates and initializes the instance using an existing instance as the source.
        /// </summary>
        /// <param name="source">The source construction parameters object</param>
        /// <exception cref="ArgumentNullException">If the source is null</exception>
        public unsafe OcaFilterArbitraryCurveConstructionParameters(OcaFilterArbitraryCurveConstructionParameters source) {
            // The cast to Object keeps this a reference check that no equality operator can
            // affect.
            if (null == (Object) source) {
                throw new ArgumentNullException(nameof(source));
            }
            // Same allocate, build and free-on-throw pattern. The source's native block is the
            // second argument.
            global::OcaFilterArbitraryCurveConstructionParameters* memory =
                (global::OcaFilterArbitraryCurveConstructionParameters*) Module1.@new(NativeSize);
            global::OcaFilterArbitraryCurveConstructionParameters* instance = null;
            bool constructed = false;
            try {
                if (memory != null) {
                    instance = Module1.duu(memory, (global::OcaFilterArbitraryCurveConstructionParameters*) source.Native);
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
        public unsafe OcaFilterArbitraryCurveConstructionParameters() {
            // Parameterless form. The native call gets only the fresh block, so native defaults
            // fill every limit.
            global::OcaFilterArbitraryCurveConstructionParameters* memory =
                (global::OcaFilterArbitraryCurveConstructionParameters*) Module1.@new(NativeSize);
            global::OcaFilterArbitraryCurveConstructionParameters* instance = null;
            bool constructed = false;
            try {
                if (memory != null) {
                    instance = Module1.duu(memory);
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
        /// The smallest desired frequency
        /// </summary>
        /// <value>
        /// The smallest desired frequency
        /// </value>
        public unsafe OcaFrequency MinFrequency {
            // The frequency is stored natively as a float and wrapped as OcaFrequency on each
            // read.
            get {
                float result = Module1.duw((global::OcaFilterArbitraryCurveConstructionParameters*) Native);
                OcaFrequency managedResult = (OcaFrequency) result;
                return managedResult;
            }
            set {
                // No ordering check against MaxFrequency. The native block holds whatever value is
                // written.
                Module1.dux((global::OcaFilterArbitraryCurveConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// The greatest desired frequency
        /// </summary>
        /// <value>
        /// The greatest desired frequency
        /// </value>
        public unsafe OcaFrequency MaxFrequency {
            get {
                float result = Module1.duy((global::OcaFilterArbitraryCurveConstructionParameters*) Native);
                OcaFrequency managedResult = (OcaFrequency) result;
                return managedResult;
            }
            set {
                Module1.duz((global::OcaFilterArbitraryCurveConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// The lowest desired Amplitude in db
        /// </summary>
        /// <value>
        /// The lowest desired Amplitude in db
        /// </value>
        public unsafe OcaDB MinAmplitude {
            // The amplitude limit is stored as a float and wrapped as OcaDB, in dB as the summary
            // states.
            get {
                float result = Module1.dva((global::OcaFilterArbitraryCurveConstructionParameters*) Native);
                OcaDB managedResult = (OcaDB) result;
                return managedResult;
            }
            set {
                Module1.dvb((global::OcaFilterArbitraryCurveConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// The highest desired amplitude in db
        /// </summary>
        /// <value>
        /// The highest desired amplitude in db
        /// </value>
        public unsafe OcaDB MaxAmplitude {
            get {
                float result = Module1.dvc((global::OcaFilterArbitraryCurveConstructionParameters*) Native);
                OcaDB managedResult = (OcaDB) result;
                return managedResult;
            }
            set {
                Module1.dvd((global::OcaFilterArbitraryCurveConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// The minimum phase change in degrees
        /// </summary>
        /// <value>
        /// The minimum phase change in degrees
        /// </value>
        public unsafe OcaFloat32 MinPhase {
            // The phase limits use the plain OcaFloat32 wrapper, not a unit-specific type. Degrees
            // are stated only in the doc comment.
            get {
                float result = Module1.dve((global::OcaFilterArbitraryCurveConstructionParameters*) Native);
                OcaFloat32 managedResult = (OcaFloat32) result;
                return managedResult;
            }
            set {
                Module1.dvf((global::OcaFilterArbitraryCurveConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// The maximum phase change in degrees
        /// </summary>
        /// <value>
        /// The maximum phase change in degrees
        /// </value>
        public unsafe OcaFloat32 MaxPhase {
            get {
                float result = Module1.dvg((global::OcaFilterArbitraryCurveConstructionParameters*) Native);
                OcaFloat32 managedResult = (OcaFloat32) result;
                return managedResult;
            }
            set {
                Module1.dvh((global::OcaFilterArbitraryCurveConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// The minimum sample rate
        /// </summary>
        /// <value>
        /// The minimum sample rate in Hz
        /// </value>
        public unsafe OcaFrequency MinSampleRate {
            // The sample-rate limits share the OcaFrequency type with the frequency limits but
            // occupy separate native fields.
            get {
                float result = Module1.dvi((global::OcaFilterArbitraryCurveConstructionParameters*) Native);
                OcaFrequency managedResult = (OcaFrequency) result;
                return managedResult;
            }
            set {
                Module1.dvj((global::OcaFilterArbitraryCurveConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// The maximum sample rate.
        /// </summary>
        /// <value>
        /// The maximum sample rate in Hz
        /// </value>
        public unsafe OcaFrequency MaxSampleRate {
            get {
                float result = Module1.dvk((global::OcaFilterArbitraryCurveConstructionParameters*) Native);
                OcaFrequency managedResult = (OcaFrequency) result;
                return managedResult;
            }
            set {
                Module1.dvl((global::OcaFilterArbitraryCurveConstructionParameters*) Native, (float) value);
            }
        }

        /// <summary>
        /// The minimum number of time domain coefficients
        /// </summary>
        /// <value>
        /// The minimum number of time domain coefficients
        /// </value>
        public unsafe OcaUint16 MinTFLength {
            // The coefficient count is a ushort natively, so the range is 0 to 65535.
            get {
                ushort result = Module1.dvm((global::OcaFilterArbitraryCurveConstructionParameters*) Native);
                OcaUint16 managedResult = (OcaUint16) result;
                return managedResult;
            }
            set {
                // Converting to ushort narrows to 16 bits. The OcaUint16 wrapper is expected to
                // hold values already in that range.
                Module1.dvn((global::OcaFilterArbitraryCurveConstructionParameters*) Native, (ushort) value);
            }
        }

        /// <summary>
        /// The maximum number of time domain coefficients
        /// </summary>
        /// <value>
        /// The maximum number of time domain coefficients
        /// </value>
        public unsafe OcaUint16 MaxTFLength {
            get {
                ushort result = Module1.dvo((global::OcaFilterArbitraryCurveConstructionParameters*) Native);
                OcaUint16 managedResult = (OcaUint16) result;
                return managedResult;
            }
            set {
                Module1.dvp((global::OcaFilterArbitraryCurveConstructionParameters*) Native, (ushort) value);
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
            // XOR of the base hash and all ten limits. Any pair of fields with equal hashes
            // cancels, for example MinTFLength equal to MaxTFLength.
            return base.GetHashCode()
                   ^ MinFrequency.GetHashCode()
                   ^ MaxFrequency.GetHashCode()
                   ^ MinAmplitude.GetHashCode()
                   ^ MaxAmplitude.GetHashCode()
                   ^ MinPhase.GetHashCode()
                   ^ MaxPhase.GetHashCode()
                   ^ MinSampleRate.GetHashCode()
                   ^ MaxSampleRate.GetHashCode()
                   ^ MinTFLength.GetHashCode()
                   ^ MaxTFLength.GetHashCode();
        }

        /// <summary>
        /// Casts the managed class into its unmanaged implicit equivalent
        /// </summary>
        /// <returns>
        /// An implicit unmanaged instance
        /// </returns>
        internal unsafe global::OcaFilterArbitraryCurveConstructionParameters* op_Implicit() {
            // Hands out the pointer held in Native without copying. It is tied to this object's
            // lifetime.
            return (global::OcaFilterArbitraryCurveConstructionParameters*) Native;
        }

        /// <summary>
        /// Casts the unmanaged class into its managed instance.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// A managed instance
        /// </returns>
        public static unsafe explicit operator OcaFilterArbitraryCurveConstructionParameters(
            void* value) {
            // Builds through the protected constructor, so the new object gets its own block of
            // NativeSize bytes.
            return new OcaFilterArbitraryCurveConstructionParameters((global::OcaFilterArbitraryCurveConstructionParameters*)value);
        }
    }
}
