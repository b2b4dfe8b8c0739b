using System;

namespace Oca.Occ.Proxies.Workers.Sensors
{
    /// <summary>
    /// Client implementation of the OCA basic sensor worker object.
    /// </summary>
    public class OcaBasicSensorProxy : OcaSensorProxy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">controller instance to use with the proxy.</param>
        protected OcaBasicSensorProxy(Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">controller instance to use with the proxy.</param>
        /// <param name="sessionID">Session ID of the device to which this proxy is connected..</param>
        /// <param name="targetONo">Object number that is targeted with this proxy.</param>
        public OcaBasicSensorProxy(Ocf.Interfaces.IOcaCommandHandlerController controller, DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo) :
            base(controller)
        {
            // Same construction rule as the other sensor proxies: check the arguments, build the
            // native object, and dispose the base on failure.
            try
            {
                // Check arguments
                if (null == controller) throw new ArgumentNullException("controller");
                // Invalid session IDs and object numbers are rejected before anything is
                // allocated.
                if (DataTypes.Framework.OcaSessionID.Invalid == sessionID) throw new ArgumentException("The session ID should not be invalid", "sessionID");
                if (DataTypes.Framework.OcaONo.Invalid == targetONo) throw new ArgumentException("The target object number should not be invalid", "targetONo");

                // Create new native proxy object
                unsafe
                {
                    // The 24 bytes must match the native object's size and the size passed to
                    // delete.
                    global::OcaBasicSensorProxy* pNativeObject = (global::OcaBasicSensorProxy*)Module1.@new(24ul);

                    try
                    {
                        // Construction is skipped when the allocation returned null.
                        if (null != pNativeObject) pNativeObject = Module1.ConstructBasicSensorProxy(pNativeObject, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);

                        Native = (global::OcaRootProxy*)pNativeObject;
                    }
                    catch (Exception)
                    {
                        // Frees the memory only when construction throws.
                        Module1.@delete((void*)pNativeObject, 24ul);
                        throw;
                    }
                }

                // Keeps the managed references alive until Native has been assigned.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
            catch (Exception e)
            {
                // Disposes the base and rethrows the original exception.
                base.Dispose(true); throw;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sessionID">Session ID of the device to which this proxy is connected..</param>
        /// <param name="targetONo">Object number that is targeted with this proxy.</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaBasicSensorProxy(DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) { }
    }
}
