using System;

using Oca.Ocf.Interfaces;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.Proxies.Workers.Actuators
{
    /// <summary>
    /// A class representing a typed OCA object proxy for OcaFrequencyActuator object instances.
    /// </summary>
    public class OcaFrequencyActuatorProxy : OcaActuatorProxy
    {
        /// <summary>
        /// OCA's low level implementation of object proxy for OcaFrequencyActuator instances.
        /// This constructor is protected because an OcaFrequencyActuatorProxy cannot be directly instantiated.
        /// </summary>
        /// <param name="controller">An OCA command controller instance that will be used to control the proxy.</param>
        protected OcaFrequencyActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFrequencyActuatorProxy"/> class.
        /// </summary>
        /// <param name="controller">An IOcaCommandHandlerController instance that will be used to control the proxy.</param>
        /// <param name="sessionID">The OCA network session ID that identifies the proxy's session.</param>
        /// <param name="targetONo">The target object number of the OCA device on which the object to be proxied is instantiated.</param>
        /// <exception cref="System.ArgumentNullException">controller is null</exception>
        /// <exception cref="System.ArgumentException">Thrown if targetONo or SessionID are invalid</exception>
        public OcaFrequencyActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
        {
            // Stays false until every step has worked; the finally block uses it to dispose after
            // any failure.
            bool success = false;
            try
            {
                // base(controller) has already received this value before this check runs, so the
                // base must cope with null.
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }

                // Checks for invalid sentinel values come before any native memory is allocated.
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
                    // The native proxy is 24 bytes, and line 656 must free it with the same size.
                    global::OcaFrequencyActuatorProxy* memory = (global::OcaFrequencyActuatorProxy*)Module1.@new(24ul);
                    global::OcaFrequencyActuatorProxy* temp = null;
                    bool constructed = false;
                    try
                    {
                        // If the allocation returns null, Native is left null rather than an
                        // exception being thrown here.
                        if (memory != null)
                        {
                            temp = Module1.ConstructOcaFrequencyActuatorProxy(memory, controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
                        }

                        // This is set only after the native constructor returns without throwing.
                        constructed = true;
                    }
                    finally
                    {
                        if (!constructed)
                        {
                            // This frees the raw block only when the native constructor threw, so
                            // the memory is never freed twice.
                            Module1.delete((void*)memory, 24ul);
                        }
                    }

                    Native = (global::OcaRootProxy*)temp;
                }

                // This keeps the controller and this object reachable for as long as the native
                // constructor is using them.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                success = true;
            }
            finally
            {
                if (!success)
                {
                    // Dispose(true) can run here with Native still null, and it must handle that
                    // case.
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFrequencyActuatorProxy"/> class.
        /// This ctor is obsolete use the ctor which accetps an IOcaCommandHandlerController instance.
        /// </summary>
        /// <param name="sessionID">The OCA network session ID that identifies the proxy's session.</param>
        /// <param name="targetONo">The target object number of the OCA device on which the object to be proxied is instantiated.</param>
        /// <exception cref="System.ArgumentException">Thrown if targetONo or SessionID are invalid</exception>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaFrequencyActuatorProxy(OcaSessionID sessionID, OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        /// <summary>
        /// Set the value of the Frequency property in OcaFrequencyActuatorProxy instances.
        /// </summary>
        /// <param name="frequency">The new Frequency property value.</param>
        /// <returns>An OCA status code indicating the result of the method call.</returns>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetFrequency(OcaFrequency frequency)
        {
            // OcaFrequency is sent across as a single-precision float.
            global::OcaStatus occNativeResult = Module1.OcaFrequencyActuatorProxySetFrequency((global::OcaFrequencyActuatorProxy*)Native, (float)frequency);
            // This keeps the wrapper and its native proxy alive until the call has returned.
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)occNativeResult;
        }

        /// <summary>
        /// Ends setting the value of the Frequency property in OcaFrequencyActuatorProxy instances.
        /// </summary>
        /// <param name="handle">The handle of the command.</param>
        /// <returns>An OCA status code indicating the result of the method call.</returns>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetFrequency(OcaUint32 handle)
        {
            // This completes an earlier asynchronous SetFrequency command identified by its handle
            // and returns that command's status.
            global::OcaStatus occNativeResult = Module1.OcaFrequencyActuatorProxyEndSetFrequency((global::OcaFrequencyActuatorProxy*)Native, (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)occNativeResult;
        }
    }
}
