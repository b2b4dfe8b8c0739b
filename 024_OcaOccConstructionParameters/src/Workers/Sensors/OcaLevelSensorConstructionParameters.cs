/*
 * Wraps native level-sensor construction parameters, namely the minimum and maximum reference
 * levels. Each property forwards to a NativeMethods getter or setter on the inherited Native
 * pointer. Native blocks come from CreateNative or CopyNative, which free the allocation if native
 * construction throws. The audio level-sensor parameters derive from this class and reuse these
 * properties through their own native block.
 */
using System;
using System.Runtime.CompilerServices;
using Oca.Occ.ConstructionParameters.Workers;

namespace Oca.Occ.ConstructionParameters.Workers.Sensors
{
    /// <summary>
    /// This class declares the configurable default properties
    /// </summary>
    [Serializable]
    public class OcaLevelSensorConstructionParameters : OcaSensorConstructionParameters
    {
        protected OcaLevelSensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        private const ulong NativeSize = 72;

        /// <summary>
        /// Copy-constructs from the raw pointer into a new block instead of storing the pointer.
        /// </summary>
        private protected unsafe OcaLevelSensorConstructionParameters(global::OcaLevelSensorConstructionParameters* native)
        {
            Native = CopyNative(native);
            GC.KeepAlive(this);
        }

        public unsafe OcaLevelSensorConstructionParameters(OcaLevelSensorConstructionParameters source)
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            Native = CopyNative((global::OcaLevelSensorConstructionParameters*)source.Native);
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public unsafe OcaLevelSensorConstructionParameters()
        {
            Native = CreateNative();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// OcaDB values cross to and from native code as float.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Worker.OcaDB MinRefLevel
        {
            get
            {
                var result = (Oca.Occ.DataTypes.Worker.OcaDB)NativeMethods.GetLevelSensorMinRefLevel((global::OcaLevelSensorConstructionParameters*)Native);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                NativeMethods.SetLevelSensorMinRefLevel((global::OcaLevelSensorConstructionParameters*)Native, (float)value);
                GC.KeepAlive(this);
            }
        }

        public unsafe Oca.Occ.DataTypes.Worker.OcaDB MaxRefLevel
        {
            get
            {
                var result = (Oca.Occ.DataTypes.Worker.OcaDB)NativeMethods.GetLevelSensorMaxRefLevel((global::OcaLevelSensorConstructionParameters*)Native);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                NativeMethods.SetLevelSensorMaxRefLevel((global::OcaLevelSensorConstructionParameters*)Native, (float)value);
                GC.KeepAlive(this);
            }
        }

        public override int GetHashCode()
        {
            // Equal terms of the same type cancel under XOR. MinRefLevel -60 and MaxRefLevel -60
            // contribute zero, leaving only the base hash, and swapping -60 and 0 between the two
            // leaves the hash unchanged.
            int hash = MinRefLevel.GetHashCode() ^ MaxRefLevel.GetHashCode() ^ base.GetHashCode();
            GC.KeepAlive(this);
            return hash;
        }

        /// <summary>
        /// `new` hides the sensor-level op_Implicit. The address is the same, only the pointer type
        /// differs.
        /// </summary>
        internal new unsafe global::OcaLevelSensorConstructionParameters* op_Implicit()
        {
            return (global::OcaLevelSensorConstructionParameters*)Native;
        }

        /// <summary>
        /// Public wrapper for a raw pointer. The result owns a block copy-constructed from value.
        /// </summary>
        public static unsafe explicit operator OcaLevelSensorConstructionParameters(void* value)
        {
            return new OcaLevelSensorConstructionParameters((global::OcaLevelSensorConstructionParameters*)value);
        }

        /// <summary>
        /// Allocates NativeSize bytes and copy-constructs from source. A null allocation returns
        /// null, and a throwing constructor frees the bytes before rethrowing.
        /// </summary>
        private static unsafe global::OcaRootConstructionParameters* CopyNative(global::OcaLevelSensorConstructionParameters* source)
        {
            var memory = (global::OcaLevelSensorConstructionParameters*)NativeMethods.New(NativeSize);
            if (memory == null)
            {
                return null;
            }
            try
            {
                return (global::OcaRootConstructionParameters*)NativeMethods.ConstructLevelSensorConstructionParameters(memory, source);
            }
            catch
            {
                NativeMethods.Delete(memory, NativeSize);
                throw;
            }
        }

        /// <summary>
        /// Default-constructs into a fresh NativeSize block, with the same null and exception
        /// handling as CopyNative.
        /// </summary>
        private static unsafe global::OcaRootConstructionParameters* CreateNative()
        {
            var memory = (global::OcaLevelSensorConstructionParameters*)NativeMethods.New(NativeSize);
            if (memory == null)
            {
                return null;
            }
            try
            {
                return (global::OcaRootConstructionParameters*)NativeMethods.ConstructLevelSensorConstructionParameters(memory);
            }
            catch
            {
                NativeMethods.Delete(memory, NativeSize);
                throw;
            }
        }
    }
}
