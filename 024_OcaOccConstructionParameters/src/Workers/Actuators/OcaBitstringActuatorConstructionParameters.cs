/*
 * Managed wrapper for bitstring actuator construction parameters over a 72-byte native block. All
 * three constructors follow the same pattern: allocate, call drb, and free the block if drb
 * throws. The explicit conversion from void* goes through the pointer constructor. MaxLength is
 * the class's only property of its own and passes through native code as a ushort.
 */
#pragma warning disable 1591

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    // OcaBitstringActuatorConstructionParameters
    [global::System.Serializable]
    public partial class OcaBitstringActuatorConstructionParameters : global::Oca.Occ.ConstructionParameters.Workers.Actuators.OcaBasicActuatorConstructionParameters
    {
        protected OcaBitstringActuatorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #region Constructors and Destructors

        /// <summary>
        /// The conversion below uses this pointer constructor. The given pointer and a fresh
        /// 72-byte block go to drb, and Native takes drb's result.
        /// </summary>
        private protected unsafe OcaBitstringActuatorConstructionParameters(global::OcaBitstringActuatorConstructionParameters* native)
        {
			var ptr = (global::OcaBitstringActuatorConstructionParameters*)global::Module1.@new(72ul);
			try {
            Native = (global::OcaRootConstructionParameters*)(ptr != null ? global::Module1.drb(ptr, native) : ((global::OcaBitstringActuatorConstructionParameters*)null));
}
catch {
    // If drb throws, the block is released with the same 72-byte size and the exception is
    // rethrown. A null block skips drb and leaves Native null.
    global::Module1.delete((void*)ptr, 72ul);
    throw;
}
global::System.GC.KeepAlive(this);
        }

        public unsafe OcaBitstringActuatorConstructionParameters(global::Oca.Occ.ConstructionParameters.Workers.Actuators.OcaBitstringActuatorConstructionParameters source)
        {
            // A null source throws before any allocation, so nothing needs freeing on that path.
            if (null == source) {
                throw new global::System.ArgumentNullException("source");
            }
			var ptr = (global::OcaBitstringActuatorConstructionParameters*)global::Module1.@new(72ul);
			try {
            Native = (global::OcaRootConstructionParameters*)(ptr != null ? global::Module1.drb(ptr, (global::OcaBitstringActuatorConstructionParameters*)source.Native) : ((global::OcaBitstringActuatorConstructionParameters*)null));
}
catch {
    global::Module1.delete((void*)ptr, 72ul);
    throw;
}
global::System.GC.KeepAlive(source);
global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public unsafe OcaBitstringActuatorConstructionParameters()
        {
			var ptr = (global::OcaBitstringActuatorConstructionParameters*)global::Module1.@new(72ul);
			try {
            Native = (global::OcaRootConstructionParameters*)(ptr != null ? global::Module1.drb(ptr) : ((global::OcaBitstringActuatorConstructionParameters*)null));
} catch {
    global::Module1.delete((void*)ptr, 72ul);
    throw;
}
global::System.GC.KeepAlive(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Property MaxLength (OcaUint16)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.OcaUint16 MaxLength
        {
            get
            {
                // drd's result becomes an OcaUint16 through that type's explicit conversion. The
                // setter narrows back with (ushort), so the stored length ranges from 0 to 65535.
                var __v = global::Module1.drd((global::OcaBitstringActuatorConstructionParameters*)Native);
                global::Oca.Occ.DataTypes.OcaUint16 __r = (global::Oca.Occ.DataTypes.OcaUint16)(__v);
                global::System.GC.KeepAlive(this);
                return __r;
            }

            set
            {
                global::Module1.dre((global::OcaBitstringActuatorConstructionParameters*)Native, (ushort)value);
                global::System.GC.KeepAlive(this);
            }
        }

        #endregion

        #region Methods

        public override int GetHashCode()
        {
            // The base hash comes first here, but XOR is order-independent, so the result is
            // unchanged. A base hash of 12 and a MaxLength hash of 10 give 12 ^ 10 = 6.
            var __h = base.GetHashCode() ^ MaxLength.GetHashCode();
            global::System.GC.KeepAlive(this);
            return __h;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaBitstringActuatorConstructionParameters* op_Implicit()
        {
            return (global::OcaBitstringActuatorConstructionParameters*)Native;
        }

        public static unsafe explicit operator global::Oca.Occ.ConstructionParameters.Workers.Actuators.OcaBitstringActuatorConstructionParameters(void* value)
        {
            return new global::Oca.Occ.ConstructionParameters.Workers.Actuators.OcaBitstringActuatorConstructionParameters((global::OcaBitstringActuatorConstructionParameters*)value);
        }

        #endregion
    }
}

namespace vc.cppcli.attributes.ch { [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple=true)] internal class CppInlineNamespaceAttribute : global::System.Attribute { public CppInlineNamespaceAttribute(string _0) {} } }
