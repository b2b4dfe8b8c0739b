/*
 * Wraps a natively allocated float64-sensor parameter object in a serializable managed class whose
 * MinReading and MaxReading pass double values to and from native memory through Module1 calls.
 * Each non-serialization constructor reserves 80 bytes with Module1.@new, passes them to
 * Module1.efn (alone or with a model pointer), stores the result as Native, and releases the bytes
 * with Module1.delete if efn throws. GetHashCode reads both readings and XORs their hashes with
 * the inherited hash. Each member finishes with GC.KeepAlive(this) so the wrapper stays reachable
 * until its native call returns.
 */
namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// <para>Managed implementation of OcaFloat64SensorConstructionParameters.</para>
    /// </summary>
    [Serializable()]
    public class OcaFloat64SensorConstructionParameters : OcaBasicSensorConstructionParameters
    {
        /// <summary>
        /// Deserialization constructor; it only forwards to the base constructor.
        /// </summary>
        protected OcaFloat64SensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// <para>Constructs an instance of OcaFloat64SensorConstructionParameters using its native implementation as a model.</para>
        /// <para>Can be called only from derived classes.</para>
        /// </summary>
        private protected unsafe OcaFloat64SensorConstructionParameters(global::OcaFloat64SensorConstructionParameters* native)
        {
            // This class reserves 80 bytes, and the same 80 must be given to Module1.delete on
            // failure.
            global::OcaFloat64SensorConstructionParameters* memory = ((global::OcaFloat64SensorConstructionParameters*)(Module1.@new(80UL)));
            // Becomes true only after efn returns, which lets the finally block recognise a thrown
            // efn.
            bool constructed = false;
            global::OcaFloat64SensorConstructionParameters* created;
            try
            {
                // A null block from Module1.@new means efn is skipped and created is null;
                // constructed still turns true, so Native is null and nothing is freed.
                created = ((memory != null) ? Module1.efn(memory, native) : null);
                constructed = true;
            }
            finally
            {
                // Exception path only: the 80 bytes are released and the exception continues with
                // Native unassigned.
                if (!constructed)
                {
                    Module1.delete(((void*)(memory)), 80UL);
                }
            }
            // Kept as the root pointer type; accessors below narrow it to the float64-sensor type.
            Native = ((global::OcaRootConstructionParameters*)(created));
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaFloat64SensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaFloat64SensorConstructionParameters(OcaFloat64SensorConstructionParameters source)
        {
            // Rejects a null source before any native memory is reserved.
            if ((null == source))
            {
                throw new ArgumentNullException("source");
            }
            global::OcaFloat64SensorConstructionParameters* memory = ((global::OcaFloat64SensorConstructionParameters*)(Module1.@new(80UL)));
            bool constructed = false;
            global::OcaFloat64SensorConstructionParameters* created;
            try
            {
                created = ((memory != null) ? Module1.efn(memory, ((global::OcaFloat64SensorConstructionParameters*)(source.Native))) : null);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(((void*)(memory)), 80UL);
                }
            }
            Native = ((global::OcaRootConstructionParameters*)(created));
            // Holds source reachable until efn has read from its native object.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaFloat64SensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaFloat64SensorConstructionParameters()
        {
            global::OcaFloat64SensorConstructionParameters* memory = ((global::OcaFloat64SensorConstructionParameters*)(Module1.@new(80UL)));
            bool constructed = false;
            global::OcaFloat64SensorConstructionParameters* created;
            try
            {
                created = ((memory != null) ? Module1.efn(memory) : null);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(((void*)(memory)), 80UL);
                }
            }
            Native = ((global::OcaRootConstructionParameters*)(created));
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// Get calls Module1.efp and set calls Module1.efq each time; nothing is cached, and no
        /// ordering against MaxReading is checked.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.OcaFloat64 MinReading
        {
            get
            {
                double retval = Module1.efp(((global::OcaFloat64SensorConstructionParameters*)(Native)));
                // The native double is converted to OcaFloat64 through that type's explicit
                // conversion.
                Oca.Occ.DataTypes.OcaFloat64 __ret = ((Oca.Occ.DataTypes.OcaFloat64)(retval));
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                Module1.efq(((global::OcaFloat64SensorConstructionParameters*)(Native)), ((double)(value)));
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Read through Module1.efr and written through Module1.efs, crossing as a double both
        /// ways.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.OcaFloat64 MaxReading
        {
            get
            {
                double retval = Module1.efr(((global::OcaFloat64SensorConstructionParameters*)(Native)));
                Oca.Occ.DataTypes.OcaFloat64 __ret = ((Oca.Occ.DataTypes.OcaFloat64)(retval));
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                Module1.efs(((global::OcaFloat64SensorConstructionParameters*)(Native)), ((double)(value)));
                GC.KeepAlive(this);
            }
        }
        public override int GetHashCode()
        {
            int origResult = ((Oca.Occ.DataTypes.OcaFloat64)(MinReading)).GetHashCode();
            // XOR makes the combination order-independent; for example, hashes 12, 10 and 3 give
            // 12 ^ (10 ^ 3) = 12 ^ 9 = 5, and swapping the two readings yields the same value.
            int __ret = (origResult ^ (((Oca.Occ.DataTypes.OcaFloat64)(MaxReading)).GetHashCode() ^ base.GetHashCode()));
            GC.KeepAlive(this);
            return __ret;
        }
        public unsafe static explicit operator OcaFloat64SensorConstructionParameters(void* value)
        {
            // Uses the private protected constructor, so a fresh 80-byte block is reserved and
            // value is passed to efn only as its model.
            return new OcaFloat64SensorConstructionParameters((global::OcaFloat64SensorConstructionParameters*)value);
        }
        
        [SpecialName()]
        internal unsafe global::OcaFloat64SensorConstructionParameters* op_Implicit()
        {
            // Narrows Native to the float64-sensor pointer type without allocating.
            return ((global::OcaFloat64SensorConstructionParameters*)(Native));
        }
    }
}
