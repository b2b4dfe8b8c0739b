/*
 * Wraps a native mute-actuator construction-parameters object that carries no fields beyond its
 * base. Each of its three ordinary constructors allocates a 64-byte native block, runs a native
 * constructor into it and stores the pointer in the inherited Native field, freeing the block and
 * rethrowing if that constructor throws. The serialization constructor relies on the base alone.
 * GetHashCode returns the base hash unchanged, and the operators convert to and from raw pointers.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    /// <summary>
    /// Defines the construction parameters of a mute actuator.
    /// </summary>
    [Serializable]
    public class OcaMuteConstructionParameters : OcaActuatorConstructionParameters
    {
        /// <summary>
        /// Deserialization is left to the base, and no native memory is allocated here.
        /// </summary>
        protected OcaMuteConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Builds a new native object from the given pointer in a freshly allocated block, and the
        /// explicit conversion from void* goes through here.
        /// </summary>
        private protected unsafe OcaMuteConstructionParameters(global::OcaMuteConstructionParameters* native)
        {
            var ptr = CXX_new.operator_new_(64);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaMuteConstructionParameters.ctor_46((global::OcaMuteConstructionParameters*)ptr, native);
            }
            catch (Exception _exceptionObject)
            {
                // Frees exactly the 64 bytes allocated above, so a failed construction leaves
                // nothing allocated.
                CXX_Helpers.delete_size((void*)ptr, 64);
                throw;
            }
            GC.KeepAlive(this);
        }
        
        public unsafe OcaMuteConstructionParameters(OcaMuteConstructionParameters source)
        {
            // The reference check on object rejects null before any allocation takes place.
            if (null == (object)source)
            {
                throw new ArgumentNullException("source");
            }
            var ptr = CXX_new.operator_new_(64);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaMuteConstructionParameters.ctor_46((global::OcaMuteConstructionParameters*)ptr, (global::OcaMuteConstructionParameters*)source.Native);
            }
            catch (Exception _exceptionObject)
            {
                CXX_Helpers.delete_size((void*)ptr, 64);
                throw;
            }
            // Holding both wrappers until after the native copy prevents either from being
            // collected while its pointer is in use.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        public unsafe OcaMuteConstructionParameters()
        {
            var ptr = CXX_new.operator_new_(64);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaMuteConstructionParameters.ctor((global::OcaMuteConstructionParameters*)ptr);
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
            // Adds nothing to the base hash because this type has no settings of its own.
            var _result = base.GetHashCode();
            GC.KeepAlive(this);
            return (Int32)_result;
        }
        
        /// <summary>Performs an implicit conversion from <see cref="OcaMuteConstructionParameters" /> to <see cref="global::OcaMuteConstructionParameters *" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe implicit operator void*(OcaMuteConstructionParameters value) => (global::OcaMuteConstructionParameters*)value.Native;
        
        /// <summary>Performs an explicit conversion from <see cref="global::OcaMuteConstructionParameters *" /> to <see cref="OcaMuteConstructionParameters" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe explicit operator OcaMuteConstructionParameters(void* value) => new OcaMuteConstructionParameters((global::OcaMuteConstructionParameters*)value);
    }
}
