/*
 * Adds a default meter law to the level-sensor parameters it inherits. Its values live in its own
 * native block, built and copied by the same allocate-then-construct helpers the other wrappers
 * use. The inherited reference-level properties read through the same Native pointer that this
 * class's constructors set.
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
    public class OcaAudioLevelSensorConstructionParameters : OcaLevelSensorConstructionParameters
    {
        protected OcaAudioLevelSensorConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        private const ulong NativeSize = 80;

        /// <summary>
        /// Copy-constructs from the raw pointer into a new block rather than storing the pointer.
        /// </summary>
        private protected unsafe OcaAudioLevelSensorConstructionParameters(global::OcaAudioLevelSensorConstructionParameters* native)
        {
            Native = CopyNative(native);
            GC.KeepAlive(this);
        }

        public unsafe OcaAudioLevelSensorConstructionParameters(OcaAudioLevelSensorConstructionParameters source)
        {
            if (source is null)
            {
                throw new ArgumentNullException(nameof(source));
            }
            Native = CopyNative((global::OcaAudioLevelSensorConstructionParameters*)source.Native);
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// This runs after the base constructor, so the Native seen by this class's own and
        /// inherited properties is the block allocated here.
        /// </summary>
        public unsafe OcaAudioLevelSensorConstructionParameters()
        {
            Native = CreateNative();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The getter casts the native law to the managed enum, and the setter casts it back, both
        /// by numeric value.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Worker.OcaLevelMeterLaw DefaultLaw
        {
            get
            {
                var result = (Oca.Occ.DataTypes.Worker.OcaLevelMeterLaw)NativeMethods.GetAudioLevelSensorDefaultLaw((global::OcaAudioLevelSensorConstructionParameters*)Native);
                GC.KeepAlive(this);
                return result;
            }
            set
            {
                NativeMethods.SetAudioLevelSensorDefaultLaw((global::OcaAudioLevelSensorConstructionParameters*)Native, (global::OcaLevelMeterLaw)value);
                GC.KeepAlive(this);
            }
        }

        public override int GetHashCode()
        {
            // base.GetHashCode is the level-sensor hash, which already covers MinRefLevel and
            // MaxRefLevel. This hash therefore spans all three properties plus whatever the
            // further bases add.
            int hash = DefaultLaw.GetHashCode() ^ base.GetHashCode();
            GC.KeepAlive(this);
            return hash;
        }

        /// <summary>
        /// `new` hides the base op_Implicit rather than overriding it. Which one runs depends on
        /// the static type of the reference, and both return the same Native address typed
        /// differently.
        /// </summary>
        internal new unsafe global::OcaAudioLevelSensorConstructionParameters* op_Implicit()
        {
            return (global::OcaAudioLevelSensorConstructionParameters*)Native;
        }

        /// <summary>
        /// Public wrapper for a raw pointer. The result owns a copy-constructed block.
        /// </summary>
        public static unsafe explicit operator OcaAudioLevelSensorConstructionParameters(void* value)
        {
            return new OcaAudioLevelSensorConstructionParameters((global::OcaAudioLevelSensorConstructionParameters*)value);
        }

        /// <summary>
        /// Allocates NativeSize bytes and copy-constructs into them. A null allocation returns
        /// null, and an exception frees the bytes before rethrowing.
        /// </summary>
        private static unsafe global::OcaRootConstructionParameters* CopyNative(global::OcaAudioLevelSensorConstructionParameters* source)
        {
            var memory = (global::OcaAudioLevelSensorConstructionParameters*)NativeMethods.New(NativeSize);
            if (memory == null)
            {
                return null;
            }
            try
            {
                return (global::OcaRootConstructionParameters*)NativeMethods.ConstructAudioLevelSensorConstructionParameters(memory, source);
            }
            catch
            {
                NativeMethods.Delete(memory, NativeSize);
                throw;
            }
        }

        private static unsafe global::OcaRootConstructionParameters* CreateNative()
        {
            var memory = (global::OcaAudioLevelSensorConstructionParameters*)NativeMethods.New(NativeSize);
            if (memory == null)
            {
                return null;
            }
            try
            {
                return (global::OcaRootConstructionParameters*)NativeMethods.ConstructAudioLevelSensorConstructionParameters(memory);
            }
            catch
            {
                NativeMethods.Delete(memory, NativeSize);
                throw;
            }
        }
    }
}
