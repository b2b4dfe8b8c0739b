/*
 * Wraps a native gain construction-parameters object so that managed code can create, copy, read
 * and change its minimum and maximum gain. Every constructor except the serialization one
 * allocates a 72-byte native block, runs a native constructor into it and stores the result in the
 * inherited Native pointer. The properties and GetHashCode then reach the native data through that
 * pointer. The two operators convert between the wrapper and a raw pointer, and the explicit one
 * builds a new wrapper through the private pointer constructor.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Dt = Oca.Occ.DataTypes;
using OccWActuators = Oca.Occ.ConstructionParameters.Workers.Actuators;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    /// <summary>
    /// Construction parameter values specific to Gain Controls.
    /// </summary>
    [Serializable]
    public class OcaGainConstructionParameters : OccWActuators.OcaActuatorConstructionParameters
    {
        /// <summary>
        /// Rebuilds the object from serialized data by handing everything to the base class, so no
        /// native block is allocated on this path.
        /// </summary>
        protected OcaGainConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Allocates a fresh block and passes the given pointer to the same native constructor that
        /// the copy constructor uses, so the wrapper stores the new block rather than the pointer
        /// it was given.
        /// </summary>
        private protected unsafe OcaGainConstructionParameters(global::OcaGainConstructionParameters* native)
        {
            var ptr = CXX_new.operator_new_(72);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaGainConstructionParameters.ctor_49((global::OcaGainConstructionParameters*)ptr, native);
            }
            catch (Exception _exceptionObject)
            {
                // Frees the block with the same 72-byte size it was allocated with, then rethrows,
                // so a failing native constructor leaves no allocation behind; every 72 in this
                // class must change together.
                CXX_Helpers.delete_size((void*)ptr, 72);
                throw;
            }
            GC.KeepAlive(this);
        }
        
        public unsafe OcaGainConstructionParameters(OcaGainConstructionParameters source)
        {
            // Casting to object makes this a plain reference check, so no user-defined == operator
            // is consulted.
            if (null == (object)source)
            {
                throw new ArgumentNullException("source");
            }
            var ptr = CXX_new.operator_new_(72);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaGainConstructionParameters.ctor_49((global::OcaGainConstructionParameters*)ptr, (global::OcaGainConstructionParameters*)source.Native);
            }
            catch (Exception _exceptionObject)
            {
                CXX_Helpers.delete_size((void*)ptr, 72);
                throw;
            }
            // Keeps source reachable until the native constructor has finished reading its Native
            // object.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        public unsafe OcaGainConstructionParameters()
        {
            var ptr = CXX_new.operator_new_(72);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaGainConstructionParameters.ctor((global::OcaGainConstructionParameters*)ptr);
            }
            catch (Exception _exceptionObject)
            {
                CXX_Helpers.delete_size((void*)ptr, 72);
                throw;
            }
            GC.KeepAlive(this);
        }
        
        public unsafe Dt.Worker.OcaDB MinGain
        {
            // Each read calls into native code, so nothing is cached on the managed side and a set
            // is seen by the next get.
            get { var _result = (Dt.Worker.OcaDB)(global::OcaGainConstructionParameters.GetMinGain((global::OcaGainConstructionParameters*)Native)); GC.KeepAlive(this); return _result; }
            set { global::OcaGainConstructionParameters.SetMinGain((global::OcaGainConstructionParameters*)Native, (float)value); GC.KeepAlive(this); }
        }
        
        public unsafe Dt.Worker.OcaDB MaxGain
        {
            get { var _result = (Dt.Worker.OcaDB)(global::OcaGainConstructionParameters.GetMaxGain((global::OcaGainConstructionParameters*)Native)); GC.KeepAlive(this); return _result; }
            set { global::OcaGainConstructionParameters.SetMaxGain((global::OcaGainConstructionParameters*)Native, (float)value); GC.KeepAlive(this); }
        }
        
        public override Int32 GetHashCode()
        {
            // XORs the base hash with both gain hashes, for example base 5, MaxGain hash 3 and
            // MinGain hash 3 give 5 ^ 3 ^ 3 = 5. Swapping the two gains never changes the result,
            // and because the live properties are read, setting a gain changes the hash.
            var _result = ((base.GetHashCode() ^ MaxGain.GetHashCode()) ^ MinGain.GetHashCode());
            GC.KeepAlive(this);
            return (Int32)_result;
        }
        
        /// <summary>Performs an implicit conversion from <see cref="OcaGainConstructionParameters" /> to <see cref="global::OcaGainConstructionParameters *" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe implicit operator void*(OcaGainConstructionParameters value) => (global::OcaGainConstructionParameters*)value.Native;
        
        /// <summary>Performs an explicit conversion from <see cref="global::OcaGainConstructionParameters *" /> to <see cref="OcaGainConstructionParameters" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe explicit operator OcaGainConstructionParameters(void* value) => new OcaGainConstructionParameters((global::OcaGainConstructionParameters*)value);
    }
}
