/*
 * Wraps a native object that holds the minimum and maximum settings of an 8-bit integer actuator.
 * Every non-serialization constructor allocates a 72-byte native block, constructs into it and
 * keeps the pointer in the inherited Native field, releasing the block and rethrowing if
 * construction fails. MinSetting and MaxSetting pass SByte values to and from native code, and
 * GetHashCode combines them with the base hash. The operators convert to and from raw pointers.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Dt = Oca.Occ.DataTypes;
using OccWActuators = Oca.Occ.ConstructionParameters.Workers.Actuators;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    /// <summary>
    /// Construction parameter values specific to 8-bit integer actuators.
    /// </summary>
    [Serializable]
    public class OcaInt8ActuatorConstructionParameters : OccWActuators.OcaBasicActuatorConstructionParameters
    {
        /// <summary>
        /// Lets the base class restore serialized state, with no native allocation in this
        /// constructor.
        /// </summary>
        protected OcaInt8ActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Feeds the supplied pointer to the copying native constructor, which targets a block this
        /// wrapper owns.
        /// </summary>
        private protected unsafe OcaInt8ActuatorConstructionParameters(global::OcaInt8ActuatorConstructionParameters* native)
        {
            var ptr = CXX_new.operator_new_(72);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaInt8ActuatorConstructionParameters.ctor_51((global::OcaInt8ActuatorConstructionParameters*)ptr, native);
            }
            catch (Exception _exceptionObject)
            {
                // The same 72 bytes that were allocated are freed, so the size literals in this
                // class must stay equal.
                CXX_Helpers.delete_size((void*)ptr, 72);
                throw;
            }
            GC.KeepAlive(this);
        }
        
        public unsafe OcaInt8ActuatorConstructionParameters(OcaInt8ActuatorConstructionParameters source)
        {
            // Rejects a null source before allocating, so the try and catch below only ever deal
            // with a real source.
            if (null == (object)source)
            {
                throw new ArgumentNullException("source");
            }
            var ptr = CXX_new.operator_new_(72);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaInt8ActuatorConstructionParameters.ctor_51((global::OcaInt8ActuatorConstructionParameters*)ptr, (global::OcaInt8ActuatorConstructionParameters*)source.Native);
            }
            catch (Exception _exceptionObject)
            {
                CXX_Helpers.delete_size((void*)ptr, 72);
                throw;
            }
            // Keeps source alive until the native constructor has finished reading its pointer.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        public unsafe OcaInt8ActuatorConstructionParameters()
        {
            var ptr = CXX_new.operator_new_(72);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaInt8ActuatorConstructionParameters.ctor((global::OcaInt8ActuatorConstructionParameters*)ptr);
            }
            catch (Exception _exceptionObject)
            {
                CXX_Helpers.delete_size((void*)ptr, 72);
                throw;
            }
            GC.KeepAlive(this);
        }
        
        public unsafe Dt.OcaInt8 MinSetting
        {
            get { var _result = (Dt.OcaInt8)(global::OcaInt8ActuatorConstructionParameters.GetMinSetting((global::OcaInt8ActuatorConstructionParameters*)Native)); GC.KeepAlive(this); return _result; }
            // The setter passes an SByte, so the value crosses the boundary as a signed 8-bit
            // integer.
            set { global::OcaInt8ActuatorConstructionParameters.SetMinSetting((global::OcaInt8ActuatorConstructionParameters*)Native, (SByte)value); GC.KeepAlive(this); }
        }
        
        public unsafe Dt.OcaInt8 MaxSetting
        {
            get { var _result = (Dt.OcaInt8)(global::OcaInt8ActuatorConstructionParameters.GetMaxSetting((global::OcaInt8ActuatorConstructionParameters*)Native)); GC.KeepAlive(this); return _result; }
            // Each set writes straight into native memory, so it is visible to the next get and to
            // GetHashCode.
            set { global::OcaInt8ActuatorConstructionParameters.SetMaxSetting((global::OcaInt8ActuatorConstructionParameters*)Native, (SByte)value); GC.KeepAlive(this); }
        }
        
        public override Int32 GetHashCode()
        {
            // For example base hash 4, MaxSetting hash 1 and MinSetting hash 5 give 4 ^ 1 = 5 and
            // then 5 ^ 5 = 0.
            var _result = ((base.GetHashCode() ^ MaxSetting.GetHashCode()) ^ MinSetting.GetHashCode());
            GC.KeepAlive(this);
            return (Int32)_result;
        }
        
        /// <summary>Performs an implicit conversion from <see cref="OcaInt8ActuatorConstructionParameters" /> to <see cref="global::OcaInt8ActuatorConstructionParameters *" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe implicit operator void*(OcaInt8ActuatorConstructionParameters value) => (global::OcaInt8ActuatorConstructionParameters*)value.Native;
        
        /// <summary>Performs an explicit conversion from <see cref="global::OcaInt8ActuatorConstructionParameters *" /> to <see cref="OcaInt8ActuatorConstructionParameters" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe explicit operator OcaInt8ActuatorConstructionParameters(void* value) => new OcaInt8ActuatorConstructionParameters((global::OcaInt8ActuatorConstructionParameters*)value);
    }
}
