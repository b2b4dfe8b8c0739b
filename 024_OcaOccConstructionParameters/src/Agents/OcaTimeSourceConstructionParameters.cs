/*
 * Wraps a native time-source construction-parameters object behind a managed class. The inherited
 * Native pointer, typed as OcaRootConstructionParameters*, is cast back to the time-source type on
 * every access. Each constructor takes a block from Module1.@new(152ul), passes it to dpv
 * (together with a source pointer when copying) and stores dpv's result as Native. If dpv throws,
 * the block goes back to Module1.delete with the same 152-byte size and the exception is rethrown.
 * Each property reads or writes one field through a pair of Module1 calls, and GetHashCode folds
 * all six properties together with the base hash.
 */
#pragma warning disable 1591

namespace Oca.Occ.ConstructionParameters.Agents
{
    // OcaTimeSourceConstructionParameters
    [global::System.Serializable]
    public partial class OcaTimeSourceConstructionParameters : global::Oca.Occ.ConstructionParameters.Agents.OcaAgentConstructionParameters
    {
        /// <summary>
        /// This is the serialization constructor. It forwards info and context to the base and,
        /// unlike the other three constructors, allocates no native block itself.
        /// </summary>
        protected OcaTimeSourceConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #region Constructors and Destructors

        /// <summary>
        /// Wraps an existing native pointer: a fresh 152-byte block and the given pointer go to dpv
        /// together. Native takes dpv's result, not the pointer passed in. The explicit conversion
        /// from void* below reaches this constructor.
        /// </summary>
        private protected unsafe OcaTimeSourceConstructionParameters(global::OcaTimeSourceConstructionParameters* native)
        {
			// If @new returns null, the conditional skips dpv and Native is set to null without
			// any exception. Every later property call then works on a null Native.
			var ptr = (global::OcaTimeSourceConstructionParameters*)global::Module1.@new(152ul);
			try {
            Native = (global::OcaRootConstructionParameters*)(ptr != null ? global::Module1.dpv(ptr, native) : ((global::OcaTimeSourceConstructionParameters*)null));
}
catch {
    // Only the catch frees the block, and it passes the same size, 152, that was used for the
    // allocation. On success nothing is freed here.
    global::Module1.delete((void*)ptr, 152ul);
    throw;
}
// Keeps this reachable until construction ends, so the collector cannot treat the object as dead
// while Native is being set up.
global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// A null source is rejected before anything is allocated, so no block can leak on that
        /// path.
        /// </summary>
        public unsafe OcaTimeSourceConstructionParameters(global::Oca.Occ.ConstructionParameters.Agents.OcaTimeSourceConstructionParameters source)
        {
            if (null == source) {
                throw new global::System.ArgumentNullException("source");
            }
			var ptr = (global::OcaTimeSourceConstructionParameters*)global::Module1.@new(152ul);
			try {
            // The source's Native is cast to the time-source type without any check and handed to
            // dpv with the new block. The source must therefore wrap a real time-source object.
            Native = (global::OcaRootConstructionParameters*)(ptr != null ? global::Module1.dpv(ptr, (global::OcaTimeSourceConstructionParameters*)source.Native) : ((global::OcaTimeSourceConstructionParameters*)null));
}
catch {
    global::Module1.delete((void*)ptr, 152ul);
    throw;
}
// Holds source reachable until dpv has finished reading through its Native pointer.
global::System.GC.KeepAlive(source);
global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public unsafe OcaTimeSourceConstructionParameters()
        {
			var ptr = (global::OcaTimeSourceConstructionParameters*)global::Module1.@new(152ul);
			try {
            // The default constructor calls the one-argument form of dpv with the new block alone,
            // with no source pointer.
            Native = (global::OcaRootConstructionParameters*)(ptr != null ? global::Module1.dpv(ptr) : ((global::OcaTimeSourceConstructionParameters*)null));
} catch {
    global::Module1.delete((void*)ptr, 152ul);
    throw;
}
global::System.GC.KeepAlive(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Property Availability (OcaTimeSourceAvailability)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Clocking.OcaTimeSourceAvailability Availability
        {
            get
            {
                // Every get calls into native code through Native and caches nothing, so two reads
                // can differ if the native object changes between them.
                var __v = global::Module1.dpx((global::OcaTimeSourceConstructionParameters*)Native);
                global::System.GC.KeepAlive(this);
                return __v;
            }

            set
            {
                global::Module1.dpy((global::OcaTimeSourceConstructionParameters*)Native, (OcaTimeSourceAvailability)value);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Property Protocol (OcaTimeProtocol)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Clocking.OcaTimeProtocol Protocol
        {
            get
            {
                var __v = global::Module1.dpz((global::OcaTimeSourceConstructionParameters*)Native);
                global::System.GC.KeepAlive(this);
                return __v;
            }

            set
            {
                global::Module1.dqa((global::OcaTimeSourceConstructionParameters*)Native, (OcaTimeProtocol)value);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Property Parameters (OcaSDPString)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Network.MediaCoding.OcaSDPString Parameters
        {
            get
            {
                // The pointer returned by dqb becomes an OcaSDPString through that type's explicit
                // conversion from void*, and that conversion runs again on every read.
                var result = (global::Oca.Occ.DataTypes.Network.MediaCoding.OcaSDPString)(void*)global::Module1.dqb((global::OcaTimeSourceConstructionParameters*)Native);
                global::System.GC.KeepAlive(this);
                return result;
            }

            set
            {
                // The native string pointer from value is passed in,
                // and value is kept alive until the call returns.
                global::Module1.dqc((global::OcaTimeSourceConstructionParameters*)Native, (OcaSDPString*)value.op_Implicit());
                global::System.GC.KeepAlive(value);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Property ReferenceType (OcaTimeReferenceType)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Clocking.OcaTimeReferenceType ReferenceType
        {
            get
            {
                var __v = global::Module1.dqd((global::OcaTimeSourceConstructionParameters*)Native);
                global::System.GC.KeepAlive(this);
                return __v;
            }

            set
            {
                global::Module1.dqe((global::OcaTimeSourceConstructionParameters*)Native, (OcaTimeReferenceType)value);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Property ReferenceID (OcaString)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.OcaString ReferenceID
        {
            get
            {
                var result = (global::Oca.Occ.DataTypes.OcaString)(void*)global::Module1.dqf((global::OcaTimeSourceConstructionParameters*)Native);
                global::System.GC.KeepAlive(this);
                return result;
            }

            set
            {
                // Value must stay alive through the
                // native call.
                global::Module1.dqg((global::OcaTimeSourceConstructionParameters*)Native, (OcaString*)value.op_Implicit());
                global::System.GC.KeepAlive(value);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Property SyncStatus (OcaTimeSourceSyncStatus)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Clocking.OcaTimeSourceSyncStatus SyncStatus
        {
            get
            {
                var __v = global::Module1.dqh((global::OcaTimeSourceConstructionParameters*)Native);
                global::System.GC.KeepAlive(this);
                return __v;
            }

            set
            {
                global::Module1.dqi((global::OcaTimeSourceConstructionParameters*)Native, (OcaTimeSourceSyncStatus)value);
                global::System.GC.KeepAlive(this);
            }
        }

        #endregion

        #region Methods

        public override int GetHashCode()
        {
            // XORs the six property hashes with the base hash, and each property read is a
            // separate native call. XOR ignores order and equal terms cancel: if two terms are
            // both 5, they give 5 ^ 5 = 0 and the result is the XOR of the rest.
            var __h = (((((SyncStatus.GetHashCode() ^ ReferenceType.GetHashCode()) ^ Protocol.GetHashCode()) ^ Availability.GetHashCode()) ^ Parameters.GetHashCode()) ^ ReferenceID.GetHashCode()) ^ base.GetHashCode();
            global::System.GC.KeepAlive(this);
            return __h;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaTimeSourceConstructionParameters* op_Implicit()
        {
            // Returns the stored pointer retyped without a null check, so it yields null when a
            // constructor's allocation returned null.
            return (global::OcaTimeSourceConstructionParameters*)Native;
        }

        public static unsafe explicit operator global::Oca.Occ.ConstructionParameters.Agents.OcaTimeSourceConstructionParameters(void* value)
        {
            // Builds a new wrapper through the private protected constructor, so the result's
            // Native is dpv's output for a fresh block, not value itself.
            return new global::Oca.Occ.ConstructionParameters.Agents.OcaTimeSourceConstructionParameters((global::OcaTimeSourceConstructionParameters*)value);
        }

        #endregion
    }
}

namespace vc.cppcli.attributes.bu { [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple=true)] internal class CppInlineNamespaceAttribute : global::System.Attribute { public CppInlineNamespaceAttribute(string _0) {} } }
