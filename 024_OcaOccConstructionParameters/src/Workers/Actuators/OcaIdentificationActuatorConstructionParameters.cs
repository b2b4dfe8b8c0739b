/*
 * Wraps a native identification-actuator construction-parameters object that adds no settings of
 * its own to its base. Each of its three ordinary constructors allocates a 64-byte native block,
 * constructs into it and stores the pointer in the inherited Native field, freeing the block if
 * construction throws. The serialization constructor instead defers entirely to the base.
 * GetHashCode passes the base result through, and the two operators convert to and from a raw
 * pointer.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using OccWActuators = Oca.Occ.ConstructionParameters.Workers.Actuators;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    /// <summary>
    /// Defines the construction parameters of an identification actuator.
    /// </summary>
    [Serializable]
    public class OcaIdentificationActuatorConstructionParameters : OcaActuatorConstructionParameters
    {
        /// <summary>
        /// Restores state through the base class only, since this type adds nothing to serialize.
        /// </summary>
        protected OcaIdentificationActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Builds a new native object from the given pointer in a newly allocated block, and the
        /// explicit conversion from void* reaches this constructor.
        /// </summary>
        private protected unsafe OcaIdentificationActuatorConstructionParameters(global::OcaIdentificationActuatorConstructionParameters* native)
        {
            var ptr = CXX_new.operator_new_(64);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaIdentificationActuatorConstructionParameters.ctor_47((global::OcaIdentificationActuatorConstructionParameters*)ptr, native);
            }
            catch (Exception _exceptionObject)
            {
                // Releasing with the allocation size keeps each allocate and free pair in step, so
                // changing 64 in one place requires changing it in all six.
                CXX_Helpers.delete_size((void*)ptr, 64);
                throw;
            }
            GC.KeepAlive(this);
        }
        
        public unsafe OcaIdentificationActuatorConstructionParameters(OcaIdentificationActuatorConstructionParameters source)
        {
            // A null source is rejected before any native memory is allocated, so nothing needs
            // freeing on this path.
            if (null == (object)source)
            {
                throw new ArgumentNullException("source");
            }
            var ptr = CXX_new.operator_new_(64);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaIdentificationActuatorConstructionParameters.ctor_47((global::OcaIdentificationActuatorConstructionParameters*)ptr, (global::OcaIdentificationActuatorConstructionParameters*)source.Native);
            }
            catch (Exception _exceptionObject)
            {
                CXX_Helpers.delete_size((void*)ptr, 64);
                throw;
            }
            // Holding source and this until after the native call keeps both wrappers from being
            // collected while their pointers are in use.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        public unsafe OcaIdentificationActuatorConstructionParameters()
        {
            var ptr = CXX_new.operator_new_(64);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaIdentificationActuatorConstructionParameters.ctor((global::OcaIdentificationActuatorConstructionParameters*)ptr);
            }
            catch (Exception _exceptionObject)
            {
                CXX_Helpers.delete_size((void*)ptr, 64);
                throw;
            }
            GC.KeepAlive(this);
        }
        
        public override Int32 GetHashCode()
        {
            // With no fields of its own, two instances differ in hash only as far as their base
            // hashes do.
            var _result = base.GetHashCode();
            GC.KeepAlive(this);
            return (Int32)_result;
        }
        
        /// <summary>Performs an implicit conversion from <see cref="OcaIdentificationActuatorConstructionParameters" /> to <see cref="global::OcaIdentificationActuatorConstructionParameters *" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe implicit operator void*(OcaIdentificationActuatorConstructionParameters value) => (global::OcaIdentificationActuatorConstructionParameters*)value.Native;
        
        /// <summary>Performs an explicit conversion from <see cref="global::OcaIdentificationActuatorConstructionParameters *" /> to <see cref="OcaIdentificationActuatorConstructionParameters" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe explicit operator OcaIdentificationActuatorConstructionParameters(void* value) => new OcaIdentificationActuatorConstructionParameters((global::OcaIdentificationActuatorConstructionParameters*)value);
    }
}
