using Oca.Occ.DataTypes;

using System;

namespace Oca.Occ.Proxies.Workers.Sensors
{
    /// <summary>
    /// Client implementation of the OCA bitstring sensor worker object.
    /// </summary>
    public class OcaBitstringSensorProxy : OcaBasicSensorProxy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">controller instance to use with the proxy.</param>
        protected OcaBitstringSensorProxy(Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">controller instance to use with the proxy.</param>
        /// <param name="sessionID">Session ID of the device to which this proxy is connected..</param>
        /// <param name="targetONo">Object number that is targeted with this proxy.</param>
        public OcaBitstringSensorProxy(Ocf.Interfaces.IOcaCommandHandlerController controller, DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo) :
            base(controller)
        {
            // Follows the shared sensor proxy construction rule; a failure anywhere disposes the
            // base.
            try
            {
                // Check arguments
                if (null == controller) throw new ArgumentNullException("controller");
                // The invalid sentinels for the session and object number are refused up front.
                if (DataTypes.Framework.OcaSessionID.Invalid == sessionID) throw new ArgumentException("The session ID should not be invalid", "sessionID");
                if (DataTypes.Framework.OcaONo.Invalid == targetONo) throw new ArgumentException("The target object number should not be invalid", "targetONo");

                // Create new native proxy object
                unsafe
                {
                    // Allocates 24 bytes for the native bitstring sensor proxy; the same size must
                    // be used for delete.
                    global::OcaBitstringSensorProxy* pNativeObject = (global::OcaBitstringSensorProxy*)Module1.@new(24ul);

                    try
                    {
                        // The native constructor runs only on a successful allocation.
                        if (null != pNativeObject) pNativeObject = Module1.ConstructBitstringSensorProxy(pNativeObject, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);

                        Native = (global::OcaRootProxy*)pNativeObject;
                    }
                    catch (Exception)
                    {
                        // Releases the raw memory if the native constructor throws.
                        Module1.@delete((void*)pNativeObject, 24ul);
                        throw;
                    }
                }

                // Keeps the controller and this proxy alive until the native pointer is stored.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
            catch (Exception e)
            {
                // Disposes the base so a failed construction leaves no native state behind.
                base.Dispose(true); throw;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sessionID">Session ID of the device to which this proxy is connected..</param>
        /// <param name="targetONo">Object number that is targeted with this proxy.</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaBitstringSensorProxy(DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) { }
    }
}
