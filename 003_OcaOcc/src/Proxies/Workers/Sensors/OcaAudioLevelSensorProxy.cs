using Oca.Occ.DataTypes;

using System;

namespace Oca.Occ.Proxies.Workers.Sensors
{
    /// <summary>
    /// Client implementation of the OCA audio level sensor worker object.
    /// </summary>
    public class OcaAudioLevelSensorProxy : OcaLevelSensorProxy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">controller instance to use with the proxy.</param>
        protected OcaAudioLevelSensorProxy(Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">controller instance to use with the proxy.</param>
        /// <param name="sessionID">Session ID of the device to which this proxy is connected..</param>
        /// <param name="targetONo">Object number that is targeted with this proxy.</param>
        public OcaAudioLevelSensorProxy(Ocf.Interfaces.IOcaCommandHandlerController controller, DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo) :
            base(controller)
        {
            // Validation and native construction follow the same pattern as the other sensor
            // proxies; any exception disposes the base.
            try
            {
                // Check arguments
                if (null == controller) throw new ArgumentNullException("controller");
                // Sentinel invalid values are rejected early, so the native proxy never targets
                // them.
                if (DataTypes.Framework.OcaSessionID.Invalid == sessionID) throw new ArgumentException("The session ID should not be invalid", "sessionID");
                if (DataTypes.Framework.OcaONo.Invalid == targetONo) throw new ArgumentException("The target object number should not be invalid", "targetONo");

                // Create new native proxy object
                unsafe
                {
                    // Allocates 24 bytes for the native audio level sensor proxy; the catch block
                    // frees the same size.
                    global::OcaAudioLevelSensorProxy* pNativeObject = (global::OcaAudioLevelSensorProxy*)Module1.@new(24ul);

                    try
                    {
                        // A null allocation skips construction and leaves Native null instead of
                        // throwing.
                        if (null != pNativeObject) pNativeObject = Module1.ConstructAudioLevelSensorProxy(pNativeObject, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);

                        Native = (global::OcaRootProxy*)pNativeObject;
                    }
                    catch (Exception)
                    {
                        // Cleans up the raw allocation if the native constructor fails, then
                        // rethrows.
                        Module1.@delete((void*)pNativeObject, 24ul);
                        throw;
                    }
                }

                // Keeps the managed objects alive until the native pointer has been stored.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
            catch (Exception e)
            {
                // Disposes the base on any failure so no native resources are left behind.
                base.Dispose(true); throw;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sessionID">Session ID of the device to which this proxy is connected..</param>
        /// <param name="targetONo">Object number that is targeted with this proxy.</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaAudioLevelSensorProxy(DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) { }

        /// <summary>
        /// Set a new level meter law.
        /// </summary>
        /// <param name="law">The level meter law to set.</param>
        /// <returns>The status code of the set method call.</returns>
        public DataTypes.Framework.OcaStatus SetLaw(DataTypes.Worker.OcaLevelMeterLaw law)
        {
            unsafe
            {
                // Native is cast to the audio level sensor type; this is only valid because the
                // constructor stored an object of that type.
                var status = Module1.AudioLevelSensorSetLaw((global::OcaAudioLevelSensorProxy*)Native, law);
                // Keeps this proxy alive until the native call returns, so the finalizer cannot
                // free Native during the call.
                GC.KeepAlive(this);

                // The native status code is cast straight to OcaStatus, with no translation.
                return (DataTypes.Framework.OcaStatus)status;
            }
        }

        /// <summary>
        /// End a method invocation to set the law.
        /// </summary>
        /// <param name="handle">The handle of the method invocation to end.</param>
        /// <returns>The status of the end method call.</returns>
        public DataTypes.Framework.OcaStatus EndSetLaw(DataTypes.OcaUint32 handle)
        {
            unsafe
            {
                // The handle must come from a matching asynchronous set-law call; this call only
                // passes it on.
                var status = Module1.AudioLevelSensorEndSetLaw((global::OcaAudioLevelSensorProxy*)Native, (uint)handle);
                // Stops the proxy being collected while the native end call is still running.
                GC.KeepAlive(this);

                return (DataTypes.Framework.OcaStatus)status;
            }
        }
    }
}
