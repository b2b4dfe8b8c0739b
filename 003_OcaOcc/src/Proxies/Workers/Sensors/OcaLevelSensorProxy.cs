using System;

namespace Oca.Occ.Proxies.Workers.Sensors
{
    /// <summary>
    /// Client implementation of the OCA level sensor worker object.
    /// </summary>
    public class OcaLevelSensorProxy : OcaSensorProxy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">controller instance to use with the proxy.</param>
        protected OcaLevelSensorProxy(Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">controller instance to use with the proxy.</param>
        /// <param name="sessionID">Session ID of the device to which this proxy is connected..</param>
        /// <param name="targetONo">Object number that is targeted with this proxy.</param> 
        public OcaLevelSensorProxy(Ocf.Interfaces.IOcaCommandHandlerController controller, DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo) : 
            base(controller)
        {
            // Same construction rule as the base sensor proxy: validate, allocate, construct, and
            // dispose the base if anything throws.
            try
            {
                // Check arguments
                if (null == controller) throw new ArgumentNullException("controller");
                // Invalid session and object numbers are refused before any native memory is
                // allocated.
                if (DataTypes.Framework.OcaSessionID.Invalid == sessionID) throw new ArgumentException("The session ID should not be invalid", "sessionID");
                if (DataTypes.Framework.OcaONo.Invalid == targetONo) throw new ArgumentException("The target object number should not be invalid", "targetONo");

                // Create new native proxy object
                unsafe
                {
                    // The allocation size of 24 bytes has to match the size passed to delete in
                    // the catch block.
                    global::OcaLevelSensorProxy* pNativeObject = (global::OcaLevelSensorProxy*)
                        Module1.@new(24ul);

                    try
                    {
                        // The cast to ushort and uint relies on the session ID and object number
                        // fitting the native widths.
                        if (null != pNativeObject) pNativeObject = Module1.ConstructLevelSensorProxy(pNativeObject, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);

                        Native = (global::OcaRootProxy*)pNativeObject;
                    }
                    catch (Exception)
                    {
                        // Frees the raw block only when the native constructor threw; on success
                        // the block belongs to Native.
                        Module1.@delete((void*)pNativeObject, 24ul);
                        throw;
                    }
                }

                // Stops the garbage collector from reclaiming the controller or this object while
                // native code still uses them.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
            catch (Exception e)
            {
                // Releases the partly built proxy before rethrowing the error.
                base.Dispose(true); throw;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sessionID">Session ID of the device to which this proxy is connected..</param>
        /// <param name="targetONo">Object number that is targeted with this proxy.</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaLevelSensorProxy(DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) { }
    }
}
