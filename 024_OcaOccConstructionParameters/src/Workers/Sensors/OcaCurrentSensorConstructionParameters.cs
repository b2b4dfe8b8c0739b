/*
 * Wraps a natively allocated current-sensor parameter object in a serializable managed class
 * exposing MinReading and MaxReading, each forwarded as a float to native getter and setter calls
 * on Module1. Every non-serialization constructor reserves 72 bytes with Module1.@new, passes them
 * to Module1.efb (alone or with a model pointer), stores the result in Native, and releases the
 * bytes with Module1.delete if efb throws. GetHashCode reads both properties back from native
 * memory and XORs their hashes with the base hash. Each member ends with GC.KeepAlive(this) so the
 * wrapper outlives its native call.
 */
namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// <para>Managed implementation of OcaCurrentSensorConstructionParameters.</para>
    /// </summary>
    [Serializable()]
    public class OcaCurrentSensorConstructionParameters : OcaSensorConstructionParameters
    {
        /// <summary>
        /// Deserialization constructor; it only forwards to the base constructor.
        /// </summary>
        protected OcaCurrentSensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// <para>Constructs an instance of OcaCurrentSensorConstructionParameters using its native implementation as a model.</para>
        /// <para>Can be called only from derived classes.</para>
        /// </summary>
        private protected unsafe OcaCurrentSensorConstructionParameters(global::OcaCurrentSensorConstructionParameters* native)
        {
            // This 72 must match the size given to Module1.delete on the failure path.
            global::OcaCurrentSensorConstructionParameters* memory = ((global::OcaCurrentSensorConstructionParameters*)(Module1.@new(72UL)));
            // Remains false only if efb throws, which is the signal the finally block checks.
            bool constructed = false;
            global::OcaCurrentSensorConstructionParameters* created;
            try
            {
                // A null block from Module1.@new skips efb and leaves created null; constructed is
                // still set, so nothing is freed and Native becomes null.
                created = ((memory != null) ? Module1.efb(memory, native) : null);
                constructed = true;
            }
            finally
            {
                // Reached only when efb threw: the block is returned and the exception continues
                // with Native unassigned.
                if (!constructed)
                {
                    Module1.delete(((void*)(memory)), 72UL);
                }
            }
            // Widened to the root pointer type for storage; accessors below narrow it back to the
            // current-sensor type.
            Native = ((global::OcaRootConstructionParameters*)(created));
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaCurrentSensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaCurrentSensorConstructionParameters(OcaCurrentSensorConstructionParameters source)
        {
            // Rejects a null source before reserving memory.
            if ((null == source))
            {
                throw new ArgumentNullException("source");
            }
            global::OcaCurrentSensorConstructionParameters* memory = ((global::OcaCurrentSensorConstructionParameters*)(Module1.@new(72UL)));
            bool constructed = false;
            global::OcaCurrentSensorConstructionParameters* created;
            try
            {
                created = ((memory != null) ? Module1.efb(memory, ((global::OcaCurrentSensorConstructionParameters*)(source.Native))) : null);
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
            // Keeps source reachable until efb has read its native object.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaCurrentSensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaCurrentSensorConstructionParameters()
        {
            global::OcaCurrentSensorConstructionParameters* memory = ((global::OcaCurrentSensorConstructionParameters*)(Module1.@new(72UL)));
            bool constructed = false;
            global::OcaCurrentSensorConstructionParameters* created;
            try
            {
                created = ((memory != null) ? Module1.efb(memory) : null);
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
        /// Each get calls Module1.efd and each set calls Module1.efe; nothing is cached, and no
        /// ordering between MinReading and MaxReading is checked here.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Worker.OcaCurrent MinReading
        {
            get
            {
                float retval = Module1.efd(((global::OcaCurrentSensorConstructionParameters*)(Native)));
                // The float from native code is turned into OcaCurrent through that type's
                // explicit conversion.
                Oca.Occ.DataTypes.Worker.OcaCurrent __ret = ((Oca.Occ.DataTypes.Worker.OcaCurrent)(retval));
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                Module1.efe(((global::OcaCurrentSensorConstructionParameters*)(Native)), ((float)(value)));
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Read through Module1.eff and written through Module1.efg; the OcaCurrent value crosses
        /// as a float.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Worker.OcaCurrent MaxReading
        {
            get
            {
                float retval = Module1.eff(((global::OcaCurrentSensorConstructionParameters*)(Native)));
                Oca.Occ.DataTypes.Worker.OcaCurrent __ret = ((Oca.Occ.DataTypes.Worker.OcaCurrent)(retval));
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                Module1.efg(((global::OcaCurrentSensorConstructionParameters*)(Native)), ((float)(value)));
                GC.KeepAlive(this);
            }
        }
        public override int GetHashCode()
        {
            int origResult = ((Oca.Occ.DataTypes.Worker.OcaCurrent)(MinReading)).GetHashCode();
            // XOR combines the three hashes, so its order does not matter; for example, hashes 5,
            // 6 and 1 give 5 ^ (6 ^ 1) = 5 ^ 7 = 2, and swapping MinReading with MaxReading gives
            // the same result.
            int __ret = (origResult ^ (((Oca.Occ.DataTypes.Worker.OcaCurrent)(MaxReading)).GetHashCode() ^ base.GetHashCode()));
            GC.KeepAlive(this);
            return __ret;
        }
        public unsafe static explicit operator OcaCurrentSensorConstructionParameters(void* value)
        {
            // Routes through the private protected constructor: a new 72-byte block is reserved
            // and value is passed to efb as its model, while Native takes efb's result.
            return new OcaCurrentSensorConstructionParameters((global::OcaCurrentSensorConstructionParameters*)value);
        }
        
        [SpecialName()]
        internal unsafe global::OcaCurrentSensorConstructionParameters* op_Implicit()
        {
            // Returns Native narrowed to the current-sensor pointer type, with no allocation.
            return ((global::OcaCurrentSensorConstructionParameters*)(Native));
        }
    }
}
