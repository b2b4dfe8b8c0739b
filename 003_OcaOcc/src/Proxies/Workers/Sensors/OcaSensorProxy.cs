using System;

namespace Oca.Occ.Proxies.Workers.Sensors
{
    /// <summary>
    /// Client implementation of the OCA sensor worker object.
    /// </summary>
    public class OcaSensorProxy : OcaWorkerProxy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">controller instance to use with the proxy.</param>
        protected OcaSensorProxy(Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">controller instance to use with the proxy.</param>
        /// <param name="sessionID">Session ID of the device to which this proxy is connected..</param>
        /// <param name="targetONo">Object number that is targeted with this proxy.</param>
        public OcaSensorProxy(Ocf.Interfaces.IOcaCommandHandlerController controller, DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo) :
            base(controller)
        {
            // Any failure from this point on disposes the base before rethrowing, so no half-built
            // proxy keeps native state.
            try
            {
                // Check arguments
                if (null == controller) throw new ArgumentNullException("controller");
                // The invalid session ID and object number are sentinel values, so they are
                // rejected here instead of being sent to the device.
                if (DataTypes.Framework.OcaSessionID.Invalid == sessionID) throw new ArgumentException("The session ID should not be invalid", "sessionID");
                if (DataTypes.Framework.OcaONo.Invalid == targetONo) throw new ArgumentException("The target object number should not be invalid", "targetONo");

                // Create new native proxy object
                unsafe
                {
                    // The 24 bytes must match the native proxy's size; the same figure is given
                    // again to delete below.
                    global::OcaSensorProxy* pNativeObject = (global::OcaSensorProxy*)Module1.@new(24ul);

                    try
                    {
                        // The native constructor only runs if the allocation worked; if it did
                        // not, Native is set to a null pointer.
                        if (null != pNativeObject) pNativeObject = Module1.ConstructSensorProxy(pNativeObject, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);

                        Native = (global::OcaRootProxy*)pNativeObject;
                    }
                    catch (Exception)
                    {
                        // If construction throws, the raw block is freed with the size it was
                        // allocated with, so the memory does not leak.
                        Module1.@delete((void*)pNativeObject, 24ul);
                        throw;
                    }
                }

                // Keeps the controller and this proxy reachable until the native pointer is
                // stored, so neither is finalized in the middle of construction.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
            catch (Exception e)
            {
                // Dispose(true) releases whatever the base already holds, and then the original
                // exception goes on to the caller.
                base.Dispose(true); throw;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sessionID">Session ID of the device to which this proxy is connected..</param>
        /// <param name="targetONo">Object number that is targeted with this proxy.</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaSensorProxy(DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) { }
    }
}
