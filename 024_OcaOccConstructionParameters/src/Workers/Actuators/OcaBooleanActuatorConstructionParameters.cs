/*
 * Managed wrapper for boolean actuator construction parameters over a 64-byte native block, with
 * no properties of its own. Its constructors take a block from Module1.@new and pass it to drf,
 * with or without a source pointer, then store the result as Native. If drf throws, the block goes
 * back to Module1.delete with the same size.
 */
#pragma warning disable 1591

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    // OcaBooleanActuatorConstructionParameters
    [global::System.Serializable]
    public partial class OcaBooleanActuatorConstructionParameters : global::Oca.Occ.ConstructionParameters.Workers.Actuators.OcaBasicActuatorConstructionParameters
    {
        protected OcaBooleanActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #region Constructors and Destructors

        /// <summary>
        /// The explicit conversion below uses this constructor. Native becomes drf's result for a
        /// fresh 64-byte block and the given pointer.
        /// </summary>
        private protected unsafe OcaBooleanActuatorConstructionParameters(global::OcaBooleanActuatorConstructionParameters* native)
        {
			var ptr = (global::OcaBooleanActuatorConstructionParameters*)global::Module1.@new(64ul);
			try {
            Native = (global::OcaRootConstructionParameters*)(ptr != null ? global::Module1.drf(ptr, native) : ((global::OcaBooleanActuatorConstructionParameters*)null));
}
catch {
    global::Module1.delete((void*)ptr, 64ul);
    throw;
}
global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// A null source is rejected up front. The source's Native is cast to the boolean struct
        /// without any check, so source must wrap a boolean actuator object.
        /// </summary>
        public unsafe OcaBooleanActuatorConstructionParameters(global::Oca.Occ.ConstructionParameters.Workers.Actuators.OcaBooleanActuatorConstructionParameters source)
        {
            if (null == source) {
                throw new global::System.ArgumentNullException("source");
            }
			var ptr = (global::OcaBooleanActuatorConstructionParameters*)global::Module1.@new(64ul);
			try {
            Native = (global::OcaRootConstructionParameters*)(ptr != null ? global::Module1.drf(ptr, (global::OcaBooleanActuatorConstructionParameters*)source.Native) : ((global::OcaBooleanActuatorConstructionParameters*)null));
}
catch {
    global::Module1.delete((void*)ptr, 64ul);
    throw;
}
global::System.GC.KeepAlive(source);
global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public unsafe OcaBooleanActuatorConstructionParameters()
        {
			var ptr = (global::OcaBooleanActuatorConstructionParameters*)global::Module1.@new(64ul);
			try {
            Native = (global::OcaRootConstructionParameters*)(ptr != null ? global::Module1.drf(ptr) : ((global::OcaBooleanActuatorConstructionParameters*)null));
} catch {
    // Frees with the same 64-byte size used for the allocation. All three constructors must keep
    // this size identical in @new and delete.
    global::Module1.delete((void*)ptr, 64ul);
    throw;
}
global::System.GC.KeepAlive(this);
        }

        #endregion

        #region Methods

        public override int GetHashCode()
        {
            // With no properties of its own, the hash is just the base hash. No KeepAlive is
            // needed because Native is not touched here.
            var __h = base.GetHashCode();
            return __h;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaBooleanActuatorConstructionParameters* op_Implicit()
        {
            return (global::OcaBooleanActuatorConstructionParameters*)Native;
        }

        public static unsafe explicit operator global::Oca.Occ.ConstructionParameters.Workers.Actuators.OcaBooleanActuatorConstructionParameters(void* value)
        {
            // Turns a raw pointer into a new managed wrapper through the pointer constructor.
            return new global::Oca.Occ.ConstructionParameters.Workers.Actuators.OcaBooleanActuatorConstructionParameters((global::OcaBooleanActuatorConstructionParameters*)value);
        }

        #endregion
    }
}

namespace vc.cppcli.attributes.at { [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple=true)] internal class CppInlineNamespaceAttribute : global::System.Attribute { public CppInlineNamespaceAttribute(string _0) {} } }
