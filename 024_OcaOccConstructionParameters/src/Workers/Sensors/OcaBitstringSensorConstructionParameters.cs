/*
 * Wraps a natively allocated bitstring-sensor parameter object in a serializable managed class
 * whose only own property, NrBits, is read and written straight through to native memory with
 * Module1 calls. The three non-serialization constructors share one sequence: reserve 72 bytes
 * with Module1.@new, pass them to Module1.eev (alone or with a model pointer), store the result in
 * Native, and hand the bytes back with Module1.delete if eev throws. Each member that touches
 * Native ends with GC.KeepAlive(this), so the wrapper stays reachable until the native call has
 * returned.
 */
namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// <para>Managed implementation of OcaBitstringSensorConstructionParameters.</para>
    /// </summary>
    [Serializable()]
    public class OcaBitstringSensorConstructionParameters : OcaBasicSensorConstructionParameters
    {
        /// <summary>
        /// Deserialization path for the [Serializable] type; it forwards to the base constructor
        /// and reads nothing itself.
        /// </summary>
        protected OcaBitstringSensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// <para>Constructs an instance of OcaBitstringSensorConstructionParameters using its native implementation as a model.</para>
        /// <para>Can be called only from derived classes.</para>
        /// </summary>
        private protected unsafe OcaBitstringSensorConstructionParameters(global::OcaBitstringSensorConstructionParameters* native)
        {
            // The byte count here must equal the one given to Module1.delete below, so that the
            // release pairs with this allocation.
            global::OcaBitstringSensorConstructionParameters* memory = ((global::OcaBitstringSensorConstructionParameters*)(Module1.@new(72UL)));
            // Set only after eev returns, so it still reads false in the finally block exactly
            // when eev has thrown.
            bool constructed = false;
            global::OcaBitstringSensorConstructionParameters* created;
            try
            {
                // If Module1.@new returned null, eev is skipped and created is null; constructed
                // is still set to true, so nothing is freed and Native ends up null.
                created = ((memory != null) ? Module1.eev(memory, native) : null);
                constructed = true;
            }
            finally
            {
                // Taken only on the exception path: the 72 bytes go back and the exception reaches
                // the caller with Native never assigned.
                if (!constructed)
                {
                    Module1.delete(((void*)(memory)), 72UL);
                }
            }
            // Native holds the root parameter pointer type, so the bitstring pointer is widened
            // here and narrowed again wherever this class reads it.
            Native = ((global::OcaRootConstructionParameters*)(created));
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaBitstringSensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaBitstringSensorConstructionParameters(OcaBitstringSensorConstructionParameters source)
        {
            // A null source is rejected before any native memory is reserved, so this throw leaves
            // nothing to release.
            if ((null == source))
            {
                throw new ArgumentNullException("source");
            }
            global::OcaBitstringSensorConstructionParameters* memory = ((global::OcaBitstringSensorConstructionParameters*)(Module1.@new(72UL)));
            bool constructed = false;
            global::OcaBitstringSensorConstructionParameters* created;
            try
            {
                created = ((memory != null) ? Module1.eev(memory, ((global::OcaBitstringSensorConstructionParameters*)(source.Native))) : null);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(((void*)(memory)), 72UL);
                }
            }
            Native = ((global::OcaRootConstructionParameters*)(created));
            // Keeps source reachable until eev has finished reading its native object.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaBitstringSensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaBitstringSensorConstructionParameters()
        {
            global::OcaBitstringSensorConstructionParameters* memory = ((global::OcaBitstringSensorConstructionParameters*)(Module1.@new(72UL)));
            bool constructed = false;
            global::OcaBitstringSensorConstructionParameters* created;
            try
            {
                created = ((memory != null) ? Module1.eev(memory) : null);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(((void*)(memory)), 72UL);
                }
            }
            Native = ((global::OcaRootConstructionParameters*)(created));
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Both accessors go to the native object on every call; no copy of the value is held on
        /// the managed side.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.OcaUint16 NrBits
        {
            get
            {
                ushort retval = Module1.eex(((global::OcaBitstringSensorConstructionParameters*)(Native)));
                // Converts the ushort from Module1.eex with OcaUint16's explicit conversion.
                Oca.Occ.DataTypes.OcaUint16 __ret = ((Oca.Occ.DataTypes.OcaUint16)(retval));
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                Module1.eey(((global::OcaBitstringSensorConstructionParameters*)(Native)), ((ushort)(value)));
                GC.KeepAlive(this);
            }
        }
        public override int GetHashCode()
        {
            int origResult = ((Oca.Occ.DataTypes.OcaUint16)(NrBits)).GetHashCode();
            // Folds NrBits into the inherited hash by XOR; for example, if NrBits hashes to 8 and
            // the base hash is 3, the result is 8 ^ 3 = 11.
            int __ret = ((base.GetHashCode() ^ origResult));
            GC.KeepAlive(this);
            return __ret;
        }
        public unsafe static explicit operator OcaBitstringSensorConstructionParameters(void* value)
        {
            // Uses the private protected constructor, so a new 72-byte block is reserved and value
            // is passed to eev only as its model; Native takes eev's result.
            return new OcaBitstringSensorConstructionParameters((global::OcaBitstringSensorConstructionParameters*)value);
        }
        
        [SpecialName()]
        internal unsafe global::OcaBitstringSensorConstructionParameters* op_Implicit()
        {
            // Only narrows Native to the bitstring pointer type; nothing is allocated.
            return ((global::OcaBitstringSensorConstructionParameters*)(Native));
        }
    }
}
