using System;

using Oca.Ocf.Interfaces;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.Proxies.Workers.Actuators
{
    /// <summary>
    /// A class representing a typed OCA object proxy for OcaFloat64Actuator object instances.
    /// </summary>
    public class OcaFloat64ActuatorProxy : OcaBasicActuatorProxy
    {
        /// <summary>
        /// OCA's low level implementation of object proxy for OcaFloat64Actuator instances.
        /// This constructor is protected because an OcaFloat64ActuatorProxy cannot be directly instantiated.
        /// </summary>
        /// <param name="controller">An OCA command controller instance that will be used to control the proxy.</param>
        protected OcaFloat64ActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFloat64ActuatorProxy"/> class.
        /// </summary>
        /// <param name="controller">An IOcaCommandHandlerController instance that will be used to control the proxy.</param>
        /// <param name="sessionID">The OCA network session ID that identifies the proxy's session.</param>
        /// <param name="targetONo">The target object number of the OCA device on which the object to be proxied is instantiated.</param>
        /// <exception cref="System.ArgumentNullException">controller is null</exception>
        /// <exception cref="System.ArgumentException">Thrown if targetONo or SessionID are invalid</exception>
        public OcaFloat64ActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
        {
            // Stays false until every step has worked, so the finally block disposes a proxy that
            // was only partly built.
            bool success = false;
            try
            {
                // This check comes after base(controller) has already run, so the base constructor
                // must handle null on its own.
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }

                // Both invalid IDs are rejected before any native allocation, so these exceptions
                // have nothing to free.
                if (OcaSessionID.Invalid == sessionID)
                {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }

                if (OcaONo.Invalid == targetONo)
                {
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");
                }

                unsafe
                {
                    // The 24 bytes allocated here must match the size passed to delete at line
                    // 437.
                    global::OcaFloat64ActuatorProxy* memory = (global::OcaFloat64ActuatorProxy*)Module1.@new(24ul);
                    global::OcaFloat64ActuatorProxy* temp = null;
                    bool constructed = false;
                    try
                    {
                        // If the allocation returns null, construction is skipped and Native ends
                        // up null without an exception.
                        if (memory != null)
                        {
                            temp = Module1.ConstructOcaFloat64ActuatorProxy(memory, controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
                        }

                        // Reached only if the native constructor did not throw; if it did, the raw
                        // block is freed below.
                        constructed = true;
                    }
                    finally
                    {
                        if (!constructed)
                        {
                            // This frees raw memory only; after a successful construction,
                            // ownership passes to Native.
                            Module1.delete((void*)memory, 24ul);
                        }
                    }

                    Native = (global::OcaRootProxy*)temp;
                }

                // The controller and this object stay reachable until the native constructor and
                // the assignment to Native have finished.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                success = true;
            }
            finally
            {
                if (!success)
                {
                    // This runs on a partly built object, so Dispose(true) must cope with Native
                    // being null.
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFloat64ActuatorProxy"/> class.
        /// This ctor is obsolete use the ctor which accetps an IOcaCommandHandlerController instance.
        /// </summary>
        /// <param name="sessionID">The OCA network session ID that identifies the proxy's session.</param>
        /// <param name="targetONo">The target object number of the OCA device on which the object to be proxied is instantiated.</param>
        /// <exception cref="System.ArgumentException">Thrown if targetONo or SessionID are invalid</exception>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaFloat64ActuatorProxy(OcaSessionID sessionID, OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        /// <summary>
        /// Set the value of the Setting property in OcaFloat64ActuatorProxy instances.
        /// </summary>
        /// <param name="setting">The new Setting property value.</param>
        /// <returns>An OCA status code indicating the result of the method call.</returns>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetSetting(OcaFloat64 setting)
        {
            // The value goes across as a double, so the full 64-bit precision reaches the device.
            global::OcaStatus occNativeResult = Module1.OcaFloat64ActuatorProxySetSetting((global::OcaFloat64ActuatorProxy*)Native, (double)setting);
            // This keeps the native proxy from being released by finalization while the call is
            // still running.
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)occNativeResult;
        }

        /// <summary>
        /// Ends setting the value of the Setting property in OcaFloat64ActuatorProxy instances.
        /// </summary>
        /// <param name="handle">The handle of the command.</param>
        /// <returns>An OCA status code indicating the result of the method call.</returns>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetSetting(OcaUint32 handle)
        {
            // The handle identifies an earlier asynchronous SetSetting command, and the status
            // returned is for that command.
            global::OcaStatus occNativeResult = Module1.OcaFloat64ActuatorProxyEndSetSetting((global::OcaFloat64ActuatorProxy*)Native, (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)occNativeResult;
        }
    }
}
