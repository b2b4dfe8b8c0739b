using System;

using Oca.Ocf.Interfaces;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.Proxies.Workers.Actuators
{
    /// <summary>
    /// A class representing a typed OCA object proxy for OcaGain object instances.
    /// </summary>
    public class OcaGainProxy : OcaActuatorProxy
    {
        /// <summary>
        /// OCA's low level implementation of object proxy for OcaGain instances.
        /// This constructor is protected because an OcaGainProxy cannot be directly instantiated.
        /// </summary>
        /// <param name="controller">An OCA command controller instance that will be used to control the proxy.</param>
        protected OcaGainProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaGainProxy"/> class.
        /// </summary>
        /// <param name="controller">An IOcaCommandHandlerController instance that will be used to control the proxy.</param>
        /// <param name="sessionID">The OCA network session ID that identifies the proxy's session.</param>
        /// <param name="targetONo">The target object number of the OCA device on which the object to be proxied is instantiated.</param>
        /// <exception cref="System.ArgumentNullException">controller is null</exception>
        /// <exception cref="System.ArgumentException">Thrown if targetONo or SessionID are invalid</exception>
        public OcaGainProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
        {
            // Stays false until every step has worked, so any failure leads to Dispose in the
            // finally block.
            bool success = false;
            try
            {
                // This check runs after base(controller), so the base constructor must handle a
                // null controller itself.
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }

                // Invalid IDs are rejected before any native memory is allocated.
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
                    // The 24 bytes allocated here must match the size freed at line 876.
                    global::OcaGainProxy* memory = (global::OcaGainProxy*)Module1.@new(24ul);
                    global::OcaGainProxy* temp = null;
                    bool constructed = false;
                    try
                    {
                        // If the allocation returns null, construction is skipped and Native is
                        // set to null.
                        if (memory != null)
                        {
                            temp = Module1.ConstructOcaGainProxy(memory, controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
                        }

                        // Reached only when ConstructOcaGainProxy returns normally.
                        constructed = true;
                    }
                    finally
                    {
                        if (!constructed)
                        {
                            // This frees raw memory only if construction threw; after success, the
                            // memory belongs to Native.
                            Module1.delete((void*)memory, 24ul);
                        }
                    }

                    Native = (global::OcaRootProxy*)temp;
                }

                // The controller and this object stay reachable until the native work has
                // finished.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                success = true;
            }
            finally
            {
                if (!success)
                {
                    // This may run with Native still null, and Dispose(true) must handle that.
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaGainProxy"/> class.
        /// This ctor is obsolete use the ctor which accetps an IOcaCommandHandlerController instance.
        /// </summary>
        /// <param name="sessionID">The OCA network session ID that identifies the proxy's session.</param>
        /// <param name="targetONo">The target object number of the OCA device on which the object to be proxied is instantiated.</param>
        /// <exception cref="System.ArgumentException">Thrown if targetONo or SessionID are invalid</exception>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaGainProxy(OcaSessionID sessionID, OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        /// <summary>
        /// Set the value of the Gain property in OcaGainProxy instances.
        /// </summary>
        /// <param name="gain">The new Gain property value.</param>
        /// <returns>An OCA status code indicating the result of the method call.</returns>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetGain(OcaDB gain)
        {
            // The gain in dB is sent as a single-precision float.
            global::OcaStatus occNativeResult = Module1.OcaGainProxySetGain((global::OcaGainProxy*)Native, (float)gain);
            // This keeps the native proxy from being released by finalization during the call.
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)occNativeResult;
        }

        /// <summary>
        /// Ends setting the value of the Gain property in OcaGainProxy instances.
        /// </summary>
        /// <param name="handle">The handle of the command.</param>
        /// <returns>An OCA status code indicating the result of the method call.</returns>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetGain(OcaUint32 handle)
        {
            // The handle must come from an earlier asynchronous SetGain, and the status of that
            // command is returned.
            global::OcaStatus occNativeResult = Module1.OcaGainProxyEndSetGain((global::OcaGainProxy*)Native, (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)occNativeResult;
        }
    }
}
