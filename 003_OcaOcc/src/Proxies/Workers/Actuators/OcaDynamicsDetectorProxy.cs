/*
 * A managed proxy issues set commands for the law, attack time, release time and hold time of the
 * dynamics detector named by a session ID and target object number, all through a native proxy
 * object. The public constructor validates its arguments, allocates native memory, constructs the
 * native proxy in it and stores the pointer in the inherited Native property. On an exception, it
 * frees the memory and disposes the base. Each Set and EndSet method calls the matching native
 * function and converts the native status to the managed OcaStatus.
 */
namespace Oca.Occ.Proxies.Workers.Actuators
{
    using global::System;
    using global::Oca.Occ.DataTypes;
    using global::Oca.Occ.DataTypes.Framework;
    using global::Oca.Occ.DataTypes.Worker;
    using global::Oca.Ocf.Interfaces;

    public class OcaDynamicsDetectorProxy : OcaActuatorProxy
    {
        /// <summary>
        /// Passes the controller to the base and allocates nothing, so a subclass using this
        /// constructor has to set Native itself.
        /// </summary>
        protected OcaDynamicsDetectorProxy(IOcaCommandHandlerController controller)
            : base(controller)
        {
        }

        public unsafe OcaDynamicsDetectorProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            // constructed becomes true only at the very end. Any exception from validation,
            // allocation or native construction therefore makes the outer finally dispose the
            // base.
            bool constructed = false;
            try
            {
                // The checks sit inside the try, so a rejected argument still triggers
                // base.Dispose(true) before the exception propagates.
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }
                if (OcaSessionID.Invalid == sessionID)
                {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }
                if (OcaONo.Invalid == targetONo)
                {
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");
                }

                global::OcaDynamicsDetectorProxy* memory = (global::OcaDynamicsDetectorProxy*)NativeModule.Allocate(24ul);
                global::OcaDynamicsDetectorProxy* nativeProxy = null;
                bool initialized = false;
                try
                {
                    // If Allocate returns null, the native constructor is skipped and initialized
                    // still becomes true, so Native ends up null with no exception.
                    if (memory != null)
                    {
                        // op_Implicit yields the controller's native interface pointer. The
                        // session ID and object number are cast to their ushort and uint native
                        // types.
                        nativeProxy = NativeModule.ConstructDynamicsDetectorProxy(memory, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
                    }
                    initialized = true;
                }
                finally
                {
                    // Reached only when the native constructor throws. The same 24-byte size given
                    // to Allocate is then passed back to Deallocate.
                    if (!initialized)
                    {
                        NativeModule.Deallocate(memory, 24ul);
                    }
                }

                // The pointer is stored through its OcaRootProxy base type, and each Set method
                // casts it back to the detector proxy type.
                Native = (global::OcaRootProxy*)nativeProxy;
                // Keeps the controller and this proxy from being collected until native
                // construction and the Native assignment are done.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaDynamicsDetectorProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        public unsafe OcaStatus SetLaw(OcaLevelDetectionLaw law)
        {
            // KeepAlive after the native call keeps this proxy reachable while that call runs.
            // Every method below repeats this pattern.
            global::OcaStatus status = NativeModule.DynamicsDetectorProxySetLaw((global::OcaDynamicsDetectorProxy*)Native, law);
            GC.KeepAlive(this);
            // The native status goes through byte before the managed enum cast, so the numeric
            // code is kept as is.
            return (OcaStatus)(byte)status;
        }

        /// <summary>
        /// handle is cast to uint and forwarded unchanged. Nothing here checks where it came from.
        /// </summary>
        public unsafe OcaStatus EndSetLaw(OcaUint32 handle)
        {
            global::OcaStatus status = NativeModule.DynamicsDetectorProxyEndSetLaw((global::OcaDynamicsDetectorProxy*)Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)status;
        }

        public unsafe OcaStatus SetAttackTime(OcaTimeInterval time)
        {
            // The time interval is converted to float for the native call.
            global::OcaStatus status = NativeModule.DynamicsDetectorProxySetAttackTime((global::OcaDynamicsDetectorProxy*)Native, (float)time);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)status;
        }

        public unsafe OcaStatus EndSetAttackTime(OcaUint32 handle)
        {
            global::OcaStatus status = NativeModule.DynamicsDetectorProxyEndSetAttackTime((global::OcaDynamicsDetectorProxy*)Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)status;
        }

        public unsafe OcaStatus SetReleaseTime(OcaTimeInterval time)
        {
            global::OcaStatus status = NativeModule.DynamicsDetectorProxySetReleaseTime((global::OcaDynamicsDetectorProxy*)Native, (float)time);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)status;
        }

        public unsafe OcaStatus EndSetReleaseTime(OcaUint32 handle)
        {
            global::OcaStatus status = NativeModule.DynamicsDetectorProxyEndSetReleaseTime((global::OcaDynamicsDetectorProxy*)Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)status;
        }

        public unsafe OcaStatus SetHoldTime(OcaTimeInterval time)
        {
            global::OcaStatus status = NativeModule.DynamicsDetectorProxySetHoldTime((global::OcaDynamicsDetectorProxy*)Native, (float)time);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)status;
        }

        public unsafe OcaStatus EndSetHoldTime(OcaUint32 handle)
        {
            global::OcaStatus status = NativeModule.DynamicsDetectorProxyEndSetHoldTime((global::OcaDynamicsDetectorProxy*)Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)status;
        }

        /// <summary>
        /// The mask and all four values go to one native call, with the times converted to float as
        /// in the single setters.
        /// </summary>
        public unsafe OcaStatus SetMultiple(OcaParameterMask mask, OcaLevelDetectionLaw law, OcaTimeInterval attackTime, OcaTimeInterval releaseTime, OcaTimeInterval holdTime)
        {
            global::OcaStatus status = NativeModule.DynamicsDetectorProxySetMultiple((global::OcaDynamicsDetectorProxy*)Native, mask, law, (float)attackTime, (float)releaseTime, (float)holdTime);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)status;
        }

        public unsafe OcaStatus EndSetMultiple(OcaUint32 handle)
        {
            global::OcaStatus status = NativeModule.DynamicsDetectorProxyEndSetMultiple((global::OcaDynamicsDetectorProxy*)Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)(byte)status;
        }
    }
}
