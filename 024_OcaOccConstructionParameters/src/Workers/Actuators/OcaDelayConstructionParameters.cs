/*
 * Managed wrapper for delay construction parameters over a 72-byte native block. It derives
 * directly from the actuator parameters, not from the basic actuator ones. The constructors
 * allocate a block, call drh and free the block if drh throws. MinDelayTime and MaxDelayTime pass
 * through native code as floats and are converted to OcaTimeInterval on read. GetHashCode combines
 * both delay limits with the base hash.
 */
#pragma warning disable 1591

namespace Oca.Occ.ConstructionParameters.Workers.Actuators
{
    // OcaDelayConstructionParameters
    [global::System.Serializable]
    public partial class OcaDelayConstructionParameters : global::Oca.Occ.ConstructionParameters.Workers.Actuators.OcaActuatorConstructionParameters
    {
        protected OcaDelayConstructionParameters(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        #region Constructors and Destructors

        /// <summary>
        /// The explicit conversion below reaches this constructor. drh receives a fresh block plus
        /// the caller's pointer, and its result becomes Native.
        /// </summary>
        private protected unsafe OcaDelayConstructionParameters(global::OcaDelayConstructionParameters* native)
        {
			var ptr = (global::OcaDelayConstructionParameters*)global::Module1.@new(72ul);
			try {
            Native = (global::OcaRootConstructionParameters*)(ptr != null ? global::Module1.drh(ptr, native) : ((global::OcaDelayConstructionParameters*)null));
}
catch {
    // Releases the 72-byte block only when drh throws, then rethrows. If @new returned null, drh
    // is skipped and Native stays null.
    global::Module1.delete((void*)ptr, 72ul);
    throw;
}
global::System.GC.KeepAlive(this);
        }

        public unsafe OcaDelayConstructionParameters(global::Oca.Occ.ConstructionParameters.Workers.Actuators.OcaDelayConstructionParameters source)
        {
            if (null == source) {
                throw new global::System.ArgumentNullException("source");
            }
			var ptr = (global::OcaDelayConstructionParameters*)global::Module1.@new(72ul);
			try {
            Native = (global::OcaRootConstructionParameters*)(ptr != null ? global::Module1.drh(ptr, (global::OcaDelayConstructionParameters*)source.Native) : ((global::OcaDelayConstructionParameters*)null));
}
catch {
    global::Module1.delete((void*)ptr, 72ul);
    throw;
}
// Holds source reachable until drh has finished reading through source.Native.
global::System.GC.KeepAlive(source);
global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public unsafe OcaDelayConstructionParameters()
        {
			var ptr = (global::OcaDelayConstructionParameters*)global::Module1.@new(72ul);
			try {
            Native = (global::OcaRootConstructionParameters*)(ptr != null ? global::Module1.drh(ptr) : ((global::OcaDelayConstructionParameters*)null));
} catch {
    global::Module1.delete((void*)ptr, 72ul);
    throw;
}
global::System.GC.KeepAlive(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Property MinDelayTime (OcaTimeInterval)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Worker.OcaTimeInterval MinDelayTime
        {
            get
            {
                // Each read goes to native code and passes through OcaTimeInterval's explicit
                // conversion.
                var __v = global::Module1.drj((global::OcaDelayConstructionParameters*)Native);
                global::Oca.Occ.DataTypes.Worker.OcaTimeInterval __r = (global::Oca.Occ.DataTypes.Worker.OcaTimeInterval)(__v);
                global::System.GC.KeepAlive(this);
                return __r;
            }

            set
            {
                // The value is stored as a float. Nothing here compares MinDelayTime with
                // MaxDelayTime, so a minimum above the maximum is not rejected at this layer.
                global::Module1.drk((global::OcaDelayConstructionParameters*)Native, (float)value);
                global::System.GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Property MaxDelayTime (OcaTimeInterval)
        /// </summary>
        public unsafe global::Oca.Occ.DataTypes.Worker.OcaTimeInterval MaxDelayTime
        {
            get
            {
                var __v = global::Module1.drl((global::OcaDelayConstructionParameters*)Native);
                global::Oca.Occ.DataTypes.Worker.OcaTimeInterval __r = (global::Oca.Occ.DataTypes.Worker.OcaTimeInterval)(__v);
                global::System.GC.KeepAlive(this);
                return __r;
            }

            set
            {
                global::Module1.drm((global::OcaDelayConstructionParameters*)Native, (float)value);
                global::System.GC.KeepAlive(this);
            }
        }

        #endregion

        #region Methods

        public override int GetHashCode()
        {
            // Equal delay limits cancel: if MinDelayTime and MaxDelayTime both hash to 7, then 7 ^
            // 7 = 0 and the result is just the base hash.
            var __h = ((MinDelayTime.GetHashCode()) ^ (MaxDelayTime.GetHashCode())) ^ base.GetHashCode();
            global::System.GC.KeepAlive(this);
            return __h;
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::OcaDelayConstructionParameters* op_Implicit()
        {
            return (global::OcaDelayConstructionParameters*)Native;
        }

        public static unsafe explicit operator global::Oca.Occ.ConstructionParameters.Workers.Actuators.OcaDelayConstructionParameters(void* value)
        {
            // Passes the raw pointer to the pointer constructor, which allocates a new 72-byte
            // block and hands both to drh.
            return new global::Oca.Occ.ConstructionParameters.Workers.Actuators.OcaDelayConstructionParameters((global::OcaDelayConstructionParameters*)value);
        }

        #endregion
    }
}
