/*
 * Wraps a natively allocated boolean-sensor parameter object in a serializable managed class that
 * adds no properties of its own. The three non-serialization constructors each reserve 64 bytes
 * with Module1.@new, pass them to Module1.eez (alone or with a model pointer), keep the result as
 * Native, and return the bytes with Module1.delete if eez throws. GC.KeepAlive(this) closes each
 * constructor so the wrapper cannot be collected before Native is set.
 */
namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// <para>Managed implementation of OcaBooleanSensorConstructionParameters.</para>
    /// </summary>
    [Serializable()]
    public class OcaBooleanSensorConstructionParameters : OcaBasicSensorConstructionParameters
    {
        /// <summary>
        /// Deserialization constructor; it only forwards to the base constructor.
        /// </summary>
        protected OcaBooleanSensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// <para>Constructs an instance of OcaBooleanSensorConstructionParameters using its native implementation as a model.</para>
        /// <para>Can be called only from derived classes.</para>
        /// </summary>
        private protected unsafe OcaBooleanSensorConstructionParameters(global::OcaBooleanSensorConstructionParameters* native)
        {
            // The 64 bytes reserved here are the same count handed to Module1.delete on failure;
            // the two numbers must stay equal.
            global::OcaBooleanSensorConstructionParameters* memory = ((global::OcaBooleanSensorConstructionParameters*)(Module1.@new(64UL)));
            // Flips to true only after eez returns, so the finally block can tell a thrown eez
            // from a normal return.
            bool constructed = false;
            global::OcaBooleanSensorConstructionParameters* created;
            try
            {
                // When Module1.@new yields null, eez is not called and created is null;
                // constructed still becomes true, nothing is freed, and Native is null.
                created = ((memory != null) ? Module1.eez(memory, native) : null);
                constructed = true;
            }
            finally
            {
                // On this path eez threw: the block is released and the exception propagates,
                // leaving Native unassigned.
                if (!constructed)
                {
                    Module1.delete(((void*)(memory)), 64UL);
                }
            }
            Native = ((global::OcaRootConstructionParameters*)(created));
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaBooleanSensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaBooleanSensorConstructionParameters(OcaBooleanSensorConstructionParameters source)
        {
            // Throws before allocating, so a null source costs no native memory.
            if ((null == source))
            {
                throw new ArgumentNullException("source");
            }
            global::OcaBooleanSensorConstructionParameters* memory = ((global::OcaBooleanSensorConstructionParameters*)(Module1.@new(64UL)));
            bool constructed = false;
            global::OcaBooleanSensorConstructionParameters* created;
            try
            {
                // source.Native is narrowed to the boolean pointer type and passed to eez as the
                // model next to the new block.
                created = ((memory != null) ? Module1.eez(memory, ((global::OcaBooleanSensorConstructionParameters*)(source.Native))) : null);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(((void*)(memory)), 64UL);
                }
            }
            Native = ((global::OcaRootConstructionParameters*)(created));
            // Holds source alive until eez has read from its native object.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaBooleanSensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaBooleanSensorConstructionParameters()
        {
            global::OcaBooleanSensorConstructionParameters* memory = ((global::OcaBooleanSensorConstructionParameters*)(Module1.@new(64UL)));
            bool constructed = false;
            global::OcaBooleanSensorConstructionParameters* created;
            try
            {
                // The single-argument eez call receives only the new block, with no model object.
                created = ((memory != null) ? Module1.eez(memory) : null);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(((void*)(memory)), 64UL);
                }
            }
            Native = ((global::OcaRootConstructionParameters*)(created));
            GC.KeepAlive(this);
        }
        
        public override int GetHashCode()
        {
            // With no own properties to add, the hash is the inherited one unchanged.
            return base.GetHashCode();
        }
        public unsafe static explicit operator OcaBooleanSensorConstructionParameters(void* value)
        {
            // Goes through the private protected constructor, so value is handed to eez as a model
            // for a freshly reserved 64-byte block rather than becoming Native itself.
            return new OcaBooleanSensorConstructionParameters((global::OcaBooleanSensorConstructionParameters*)value);
        }
        
        [SpecialName()]
        internal unsafe global::OcaBooleanSensorConstructionParameters* op_Implicit()
        {
            // Narrows Native to the boolean pointer type without allocating.
            return ((global::OcaBooleanSensorConstructionParameters*)(Native));
        }
    }
}
