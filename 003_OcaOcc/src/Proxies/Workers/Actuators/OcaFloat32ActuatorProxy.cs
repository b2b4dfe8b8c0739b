using System;

using Oca.Ocf.Interfaces;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Occ.Proxies.Workers.Actuators
{
    /// <summary>
    /// A class representing a typed OCA object proxy for OcaFloat32Actuator object instances.
    /// </summary>
    public class OcaFloat32ActuatorProxy : OcaBasicActuatorProxy
    {
        /// <summary>
        /// OCA's low level implementation of object proxy for OcaFloat32Actuator instances.
        /// This constructor is protected because an OcaFloat32ActuatorProxy cannot be directly instantiated.
        /// </summary>
        /// <param name="controller">An OCA command controller instance that will be used to control the proxy.</param>
        protected OcaFloat32ActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFloat32ActuatorProxy"/> class.
        /// </summary>
        /// <param name="controller">An IOcaCommandHandlerController instance that will be used to control the proxy.</param>
        /// <param name="sessionID">The OCA network session ID that identifies the proxy's session.</param>
        /// <param name="targetONo">The target object number of the OCA device on which the object to be proxied is instantiated.</param>
        /// <exception cref="System.ArgumentNullException">controller is null</exception>
        /// <exception cref="System.ArgumentException">Thrown if targetONo or SessionID are invalid</exception>
        public OcaFloat32ActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
        {
            // Stays false until every step has worked, so the outer finally can dispose a partly
            // built proxy when any check or native call throws.
            bool success = false;
            try
            {
                // This check runs only after base(controller) has already received the value, so
                // the base constructor must itself be able to cope with a null controller.
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }

                // Invalid sentinel values are rejected here, before any native memory is
                // allocated, so these failures leave nothing to clean up.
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
                    // The native proxy is 24 bytes, and the same size must be passed to delete at
                    // line 219 so the allocation and the release stay matched.
                    global::OcaFloat32ActuatorProxy* memory = (global::OcaFloat32ActuatorProxy*)Module1.@new(24ul);
                    global::OcaFloat32ActuatorProxy* temp = null;
                    bool constructed = false;
                    try
                    {
                        // If the allocation returns null, construction is skipped and temp stays
                        // null, so Native is set to null rather than an exception being thrown
                        // here.
                        if (memory != null)
                        {
                            temp = Module1.ConstructOcaFloat32ActuatorProxy(memory, controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
                        }

                        // This is reached only when the native constructor returns normally; if it
                        // throws, the flag stays false and the raw memory is released below.
                        constructed = true;
                    }
                    finally
                    {
                        if (!constructed)
                        {
                            // Once construction has succeeded, the memory belongs to Native and
                            // the managed wrapper's dispose path is responsible for freeing it.
                            Module1.delete((void*)memory, 24ul);
                        }
                    }

                    Native = (global::OcaRootProxy*)temp;
                }

                // The controller and this object are kept reachable until the native call has
                // finished, so neither can be collected while native code still uses it.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                success = true;
            }
            finally
            {
                if (!success)
                {
                    // Dispose(true) is called on an object whose constructor did not finish, so
                    // the dispose logic must work when Native is null or was never set.
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFloat32ActuatorProxy"/> class.
        /// This ctor is obsolete use the ctor which accetps an IOcaCommandHandlerController instance.
        /// </summary>
        /// <param name="sessionID">The OCA network session ID that identifies the proxy's session.</param>
        /// <param name="targetONo">The target object number of the OCA device on which the object to be proxied is instantiated.</param>
        /// <exception cref="System.ArgumentException">Thrown if targetONo or SessionID are invalid</exception>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaFloat32ActuatorProxy(OcaSessionID sessionID, OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        /// <summary>
        /// Set the value of the Setting property in OcaFloat32ActuatorProxy instances.
        /// </summary>
        /// <param name="setting">The new Setting property value.</param>
        /// <returns>An OCA status code indicating the result of the method call.</returns>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetSetting(OcaFloat32 setting)
        {
            // The cast to float is the exact value that goes over the network; Native must point
            // to an OcaFloat32ActuatorProxy or the call goes wrong.
            global::OcaStatus occNativeResult = Module1.OcaFloat32ActuatorProxySetSetting((global::OcaFloat32ActuatorProxy*)Native, (float)setting);
            // This keeps the wrapper, and so its native proxy, alive until the native call has
            // returned.
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)occNativeResult;
        }

        /// <summary>
        /// Ends setting the value of the Setting property in OcaFloat32ActuatorProxy instances.
        /// </summary>
        /// <param name="handle">The handle of the command.</param>
        /// <returns>An OCA status code indicating the result of the method call.</returns>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetSetting(OcaUint32 handle)
        {
            // The handle must be one returned by an earlier asynchronous SetSetting, and the
            // status of that command is what gets returned.
            global::OcaStatus occNativeResult = Module1.OcaFloat32ActuatorProxyEndSetSetting((global::OcaFloat32ActuatorProxy*)Native, (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)occNativeResult;
        }
    }
}
