using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Management;

namespace Oca.Occ.Proxies.Agents
{
    /// <summary>
    /// Represents a proxy for a OCA class OcaPowerSupplyProxy.
    /// </summary>
    public unsafe partial class OcaPowerSupplyProxy : OcaAgentProxy
    {
        /// <summary>
        /// Instantiates a new proxy for an OCA device that verified to inherit from OcaPowerSupplyProxy.
        /// </summary>
        /// <param name="controller">
        /// Command handler controller to use for sending commands. Usually, the command handler controller
        /// obtained using <see cref="Oca.Ocf.Interfaces.DirectorInstance.Director"/>.
        /// </param>
        /// <param name="sessionID">The session ID to use to contact the device.</param>
        /// <param name="targetONo">The object number of the device to contact for proxying the OcaPowerSupply.</param>
        /// <remarks>This constructor can be used when the type of the object on the device is the one expected (i.e., and you don't want type verification performed.</remarks>
        public OcaPowerSupplyProxy
            (
                Oca.Ocf.Interfaces.IOcaCommandHandlerController controller
                , Oca.Occ.DataTypes.Framework.OcaSessionID sessionID
                , Oca.Occ.DataTypes.Framework.OcaONo targetONo
            ) :
            base(controller)
        {
            // Stays false until the native proxy is created, so the finally block can tell a
            // completed construction from one that threw part way.
            bool initialized = false;

            try
            {
                // The checks run before any native call, so a bad argument never reaches the
                // native library; the finally block still releases what the base constructor set
                // up.
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }
                // An invalid session ID or object number could never address a device, so
                // construction fails early rather than producing a proxy whose every call would
                // fail.
                if (OcaSessionID.Invalid == sessionID)
                {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }
                if (OcaONo.Invalid == targetONo)
                {
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");
                }

                // The native proxy is created from the controller's native handle; the casts
                // narrow the session ID to 16 bits and the object number to 32 bits to match the
                // native signature.
                Native = (global::OcaRootProxy*)native_new_OcaPowerSupplyProxy(controller.op_Implicit(),  (UInt16)sessionID, (UInt32)targetONo);
                // Keeps the controller reachable until the native call has returned, since only
                // its raw handle was passed and the collector cannot see that use.
                System.GC.KeepAlive(controller);
                System.GC.KeepAlive(this);

                initialized = true;
            }
            finally
            {
                // Any exception above leaves initialized false, and disposing here releases the
                // partly built base object instead of leaving it to the finalizer.
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Instantiates a new proxy for an OCA device that verified to inherit from OcaPowerSupplyProxy.
        /// </summary>
        /// <param name="sessionID">The session ID to use to contact the device.</param>
        /// <param name="targetONo">The object number of the device to contact for proxying the OcaPowerSupply.</param>
        /// <remarks>This constructor can be used when the type of the object on the device is the one expected (i.e., and you don't want type verification performed.
        /// This constructor uses an instance of "DirectorInstance.Director.CommandHandlerController" as the controller</remarks>
        [ObsoleteAttribute("Use the constructor version that accepts a controller instance.")]
        public OcaPowerSupplyProxy
            (
                Oca.Occ.DataTypes.Framework.OcaSessionID sessionID,
                Oca.Occ.DataTypes.Framework.OcaONo targetONo
            ) :
            this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        /// <summary>
        /// Instantiates a new proxy for an OcaRoot object of unknown type.
        /// </summary>
        /// <param name="controller">Command handler controller to use for sending commands.</param>
        /// <remarks>The initial object number is invalid. Should only be instantiated by a derivation proxy.</remarks>
        protected OcaPowerSupplyProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
        {
        }


        /// <summary>
        /// Starts change the PowerSupply state
        /// </summary>
        /// <param name="state">The PowerSupply state to be assigned</param>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK               Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR  The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_INTERNAL_ERROR   Some unknown error
        /// </returns>
       public Oca.Occ.DataTypes.Framework.OcaStatus SetState
            (
                Oca.Occ.DataTypes.Management.OcaPowerSupplyState state
            )
        {
            // Only starts the state change; the matching EndSetState with a handle finishes it,
            // and the status returned here only reflects whether the request was accepted.
            OcaStatus Result = native_OcaPowerSupplyProxy_SetState(
                Native
                , state
            );
            // Native is a raw pointer owned by this object; keeping this alive until after the
            // call stops finalization from freeing the native proxy while it is still in use.
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
        /// <summary>
        /// Finishes change the PowerSupply state - Read the OcaPowerSupplyProxy.SetState just above.
        /// </summary>
        /// <returns>
        /// General status code indicating the result of the method call:
        ///     OCA_STATUS_OK                   Everything is fine
        ///     OCA_STATUS_PARAMETER_ERROR      The parameter is somehow wrong (probably caller serialization mismatch)
        ///     OCA_STATUS_PROCESSING_FAILED    The processing of the command failed
        ///     OCA_STATUS_DEVICE_ERROR         The receiving node had issues that prevented it from below to update the device
        ///     OCA_STATUS_INTERNAL_ERROR       Some unknown error
        /// </returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetState
            (
                Oca.Occ.DataTypes.OcaUint32 handle
            )
        {
            // Completes the operation started by SetState; the handle ties this call to that
            // request and is passed on unchanged as a 32-bit value.
            OcaStatus Result = native_OcaPowerSupplyProxy_EndSetState(
                Native
                , (UInt32)handle
            );
            System.GC.KeepAlive(this);

            return (Oca.Occ.DataTypes.Framework.OcaStatus)Result;
        }
    
        #region Native functions
        /// <summary>
        /// Native function to create the native proxy
        /// </summary>
        private static partial void* native_new_OcaPowerSupplyProxy(void* controller, UInt16 sessionID, UInt32 targetONo);
        /// <summary>
        /// Native function to set the state
        /// </summary>
        private static partial OcaStatus native_OcaPowerSupplyProxy_SetState(void* classInstance, Oca.Occ.DataTypes.Management.OcaPowerSupplyState state);
        /// <summary>
        /// Native function to end set the state
        /// </summary>
        private static partial OcaStatus native_OcaPowerSupplyProxy_EndSetState(void* classInstance, UInt32 handle);
        #endregion
    }
}
