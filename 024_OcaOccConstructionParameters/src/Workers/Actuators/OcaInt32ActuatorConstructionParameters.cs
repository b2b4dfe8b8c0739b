/*
 * Wraps a native object that holds the minimum and maximum settings of a 32-bit integer actuator.
 * Its default, copying and pointer constructors each allocate a 72-byte native block, construct
 * into it and store the result in the inherited Native pointer, and the block is released if
 * construction throws. Both settings are read and written through that pointer on every access.
 * GetHashCode mixes them into the base hash.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Dt = Oca.Occ.DataTypes;
using OccWActuators = Oca.Occ.ConstructionParameters.Workers.Actuators;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    /// <summary>
    /// Construction parameter values specific to 32-bit integer actuators.
    /// </summary>
    [Serializable]
    public class OcaInt32ActuatorConstructionParameters : OccWActuators.OcaBasicActuatorConstructionParameters
    {
        /// <summary>
        /// Serialization goes through the base only, and this constructor performs no native
        /// allocation.
        /// </summary>
        protected OcaInt32ActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Passes the raw pointer to the copying native constructor, which targets a newly
        /// allocated block instead of adopting the pointer.
        /// </summary>
        private protected unsafe OcaInt32ActuatorConstructionParameters(global::OcaInt32ActuatorConstructionParameters* native)
        {
            var ptr = CXX_new.operator_new_(72);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaInt32ActuatorConstructionParameters.ctor_55((global::OcaInt32ActuatorConstructionParameters*)ptr, native);
            }
            catch (Exception _exceptionObject)
            {
                // Frees with the same size that was allocated, so a throwing native constructor
                // does not leak the 72 bytes.
                CXX_Helpers.delete_size((void*)ptr, 72);
                throw;
            }
            GC.KeepAlive(this);
        }
        
        public unsafe OcaInt32ActuatorConstructionParameters(OcaInt32ActuatorConstructionParameters source)
        {
            if (null == (object)source)
            {
                // Throwing here, before the allocation, means the catch block never has to handle
                // a null source.
                throw new ArgumentNullException("source");
            }
            var ptr = CXX_new.operator_new_(72);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaInt32ActuatorConstructionParameters.ctor_55((global::OcaInt32ActuatorConstructionParameters*)ptr, (global::OcaInt32ActuatorConstructionParameters*)source.Native);
            }
            catch (Exception _exceptionObject)
            {
                CXX_Helpers.delete_size((void*)ptr, 72);
                throw;
            }
            // Keeps the source wrapper alive for the whole native copy, since only its raw pointer
            // is passed in.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        public unsafe OcaInt32ActuatorConstructionParameters()
        {
            var ptr = CXX_new.operator_new_(72);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaInt32ActuatorConstructionParameters.ctor((global::OcaInt32ActuatorConstructionParameters*)ptr);
            }
            catch (Exception _exceptionObject)
            {
                CXX_Helpers.delete_size((void*)ptr, 72);
                throw;
            }
            GC.KeepAlive(this);
        }
        
        public unsafe Dt.OcaInt32 MinSetting
        {
            get { var _result = (Dt.OcaInt32)(global::OcaInt32ActuatorConstructionParameters.GetMinSetting((global::OcaInt32ActuatorConstructionParameters*)Native)); GC.KeepAlive(this); return _result; }
            // The setter hands the native side an int, so the value crosses as a 32-bit integer.
            set { global::OcaInt32ActuatorConstructionParameters.SetMinSetting((global::OcaInt32ActuatorConstructionParameters*)Native, (int)value); GC.KeepAlive(this); }
        }
        
        public unsafe Dt.OcaInt32 MaxSetting
        {
            get { var _result = (Dt.OcaInt32)(global::OcaInt32ActuatorConstructionParameters.GetMaxSetting((global::OcaInt32ActuatorConstructionParameters*)Native)); GC.KeepAlive(this); return _result; }
            // A write goes straight to native memory, and nothing here checks it against
            // MinSetting.
            set { global::OcaInt32ActuatorConstructionParameters.SetMaxSetting((global::OcaInt32ActuatorConstructionParameters*)Native, (int)value); GC.KeepAlive(this); }
        }
        
        public override Int32 GetHashCode()
        {
            // For example base hash 7, MaxSetting hash 1 and MinSetting hash 2 give 7 ^ 1 = 6 and
            // then 6 ^ 2 = 4, and the order of the two settings does not matter.
            var _result = ((base.GetHashCode() ^ MaxSetting.GetHashCode()) ^ MinSetting.GetHashCode());
            GC.KeepAlive(this);
            return (Int32)_result;
        }
        
        /// <summary>Performs an implicit conversion from <see cref="OcaInt32ActuatorConstructionParameters" /> to <see cref="global::OcaInt32ActuatorConstructionParameters *" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe implicit operator void*(OcaInt32ActuatorConstructionParameters value) => (global::OcaInt32ActuatorConstructionParameters*)value.Native;
        
        /// <summary>Performs an explicit conversion from <see cref="global::OcaInt32ActuatorConstructionParameters *" /> to <see cref="OcaInt32ActuatorConstructionParameters" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe explicit operator OcaInt32ActuatorConstructionParameters(void* value) => new OcaInt32ActuatorConstructionParameters((global::OcaInt32ActuatorConstructionParameters*)value);
    }
}
