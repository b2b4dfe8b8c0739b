/*
 * Managed proxies for five sensor kinds, each wrapping a native proxy object made through Module1.
 * A public constructor checks the controller, session ID and target object number, gets raw memory
 * from Module1.@new, builds the native proxy with the matching Module1.Construct call, and stores
 * it in Native. On failure it frees that memory, or disposes the base, before the exception
 * continues. The string sensor proxy also sends max-length calls through Module1 on that Native
 * pointer, and the obsolete constructors take their controller from DirectorInstance.Director.
 */
using System;
using Oca.Occ.DataTypes;

using Oca.HostInterface.Interfaces;

using Oca.Ocf.Interfaces;

namespace Oca.Occ.Proxies.Workers.Sensors {
    /// <summary>
    /// Adds only constructors to OcaBasicSensorProxy.
    /// </summary>
    public class OcaInt8SensorProxy : Oca.Occ.Proxies.Workers.Sensors.OcaBasicSensorProxy {
        
        /// <summary>
        /// Runs only the base constructor and assigns no Native; because it is protected, only
        /// derived classes can call it.
        /// </summary>
        protected OcaInt8SensorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : 
                base(controller) {
        }
        
        public unsafe OcaInt8SensorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo) : 
                base(controller) {
            // Stays false until every step in the try block has finished, so the outer finally can
            // tell a failed construction from a good one.
            bool succeeded = false;
            try {
                // These checks run after base(controller) has already executed, so a failure here
                // still goes through the outer finally and its base.Dispose(true).
                if ((null == controller)) {
                    throw new System.ArgumentNullException("controller");
                }
                // Both Invalid comparisons reject bad arguments before any native memory is
                // allocated, so a bad argument costs no allocation.
                if ((Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid == sessionID)) {
                    throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
                }
                if ((Oca.Occ.DataTypes.Framework.OcaONo.Invalid == targetONo)) {
                    throw new System.ArgumentException("The target object number should not be invalid", "targetONo");
                }
                // Raw memory comes from Module1.@new first and the native object is constructed
                // into it separately, which is why the two failure paths below differ.
                global::OcaInt8SensorProxy* memory = ((global::OcaInt8SensorProxy*)(Module1.@new(((ulong)(24u)))));
                bool constructed = false;
                global::OcaInt8SensorProxy* native;
                try {
                    // If @new returned null, native stays null, no construction is attempted and
                    // no exception is raised. Otherwise controller.op_Implicit supplies the native
                    // controller pointer, and sessionID and targetONo are cast to ushort and uint.
                    native = ((memory != null) ? Module1.ConstructInt8SensorProxy(memory, ((global::IOcaCommandHandlerController*)(controller.op_Implicit())), ((ushort)(sessionID)), ((uint)(targetONo))) : null);
                    constructed = true;
                }
                finally {
                    // Reached only if something in the inner try threw. The memory is then
                    // released with the same 24 that was given to @new, so the allocation doesn't
                    // leak while the exception moves on.
                    if (!constructed) {
                        Module1.delete(((void*)(memory)), ((ulong)(24u)));
                    }
                }
                // Native holds the result as the base OcaRootProxy pointer type.
                Native = ((global::OcaRootProxy*)(native));
                // The native call received only a raw pointer from op_Implicit, so these calls
                // keep the managed controller and this proxy reachable until construction is
                // complete.
                System.GC.KeepAlive(controller);
                System.GC.KeepAlive(this);
                succeeded = true;
            }
            finally {
                // Runs on any exception above, including the argument checks, so whatever the base
                // constructor set up is released before the exception reaches the caller.
                if (!succeeded) {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Fetches DirectorInstance.Director.CommandHandlerController and then goes through the
        /// same checks and construction as the main constructor.
        /// </summary>
        [System.ObsoleteAttribute("Use the constructor version that accepts a controller instance.")]
        public OcaInt8SensorProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo) : 
                this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) {
        }
    }
    
    /// <summary>
    /// String sensor proxy; besides the constructors it adds SetMaxLen and EndSetMaxLen, which call
    /// into Module1 through Native.
    /// </summary>
    public class OcaStringSensorProxy : Oca.Occ.Proxies.Workers.Sensors.OcaBasicSensorProxy {
        
        protected OcaStringSensorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : 
                base(controller) {
        }
        
        /// <summary>
        /// Builds its native proxy exactly as OcaInt8SensorProxy does, but with
        /// Module1.ConstructStringSensorProxy.
        /// </summary>
        public unsafe OcaStringSensorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo) : 
                base(controller) {
            bool succeeded = false;
            try {
                if ((null == controller)) {
                    throw new System.ArgumentNullException("controller");
                }
                if ((Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid == sessionID)) {
                    throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
                }
                if ((Oca.Occ.DataTypes.Framework.OcaONo.Invalid == targetONo)) {
                    throw new System.ArgumentException("The target object number should not be invalid", "targetONo");
                }
                global::OcaStringSensorProxy* memory = ((global::OcaStringSensorProxy*)(Module1.@new(((ulong)(24u)))));
                bool constructed = false;
                global::OcaStringSensorProxy* native;
                try {
                    native = ((memory != null) ? Module1.ConstructStringSensorProxy(memory, ((global::IOcaCommandHandlerController*)(controller.op_Implicit())), ((ushort)(sessionID)), ((uint)(targetONo))) : null);
                    constructed = true;
                }
                finally {
                    // Frees the raw memory only when the inner try threw; on success the memory is
                    // left in place and reached through Native.
                    if (!constructed) {
                        Module1.delete(((void*)(memory)), ((ulong)(24u)));
                    }
                }
                Native = ((global::OcaRootProxy*)(native));
                System.GC.KeepAlive(controller);
                System.GC.KeepAlive(this);
                succeeded = true;
            }
            finally {
                if (!succeeded) {
                    // Disposes through the base so a partly built string proxy doesn't stay half
                    // set up when the constructor throws.
                    base.Dispose(true);
                }
            }
        }
        
        [System.ObsoleteAttribute("Use the constructor version that accepts a controller instance.")]
        public OcaStringSensorProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo) : 
                this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) {
        }
        
        /// <summary>
        /// Passes maxLength as a ushort to Module1.StringSensorSetMaxLen on the native string proxy
        /// and returns the result cast to OcaStatus; the proxy is kept reachable until the call has
        /// returned.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetMaxLen(Oca.Occ.DataTypes.OcaUint16 maxLength) {
            Oca.Occ.DataTypes.Framework.OcaStatus retval = ((Oca.Occ.DataTypes.Framework.OcaStatus)(Module1.StringSensorSetMaxLen(((global::OcaStringSensorProxy *)Native), ((ushort)(maxLength)))));
            // Without this, the proxy could become unreachable during the native call, because
            // after Native has been read nothing else refers to this.
            System.GC.KeepAlive(this);
            return retval;
        }
        
        /// <summary>
        /// Follows the SetMaxLen pattern: the handle is cast to uint and handed to
        /// Module1.StringSensorEndSetMaxLen with the native pointer, and the status is returned as
        /// is.
        /// </summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetMaxLen(Oca.Occ.DataTypes.OcaUint32 handle) {
            Oca.Occ.DataTypes.Framework.OcaStatus retval = ((Oca.Occ.DataTypes.Framework.OcaStatus)(Module1.StringSensorEndSetMaxLen(((global::OcaStringSensorProxy *)Native), ((uint)(handle)))));
            System.GC.KeepAlive(this);
            return retval;
        }
    }
    
    /// <summary>
    /// Temperature sensor proxy built on OcaSensorProxy rather than OcaBasicSensorProxy; it adds
    /// only constructors.
    /// </summary>
    public class OcaTemperatureSensorProxy : Oca.Occ.Proxies.Workers.Sensors.OcaSensorProxy {
        
        protected OcaTemperatureSensorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : 
                base(controller) {
        }
        
        /// <summary>
        /// The steps must run in the same order as in the other proxies: validate, allocate,
        /// construct with ConstructTemperatureSensorProxy, store Native, then mark success.
        /// </summary>
        public unsafe OcaTemperatureSensorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo) : 
                base(controller) {
            bool succeeded = false;
            try {
                if ((null == controller)) {
                    throw new System.ArgumentNullException("controller");
                }
                if ((Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid == sessionID)) {
                    throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
                }
                if ((Oca.Occ.DataTypes.Framework.OcaONo.Invalid == targetONo)) {
                    throw new System.ArgumentException("The target object number should not be invalid", "targetONo");
                }
                // With a valid controller, session and target, @new returns memory, the construct
                // call builds the proxy in it, and Native ends up pointing at the result. If the
                // construct call throws, delete runs first and then base.Dispose(true).
                global::OcaTemperatureSensorProxy* memory = ((global::OcaTemperatureSensorProxy*)(Module1.@new(((ulong)(24u)))));
                bool constructed = false;
                global::OcaTemperatureSensorProxy* native;
                try {
                    native = ((memory != null) ? Module1.ConstructTemperatureSensorProxy(memory, ((global::IOcaCommandHandlerController*)(controller.op_Implicit())), ((ushort)(sessionID)), ((uint)(targetONo))) : null);
                    constructed = true;
                }
                finally {
                    if (!constructed) {
                        Module1.delete(((void*)(memory)), ((ulong)(24u)));
                    }
                }
                // Set only after construction has returned, so a failed construct never leaves
                // Native pointing at freed memory.
                Native = ((global::OcaRootProxy*)(native));
                System.GC.KeepAlive(controller);
                System.GC.KeepAlive(this);
                succeeded = true;
            }
            finally {
                if (!succeeded) {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Uses the director's command handler controller and then applies the main constructor's
        /// checks.
        /// </summary>
        [System.ObsoleteAttribute("Use the constructor version that accepts a controller instance.")]
        public OcaTemperatureSensorProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo) : 
                this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) {
        }
    }
    
    /// <summary>
    /// Time-interval sensor proxy, also derived from OcaSensorProxy, with the same three
    /// constructors as the temperature proxy.
    /// </summary>
    public class OcaTimeIntervalSensorProxy : Oca.Occ.Proxies.Workers.Sensors.OcaSensorProxy {
        
        protected OcaTimeIntervalSensorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : 
                base(controller) {
        }
        
        public unsafe OcaTimeIntervalSensorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo) : 
                base(controller) {
            // Flag for the outer finally; it is set to true only as the last statement of the try
            // block.
            bool succeeded = false;
            try {
                if ((null == controller)) {
                    throw new System.ArgumentNullException("controller");
                }
                if ((Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid == sessionID)) {
                    throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
                }
                if ((Oca.Occ.DataTypes.Framework.OcaONo.Invalid == targetONo)) {
                    throw new System.ArgumentException("The target object number should not be invalid", "targetONo");
                }
                global::OcaTimeIntervalSensorProxy* memory = ((global::OcaTimeIntervalSensorProxy*)(Module1.@new(((ulong)(24u)))));
                bool constructed = false;
                global::OcaTimeIntervalSensorProxy* native;
                try {
                    // ConstructTimeIntervalSensorProxy gets the native controller pointer, with
                    // the session and object numbers narrowed to ushort and uint.
                    native = ((memory != null) ? Module1.ConstructTimeIntervalSensorProxy(memory, ((global::IOcaCommandHandlerController*)(controller.op_Implicit())), ((ushort)(sessionID)), ((uint)(targetONo))) : null);
                    constructed = true;
                }
                finally {
                    if (!constructed) {
                        Module1.delete(((void*)(memory)), ((ulong)(24u)));
                    }
                }
                // From here on, members of this proxy reach the native object through Native.
                Native = ((global::OcaRootProxy*)(native));
                System.GC.KeepAlive(controller);
                System.GC.KeepAlive(this);
                succeeded = true;
            }
            finally {
                // An ArgumentException from the checks above also lands here, so
                // base.Dispose(true) runs even though no native memory was allocated.
                if (!succeeded) {
                    base.Dispose(true);
                }
            }
        }
        
        [System.ObsoleteAttribute("Use the constructor version that accepts a controller instance.")]
        public OcaTimeIntervalSensorProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo) : 
                this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) {
        }
    }
    
    /// <summary>
    /// Unsigned 16-bit sensor proxy on OcaBasicSensorProxy, constructed the same way as the other
    /// proxies in this file.
    /// </summary>
    public class OcaUint16SensorProxy : Oca.Occ.Proxies.Workers.Sensors.OcaBasicSensorProxy {
        
        protected OcaUint16SensorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : 
                base(controller) {
        }
        
        public unsafe OcaUint16SensorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo) : 
                base(controller) {
            bool succeeded = false;
            try {
                if ((null == controller)) {
                    throw new System.ArgumentNullException("controller");
                }
                if ((Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid == sessionID)) {
                    throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
                }
                if ((Oca.Occ.DataTypes.Framework.OcaONo.Invalid == targetONo)) {
                    throw new System.ArgumentException("The target object number should not be invalid", "targetONo");
                }
                // Allocated only after all three argument checks have passed.
                global::OcaUint16SensorProxy* memory = ((global::OcaUint16SensorProxy*)(Module1.@new(((ulong)(24u)))));
                bool constructed = false;
                global::OcaUint16SensorProxy* native;
                try {
                    native = ((memory != null) ? Module1.ConstructUint16SensorProxy(memory, ((global::IOcaCommandHandlerController*)(controller.op_Implicit())), ((ushort)(sessionID)), ((uint)(targetONo))) : null);
                    constructed = true;
                }
                finally {
                    if (!constructed) {
                        // Reached when the Uint16 construct step throws; memory is returned with
                        // the same 24 that was passed to @new.
                        Module1.delete(((void*)(memory)), ((ulong)(24u)));
                    }
                }
                Native = ((global::OcaRootProxy*)(native));
                System.GC.KeepAlive(controller);
                System.GC.KeepAlive(this);
                succeeded = true;
            }
            finally {
                if (!succeeded) {
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Takes the controller from DirectorInstance.Director and then runs the same checks as the
        /// main constructor.
        /// </summary>
        [System.ObsoleteAttribute("Use the constructor version that accepts a controller instance.")]
        public OcaUint16SensorProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo) : 
                this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) {
        }
    }
}
