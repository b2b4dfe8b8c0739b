/*
 * Wraps a native object that holds the minimum and maximum settings of a 64-bit integer actuator,
 * using an 80-byte native block per instance. Constructors allocate that block, run a default or
 * copying native constructor into it and store the pointer in the inherited Native field, freeing
 * it and rethrowing on failure. The settings pass through native getters and setters as Int64, and
 * GetHashCode folds them into the base hash. A separate internal attribute class, usable only at
 * assembly level, is declared alongside.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Dt = Oca.Occ.DataTypes;
using OccWActuators = Oca.Occ.ConstructionParameters.Workers.Actuators;

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    /// <summary>
    /// Construction parameter values specific to 64-bit integer actuators.
    /// </summary>
    [Serializable]
    public class OcaInt64ActuatorConstructionParameters : OccWActuators.OcaBasicActuatorConstructionParameters
    {
        /// <summary>
        /// Only the base takes part in deserialization, and no native block is created here.
        /// </summary>
        protected OcaInt64ActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Allocates 80 bytes, not the 72 used by the narrower integer wrappers, and every allocate
        /// and free in this class uses that 80.
        /// </summary>
        private protected unsafe OcaInt64ActuatorConstructionParameters(global::OcaInt64ActuatorConstructionParameters* native)
        {
            var ptr = CXX_new.operator_new_(80);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaInt64ActuatorConstructionParameters.ctor_57((global::OcaInt64ActuatorConstructionParameters*)ptr, native);
            }
            catch (Exception _exceptionObject)
            {
                // Returns the 80-byte block before rethrowing, so an exception from the native
                // constructor does not strand memory.
                CXX_Helpers.delete_size((void*)ptr, 80);
                throw;
            }
            GC.KeepAlive(this);
        }
        
        public unsafe OcaInt64ActuatorConstructionParameters(OcaInt64ActuatorConstructionParameters source)
        {
            // A null source throws before anything is allocated.
            if (null == (object)source)
            {
                throw new ArgumentNullException("source");
            }
            var ptr = CXX_new.operator_new_(80);
            try
            {
                // Reads from source.Native, so the source wrapper's native object must still be
                // valid during this call.
                Native = (global::OcaRootConstructionParameters*)global::OcaInt64ActuatorConstructionParameters.ctor_57((global::OcaInt64ActuatorConstructionParameters*)ptr, (global::OcaInt64ActuatorConstructionParameters*)source.Native);
            }
            catch (Exception _exceptionObject)
            {
                CXX_Helpers.delete_size((void*)ptr, 80);
                throw;
            }
            GC.KeepAlive(source);
            // Keeps this reachable until Native has been assigned.
            GC.KeepAlive(this);
        }
        
        public unsafe OcaInt64ActuatorConstructionParameters()
        {
            var ptr = CXX_new.operator_new_(80);
            try
            {
                Native = (global::OcaRootConstructionParameters*)global::OcaInt64ActuatorConstructionParameters.ctor((global::OcaInt64ActuatorConstructionParameters*)ptr);
            }
            catch (Exception _exceptionObject)
            {
                CXX_Helpers.delete_size((void*)ptr, 80);
                throw;
            }
            GC.KeepAlive(this);
        }
        
        public unsafe Dt.OcaInt64 MinSetting
        {
            // The getter converts the native Int64 to Dt.OcaInt64 on every read, with no managed
            // copy kept.
            get { var _result = (Dt.OcaInt64)(global::OcaInt64ActuatorConstructionParameters.GetMinSetting((global::OcaInt64ActuatorConstructionParameters*)Native)); GC.KeepAlive(this); return _result; }
            set { global::OcaInt64ActuatorConstructionParameters.SetMinSetting((global::OcaInt64ActuatorConstructionParameters*)Native, (Int64)value); GC.KeepAlive(this); }
        }
        
        public unsafe Dt.OcaInt64 MaxSetting
        {
            get { var _result = (Dt.OcaInt64)(global::OcaInt64ActuatorConstructionParameters.GetMaxSetting((global::OcaInt64ActuatorConstructionParameters*)Native)); GC.KeepAlive(this); return _result; }
            // The Int64 cast is what crosses the boundary, so the full 64-bit range reaches native
            // code.
            set { global::OcaInt64ActuatorConstructionParameters.SetMaxSetting((global::OcaInt64ActuatorConstructionParameters*)Native, (Int64)value); GC.KeepAlive(this); }
        }
        
        public override Int32 GetHashCode()
        {
            // For example base hash 0 with equal setting hashes of 9 gives 0 ^ 9 ^ 9 = 0, since
            // equal hashes cancel under XOR.
            var _result = ((base.GetHashCode() ^ MaxSetting.GetHashCode()) ^ MinSetting.GetHashCode());
            GC.KeepAlive(this);
            return (Int32)_result;
        }
        
        /// <summary>Performs an implicit conversion from <see cref="OcaInt64ActuatorConstructionParameters" /> to <see cref="global::OcaInt64ActuatorConstructionParameters *" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe implicit operator void*(OcaInt64ActuatorConstructionParameters value) => (global::OcaInt64ActuatorConstructionParameters*)value.Native;
        
        /// <summary>Performs an explicit conversion from <see cref="global::OcaInt64ActuatorConstructionParameters *" /> to <see cref="OcaInt64ActuatorConstructionParameters" />.</summary>
        /// <param name="value">The value to convert.</param>
        /// <returns>The result of the conversion.</returns>
        public static unsafe explicit operator OcaInt64ActuatorConstructionParameters(void* value) => new OcaInt64ActuatorConstructionParameters((global::OcaInt64ActuatorConstructionParameters*)value);
    }
}
namespace vc.cppcli.attributes.q
{
    /// <summary>
    /// Limits the attribute to assemblies and lets it be applied more than once.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}
