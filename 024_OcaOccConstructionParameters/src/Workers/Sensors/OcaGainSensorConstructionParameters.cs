/*
 * Wraps a natively allocated gain-sensor parameter object in a serializable managed class whose
 * MinReading and MaxReading carry OcaDB values to and from native memory as floats through Module1
 * calls. Each non-serialization constructor reserves 72 bytes with Module1.@new, passes them to
 * Module1.efz (alone or with a model pointer), keeps the result as Native, and returns the bytes
 * with Module1.delete if efz throws. GetHashCode reads both readings back and XORs their hashes
 * with the inherited hash. GC.KeepAlive(this) closes each member so the wrapper outlives its
 * native call.
 */
namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// <para>Managed implementation of OcaGainSensorConstructionParameters.</para>
    /// </summary>
    [Serializable()]
    public class OcaGainSensorConstructionParameters : OcaSensorConstructionParameters
    {
        /// <summary>
        /// Deserialization constructor that only forwards to the base constructor.
        /// </summary>
        protected OcaGainSensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// <para>Constructs an instance of OcaGainSensorConstructionParameters using its native implementation as a model.</para>
        /// <para>Can be called only from derived classes.</para>
        /// </summary>
        private protected unsafe OcaGainSensorConstructionParameters(global::OcaGainSensorConstructionParameters* native)
        {
            // Allocation size shared with the Module1.delete call on the failure path; change both
            // together.
            global::OcaGainSensorConstructionParameters* memory = ((global::OcaGainSensorConstructionParameters*)(Module1.@new(72UL)));
            // False until efz returns, so the finally block frees memory only after a thrown efz.
            bool constructed = false;
            global::OcaGainSensorConstructionParameters* created;
            try
            {
                // When Module1.@new yields null, efz is skipped and created is null; constructed
                // still becomes true, so Native is null and nothing is released.
                created = ((memory != null) ? Module1.efz(memory, native) : null);
                constructed = true;
            }
            finally
            {
                // Exception path only: the 72-byte block is handed back and the exception
                // continues, leaving Native unassigned.
                if (!constructed)
                {
                    Module1.delete(((void*)(memory)), 72UL);
                }
            }
            // Stored as the root pointer type; the accessors narrow it back to the gain-sensor
            // type.
            Native = ((global::OcaRootConstructionParameters*)(created));
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaGainSensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaGainSensorConstructionParameters(OcaGainSensorConstructionParameters source)
        {
            // Rejects a null source before any memory is reserved.
            if ((null == source))
            {
                throw new ArgumentNullException("source");
            }
            global::OcaGainSensorConstructionParameters* memory = ((global::OcaGainSensorConstructionParameters*)(Module1.@new(72UL)));
            bool constructed = false;
            global::OcaGainSensorConstructionParameters* created;
            try
            {
                created = ((memory != null) ? Module1.efz(memory, ((global::OcaGainSensorConstructionParameters*)(source.Native))) : null);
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
            // Keeps source reachable until efz has read its native object.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaGainSensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaGainSensorConstructionParameters()
        {
            global::OcaGainSensorConstructionParameters* memory = ((global::OcaGainSensorConstructionParameters*)(Module1.@new(72UL)));
            bool constructed = false;
            global::OcaGainSensorConstructionParameters* created;
            try
            {
                created = ((memory != null) ? Module1.efz(memory) : null);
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
        /// Get calls Module1.egb and set calls Module1.egc each time; nothing is cached and no
        /// ordering against MaxReading is enforced.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Worker.OcaDB MinReading
        {
            get
            {
                float retval = Module1.egb(((global::OcaGainSensorConstructionParameters*)(Native)));
                // The native float becomes OcaDB through that type's explicit conversion.
                Oca.Occ.DataTypes.Worker.OcaDB __ret = ((Oca.Occ.DataTypes.Worker.OcaDB)(retval));
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                Module1.egc(((global::OcaGainSensorConstructionParameters*)(Native)), ((float)(value)));
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Read through Module1.egd and written through Module1.ege, crossing as a float both ways.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Worker.OcaDB MaxReading
        {
            get
            {
                float retval = Module1.egd(((global::OcaGainSensorConstructionParameters*)(Native)));
                Oca.Occ.DataTypes.Worker.OcaDB __ret = ((Oca.Occ.DataTypes.Worker.OcaDB)(retval));
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                Module1.ege(((global::OcaGainSensorConstructionParameters*)(Native)), ((float)(value)));
                GC.KeepAlive(this);
            }
        }
        public override int GetHashCode()
        {
            int origResult = ((Oca.Occ.DataTypes.Worker.OcaDB)(MinReading)).GetHashCode();
            // XOR makes the result independent of order; for example, hashes 6, 3 and 4 give 6 ^
            // (3 ^ 4) = 6 ^ 7 = 1, and swapping the two readings gives the same value.
            int __ret = (origResult ^ (((Oca.Occ.DataTypes.Worker.OcaDB)(MaxReading)).GetHashCode() ^ base.GetHashCode()));
            GC.KeepAlive(this);
            return __ret;
        }
        public unsafe static explicit operator OcaGainSensorConstructionParameters(void* value)
        {
            // Goes through the private protected constructor, so value serves only as efz's model
            // for a freshly reserved 72-byte block.
            return new OcaGainSensorConstructionParameters((global::OcaGainSensorConstructionParameters*)value);
        }
        
        [SpecialName()]
        internal unsafe global::OcaGainSensorConstructionParameters* op_Implicit()
        {
            // Narrows Native to the gain-sensor pointer type; nothing is allocated.
            return ((global::OcaGainSensorConstructionParameters*)(Native));
        }
    }
}
