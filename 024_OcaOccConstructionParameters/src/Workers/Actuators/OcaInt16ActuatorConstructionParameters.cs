/*
 * Wraps a native object that holds the minimum and maximum settings of a 16-bit integer actuator.
 * Constructors allocate a 72-byte block, run a native default or copying constructor into it and
 * keep the result in the inherited Native pointer. If that constructor throws, the block is freed
 * and the exception is rethrown. MinSetting and MaxSetting read and write straight through the
 * pointer, and GetHashCode combines them with the base hash.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Dt = Oca.Occ.DataTypes;
using OccWActuators = Oca.Occ.ConstructionParameters.Workers.Actuators;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    /// <summary>
    /// Construction parameter values specific to 16-bit integer actuators.
    /// </summary>
    [Serializable]
    public class OcaInt16ActuatorConstructionParameters : OccWActuators.OcaBasicActuatorConstructionParameters
    {
        /// <summary>
        /// Delegates to the base serialization constructor without allocating, so Native is
        /// whatever the base sets up.
        /// </summary>
        protected OcaInt16ActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Reuses the copying native constructor with a caller-supplied pointer, and the result
        /// lives in a block this wrapper allocated itself.
        /// </summary>
        private protected unsafe OcaInt16ActuatorConstructionParameters(global::OcaInt16ActuatorConstructionParameters* native)
        {
            var ptr = CXX_new.operator_new_(72);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaInt16ActuatorConstructionParameters.ctor_53((global::OcaInt16ActuatorConstructionParameters*)ptr, native);
            }
            catch (Exception _exceptionObject)
            {
                // Undoes the allocation above before the exception escapes; the 72 passed here
                // must match the 72 allocated.
                CXX_Helpers.delete_size((void*)ptr, 72);
                throw;
            }
            GC.KeepAlive(this);
        }
        
        public unsafe OcaInt16ActuatorConstructionParameters(OcaInt16ActuatorConstructionParameters source)
        {
            // The null check runs first, so a null source throws before any native memory is
            // touched.
            if (null == (object)source)
            {
                throw new ArgumentNullException("source");
            }
            var ptr = CXX_new.operator_new_(72);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaInt16ActuatorConstructionParameters.ctor_53((global::OcaInt16ActuatorConstructionParameters*)ptr, (global::OcaInt16ActuatorConstructionParameters*)source.Native);
            }
            catch (Exception _exceptionObject)
            {
                CXX_Helpers.delete_size((void*)ptr, 72);
                throw;
            }
            // Ensures source survives until the native copy has finished reading from it.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        public unsafe OcaInt16ActuatorConstructionParameters()
        {
            var ptr = CXX_new.operator_new_(72);
            try
            {
                // Runs the parameterless native constructor, so the initial settings are whatever
                // that native constructor assigns.
                Native = (global::OcaRootConstructionParameters*)global::OcaInt16ActuatorConstructionParameters.ctor((global::OcaInt16ActuatorConstructionParameters*)ptr);
            }
            catch (Exception _exceptionObject)
            {
                CXX_Helpers.delete_size((void*)ptr, 72);
                throw;
            }
            GC.KeepAlive(this);
        }
        
        public unsafe Dt.OcaInt16 MinSetting
        {
            // The getter converts the native result to Dt.OcaInt16 and the setter passes a short,
            // so values cross the boundary as 16-bit integers.
            get { var _result = (Dt.OcaInt16)(global::OcaInt16ActuatorConstructionParameters.GetMinSetting((global::OcaInt16ActuatorConstructionParameters*)Native)); GC.KeepAlive(this); return _result; }
            set { global::OcaInt16ActuatorConstructionParameters.SetMinSetting((global::OcaInt16ActuatorConstructionParameters*)Native, (short)value); GC.KeepAlive(this); }
        }
        
        public unsafe Dt.OcaInt16 MaxSetting
        {
            get { var _result = (Dt.OcaInt16)(global::OcaInt16ActuatorConstructionParameters.GetMaxSetting((global::OcaInt16ActuatorConstructionParameters*)Native)); GC.KeepAlive(this); return _result; }
            set { global::OcaInt16ActuatorConstructionParameters.SetMaxSetting((global::OcaInt16ActuatorConstructionParameters*)Native, (short)value); GC.KeepAlive(this); }
        }
        
        public override Int32 GetHashCode()
        {
            // For example base hash 12, MaxSetting hash 10 and MinSetting hash 6 give 12 ^ 10 = 6
            // and then 6 ^ 6 = 0, so distinct settings can still produce a zero hash.
            var _result = ((base.GetHashCode() ^ MaxSetting.GetHashCode()) ^ MinSetting.GetHashCode());
            GC.KeepAlive(this);
            return (Int32)_result;
        }
        
        /// <summary>Performs an implicit conversion from <see cref="OcaInt16ActuatorConstructionParameters" /> to <see cref="global::OcaInt16ActuatorConstructionParameters *" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe implicit operator void*(OcaInt16ActuatorConstructionParameters value) => (global::OcaInt16ActuatorConstructionParameters*)value.Native;
        
        /// <summary>Performs an explicit conversion from <see cref="global::OcaInt16ActuatorConstructionParameters *" /> to <see cref="OcaInt16ActuatorConstructionParameters" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe explicit operator OcaInt16ActuatorConstructionParameters(void* value) => new OcaInt16ActuatorConstructionParameters((global::OcaInt16ActuatorConstructionParameters*)value);
    }
}
