/*
 * Wraps a natively allocated float32-sensor parameter object in a serializable managed class with
 * MinReading and MaxReading properties that pass float values to and from native memory through
 * Module1 calls. Every non-serialization constructor reserves 72 bytes with Module1.@new, passes
 * them to Module1.efh (alone or with a model pointer), keeps the result as Native, and frees the
 * bytes with Module1.delete if efh throws. GetHashCode reads both readings from native memory and
 * XORs their hashes with the inherited hash. GC.KeepAlive(this) ends each member so the wrapper
 * cannot be collected during its native call.
 */
namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
    using System;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// <para>Managed implementation of OcaFloat32SensorConstructionParameters.</para>
    /// </summary>
    [Serializable()]
    public class OcaFloat32SensorConstructionParameters : OcaBasicSensorConstructionParameters
    {
        /// <summary>
        /// Deserialization constructor that only forwards to the base constructor.
        /// </summary>
        protected OcaFloat32SensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// <para>Constructs an instance of OcaFloat32SensorConstructionParameters using its native implementation as a model.</para>
        /// <para>Can be called only from derived classes.</para>
        /// </summary>
        private protected unsafe OcaFloat32SensorConstructionParameters(global::OcaFloat32SensorConstructionParameters* native)
        {
            // Allocation size shared with the Module1.delete call below; the two values must
            // change together.
            global::OcaFloat32SensorConstructionParameters* memory = ((global::OcaFloat32SensorConstructionParameters*)(Module1.@new(72UL)));
            // False until efh returns, so the finally block frees memory only when efh has thrown.
            bool constructed = false;
            global::OcaFloat32SensorConstructionParameters* created;
            try
            {
                // If Module1.@new returns null, efh is skipped and created is null; constructed is
                // still set to true, so Native becomes null and nothing is released.
                created = ((memory != null) ? Module1.efh(memory, native) : null);
                constructed = true;
            }
            finally
            {
                // Exception path only: the 72-byte block goes back and the exception propagates,
                // leaving Native unassigned.
                if (!constructed)
                {
                    Module1.delete(((void*)(memory)), 72UL);
                }
            }
            // Stored as the root pointer type; the accessors narrow it back to the float32-sensor
            // type.
            Native = ((global::OcaRootConstructionParameters*)(created));
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaFloat32SensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaFloat32SensorConstructionParameters(OcaFloat32SensorConstructionParameters source)
        {
            // Fails before any allocation, so a null source leaves nothing to clean up.
            if ((null == source))
            {
                throw new ArgumentNullException("source");
            }
            global::OcaFloat32SensorConstructionParameters* memory = ((global::OcaFloat32SensorConstructionParameters*)(Module1.@new(72UL)));
            bool constructed = false;
            global::OcaFloat32SensorConstructionParameters* created;
            try
            {
                created = ((memory != null) ? Module1.efh(memory, ((global::OcaFloat32SensorConstructionParameters*)(source.Native))) : null);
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
            // Keeps source alive until efh is done reading its native object.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        
        /// <summary>
        /// <para>Constructs an instance of OcaFloat32SensorConstructionParameters using its native implementation as a model.</para>
        /// </summary>
        public unsafe OcaFloat32SensorConstructionParameters()
        {
            global::OcaFloat32SensorConstructionParameters* memory = ((global::OcaFloat32SensorConstructionParameters*)(Module1.@new(72UL)));
            bool constructed = false;
            global::OcaFloat32SensorConstructionParameters* created;
            try
            {
                created = ((memory != null) ? Module1.efh(memory) : null);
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
        /// Get calls Module1.efj and set calls Module1.efk on every access; no range check against
        /// MaxReading is made here.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.OcaFloat32 MinReading
        {
            get
            {
                float retval = Module1.efj(((global::OcaFloat32SensorConstructionParameters*)(Native)));
                // Converts the native float into OcaFloat32 with that type's explicit conversion.
                Oca.Occ.DataTypes.OcaFloat32 __ret = ((Oca.Occ.DataTypes.OcaFloat32)(retval));
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                Module1.efk(((global::OcaFloat32SensorConstructionParameters*)(Native)), ((float)(value)));
                GC.KeepAlive(this);
            }
        }
        /// <summary>
        /// Read through Module1.efl and written through Module1.efm, carried as a float in both
        /// directions.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.OcaFloat32 MaxReading
        {
            get
            {
                float retval = Module1.efl(((global::OcaFloat32SensorConstructionParameters*)(Native)));
                Oca.Occ.DataTypes.OcaFloat32 __ret = ((Oca.Occ.DataTypes.OcaFloat32)(retval));
                GC.KeepAlive(this);
                return __ret;
            }
            set
            {
                Module1.efm(((global::OcaFloat32SensorConstructionParameters*)(Native)), ((float)(value)));
                GC.KeepAlive(this);
            }
        }
        public override int GetHashCode()
        {
            int origResult = ((Oca.Occ.DataTypes.OcaFloat32)(MinReading)).GetHashCode();
            // Because XOR is order-independent, swapping MinReading and MaxReading leaves the hash
            // unchanged; for example, hashes 9, 4 and 2 give 9 ^ (4 ^ 2) = 9 ^ 6 = 15.
            int __ret = (origResult ^ (((Oca.Occ.DataTypes.OcaFloat32)(MaxReading)).GetHashCode() ^ base.GetHashCode()));
            GC.KeepAlive(this);
            return __ret;
        }
        public unsafe static explicit operator OcaFloat32SensorConstructionParameters(void* value)
        {
            // Goes through the private protected constructor, so value serves only as efh's model
            // for a newly reserved 72-byte block.
            return new OcaFloat32SensorConstructionParameters((global::OcaFloat32SensorConstructionParameters*)value);
        }
        
        [SpecialName()]
        internal unsafe global::OcaFloat32SensorConstructionParameters* op_Implicit()
        {
            // Narrows Native to the float32-sensor pointer type; no allocation takes place.
            return ((global::OcaFloat32SensorConstructionParameters*)(Native));
        }
    }
}
