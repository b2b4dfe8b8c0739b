/*
 * Wraps a natively allocated frequency-sensor parameter object in a serializable managed class
 * with MinReading and MaxReading properties that move float values to and from native memory
 * through Module1 calls. Each non-serialization constructor reserves 72 bytes with Module1.@new,
 * passes them to Module1.eft (alone or with a model pointer), stores the result in Native, and
 * frees the bytes with Module1.delete if eft throws. GetHashCode reads both readings from native
 * memory and XORs their hashes with the base hash. GC.KeepAlive(this) ends every member so the
 * wrapper is not collected while its native call is running.
 */
namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// <para>Managed implementation of OcaFrequencySensorConstructionParameters.</para>
    /// </summary>
    [Serializable()]
    public class OcaFrequencySensorConstructionParameters : OcaSensorConstructionParameters
    {
        /// <summary>
        /// Deserialization constructor; it only forwards to the base constructor.
        /// </summary>
        protected OcaFrequencySensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// <para>Constructs an instance of OcaFrequencySensorConstructionParameters using its native implementation as a model.</para>
        /// <para>Can be called only from derived classes.</para>
        /// </summary>
        private protected unsafe OcaFrequencySensorConstructionParameters(global::OcaFrequencySensorConstructionParameters* native)
        {
            // The 72 here and the 72 in the Module1.delete call below must stay equal for the
            // release to pair with this allocation.
            global::OcaFrequencySensorConstructionParameters* memory = ((global::OcaFrequencySensorConstructionParameters*)(Module1.@new(72UL)));
            // Stays false only when eft throws; the finally block reads it to decide whether to
            // free.
            bool constructed = false;
            global::OcaFrequencySensorConstructionParameters* created;
            try
            {
                // If Module1.@new returned null, eft is not called and created is null;
                // constructed is still set, so nothing is freed and Native is null.
                created = ((memory != null) ? Module1.eft(memory, native) : null);
                constructed = true;
            }
            finally
            {
                // Runs after a thrown eft: the block is released and the exception propagates with
                // Native never set.
                if (!constructed)
                {
                    Module1.delete(((void*)(memory)), 72UL);
                }
            }
            // Widened to the root pointer type here; accessors narrow it back to the
            // frequency-sensor type.
            Native = ((global::OcaRootConstructionParameters*)(created));
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaFrequencySensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaFrequencySensorConstructionParameters(OcaFrequencySensorConstructionParameters source)
        {
            // A null source throws before allocation, so no native memory is left behind.
            if ((null == source))
            {
                throw new ArgumentNullException("source");
            }
            global::OcaFrequencySensorConstructionParameters* memory = ((global::OcaFrequencySensorConstructionParameters*)(Module1.@new(72UL)));
            bool constructed = false;
            global::OcaFrequencySensorConstructionParameters* created;
            try
            {
                created = ((memory != null) ? Module1.eft(memory, ((global::OcaFrequencySensorConstructionParameters*)(source.Native))) : null);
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
            // Keeps source alive until eft has finished reading its native object.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaFrequencySensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaFrequencySensorConstructionParameters()
        {
            global::OcaFrequencySensorConstructionParameters* memory = ((global::OcaFrequencySensorConstructionParameters*)(Module1.@new(72UL)));
            bool constructed = false;
            global::OcaFrequencySensorConstructionParameters* created;
            try
            {
                created = ((memory != null) ? Module1.eft(memory) : null);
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
        /// Get calls Module1.efv and set calls Module1.efw on each access; no value is cached and
        /// no check against MaxReading is made.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Worker.OcaFrequency MinReading
        {
            get
            {
                float retval = Module1.efv(((global::OcaFrequencySensorConstructionParameters*)(Native)));
                // Converts the native float to OcaFrequency with that type's explicit conversion.
                Oca.Occ.DataTypes.Worker.OcaFrequency __ret = ((Oca.Occ.DataTypes.Worker.OcaFrequency)(retval));
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                Module1.efw(((global::OcaFrequencySensorConstructionParameters*)(Native)), ((float)(value)));
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Read through Module1.efx and written through Module1.efy, carried as a float in both
        /// directions.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Worker.OcaFrequency MaxReading
        {
            get
            {
                float retval = Module1.efx(((global::OcaFrequencySensorConstructionParameters*)(Native)));
                Oca.Occ.DataTypes.Worker.OcaFrequency __ret = ((Oca.Occ.DataTypes.Worker.OcaFrequency)(retval));
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                Module1.efy(((global::OcaFrequencySensorConstructionParameters*)(Native)), ((float)(value)));
                GC.KeepAlive(this);
            }
        }
        public override int GetHashCode()
        {
            int origResult = ((Oca.Occ.DataTypes.Worker.OcaFrequency)(MinReading)).GetHashCode();
            // XOR of the three hashes, independent of order; for example, hashes 3, 5 and 8 give 3
            // ^ (5 ^ 8) = 3 ^ 13 = 14, and swapping MinReading with MaxReading gives the same
            // result.
            int __ret = (origResult ^ (((Oca.Occ.DataTypes.Worker.OcaFrequency)(MaxReading)).GetHashCode() ^ base.GetHashCode()));
            GC.KeepAlive(this);
            return __ret;
        }
        public unsafe static explicit operator OcaFrequencySensorConstructionParameters(void* value)
        {
            // Routes through the private protected constructor, so value becomes eft's model for a
            // newly reserved 72-byte block and Native takes eft's result.
            return new OcaFrequencySensorConstructionParameters((global::OcaFrequencySensorConstructionParameters*)value);
        }
        
        [SpecialName()]
        internal unsafe global::OcaFrequencySensorConstructionParameters* op_Implicit()
        {
            // Returns Native narrowed to the frequency-sensor pointer type, with no allocation.
            return ((global::OcaFrequencySensorConstructionParameters*)(Native));
        }
    }
}
