using System;
using System.Collections.Concurrent;

namespace Oca.Occ.Proxies.Workers.Networking
{
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;
using Oca.Ocf.Interfaces;
using Oca.Occ.DataTypes.Network.Media;
using Oca.Occ.DataTypes.Network;
using Oca.Occ.DataTypes;
    /// <summary>
    /// OCP.1 Network Media Port that represents a Ixlato audio network port
    /// </summary>
    public partial class OcaNetworkMediaPortIxlatoProxy : OcaNetworkMediaPortProxy
    {
        #region Constructors
        /// <summary>
        /// Initializes an instance of the class using an <see cref="IOcaCommandHandlerController"/> only.
        /// </summary>
        /// <param name="controller">The command handler controller that handles incoming commands and notifications.</param>
        protected OcaNetworkMediaPortIxlatoProxy(IOcaCommandHandlerController controller)
            : base(controller)
        {
        }

        /// <summary>
        /// Initializes an instance of the proxy class using an <see cref="IOcaCommandHandlerController"/>, the session ID of the remote application, and the object number of the object.
        /// </summary>
        /// <param name="controller">The command handler controller that handles incoming commands and notifications.</param>
        /// <param name="sessionID">The session ID of the remote application.</param>
        /// <param name="targetONo">The object number of the object in the remote application with which this proxy will communicate.</param>
        /// <exception cref="System.ArgumentNullException">controller is null.</exception>
        /// <exception cref="System.ArgumentException">sessionID is a value of Invalid - OR - targetONo is an invalid object number.</exception>
        public OcaNetworkMediaPortIxlatoProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            // Any failure below, validation included, goes to the catch block so the base-class
            // state is released before the exception leaves the constructor.
            try
            {
                // The base constructor has already run with this controller, so this check comes
                // after it rather than before.
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }
                // An invalid session or object number would give a native proxy that cannot
                // address any device, so it is rejected before anything native is created.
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
                    // The native proxy is created last, only once all arguments have passed
                    // validation, and Native takes ownership of it.
                    Native = (global::OcaRootProxy*)new_OcaNetworkMediaPortIxlatoProxy((global::IOcaCommandHandlerController*)controller.op_Implicit(), sessionID, targetONo);
                }
                // This keeps the controller and this object reachable until the native constructor
                // returns, so neither can be collected while native code still uses it.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
            catch
            {
                // Disposes the partly built object before rethrowing, because the caller never
                // gets a reference it could dispose.
                base.Dispose(true);
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Initializes an instance of the proxy class using an <see cref="IOcaCommandHandlerController"/>, the session ID of the remote application, and the object number of the object.
        /// </summary>
        /// <param name="sessionID">The session ID of the remote application.</param>
        /// <param name="targetONo">The object number of the object in the remote application with which this proxy will communicate.</param>
        /// <exception cref="System.ArgumentNullException">controller is null.</exception>
        /// <exception cref="System.ArgumentException">sessionID is a value of Invalid - OR - targetONo is an invalid object number.</exception>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaNetworkMediaPortIxlatoProxy (OcaSessionID sessionID, OcaONo targetONo)
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }
        #endregion

        /// <summary>
        /// Initiate operation: AddLabel
        /// </summary>
        /// <exception cref="ArgumentNullException">One or more input parameters are null.</exception>
        /// <param name="label">Into Parameter.</param>
        /// <returns><see cref="OcaStatus" /></returns>        
        public OcaStatus AddLabel(OcaString label)
        {
            // A null label has to be rejected here, because the cast below would hand the native
            // call an invalid pointer.
            if (null == label)
            {
                throw new ArgumentNullException("label");
            }
            unsafe
            {
                // The returned status only reports whether the operation was started; the outcome
                // is collected with EndAddLabel.
                global::OcaStatus status = OcaNetworkMediaPortIxlatoProxy_AddLabel((global::OcaNetworkMediaPortIxlatoProxy*)Native, (global::OcaString*)label.op_Implicit());
                // This keeps label and the proxy alive until the native call has finished reading
                // their native pointers.
                GC.KeepAlive(label);
                GC.KeepAlive(this);
                return (OcaStatus)status;
            }
        }

        /// <summary>
        /// Conclusion operation for method: AddLabel
        /// </summary>
        /// <param name="handle">Call identifier</param>
        /// <returns><see cref="OcaStatus" /></returns>
        public OcaStatus EndAddLabel(OcaUint32 handle)
        {
            unsafe
            {
                // handle identifies an earlier call; passing an unknown handle is dealt with by
                // the native layer, not checked here.
                global::OcaStatus status = OcaNetworkMediaPortIxlatoProxy_EndAddLabel((global::OcaNetworkMediaPortIxlatoProxy*)Native, handle);
                GC.KeepAlive(this);
                return (OcaStatus)status;
            }
        }

        /// <summary>
        /// Initiate operation: RemoveLabel
        /// </summary>
        /// <exception cref="ArgumentNullException">One or more input parameters are null.</exception>
        /// <param name="label">Into Parameter.</param>
        /// <returns><see cref="OcaStatus" /></returns>        
        public OcaStatus RemoveLabel(OcaString label)
        {
            // A null label cannot be marshalled to the native call, so it is refused up front.
            if (null == label)
            {
                throw new ArgumentNullException("label");
            }
            unsafe
            {
                global::OcaStatus status = OcaNetworkMediaPortIxlatoProxy_RemoveLabel((global::OcaNetworkMediaPortIxlatoProxy*)Native, (global::OcaString*)label.op_Implicit());
                // Both objects must stay reachable until the native call returns, or the collector
                // could finalise them while their pointers are still in use.
                GC.KeepAlive(label);
                GC.KeepAlive(this);
                return (OcaStatus)status;
            }
        }

        /// <summary>
        /// Conclusion operation for method: RemoveLabel
        /// </summary>
        /// <param name="handle">Call identifier</param>
        /// <returns><see cref="OcaStatus" /></returns>
        public OcaStatus EndRemoveLabel(OcaUint32 handle)
        {
            unsafe
            {
                // Concludes the RemoveLabel call identified by handle and returns its status.
                global::OcaStatus status = OcaNetworkMediaPortIxlatoProxy_EndRemoveLabel((global::OcaNetworkMediaPortIxlatoProxy*)Native, handle);
                GC.KeepAlive(this);
                return (OcaStatus)status;
            }
        }

        /// <summary>
        /// Initiate operation: ReplaceLabel
        /// </summary>
        /// <exception cref="ArgumentNullException">One or more input parameters are null.</exception>
        /// <param name="oldLabel">Into Parameter.</param>
        /// <param name="newLabel">Into Parameter.</param>
        /// <returns><see cref="OcaStatus" /></returns>        
        public OcaStatus ReplaceLabel(OcaString oldLabel, OcaString newLabel)
        {
            // Both labels are checked before any native work starts, so a null in either argument
            // leaves the device untouched.
            if (null == oldLabel)
            {
                throw new ArgumentNullException("oldLabel");
            }
            if (null == newLabel)
            {
                throw new ArgumentNullException("newLabel");
            }
            unsafe
            {
                global::OcaStatus status = OcaNetworkMediaPortIxlatoProxy_ReplaceLabel((global::OcaNetworkMediaPortIxlatoProxy*)Native, (global::OcaString*)oldLabel.op_Implicit(), (global::OcaString*)newLabel.op_Implicit());
                // All three managed objects back native pointers passed to the call, so each must
                // stay alive until it returns.
                GC.KeepAlive(oldLabel);
                GC.KeepAlive(newLabel);
                GC.KeepAlive(this);
                return (OcaStatus)status;
            }
        }

        /// <summary>
        /// Conclusion operation for method: ReplaceLabel
        /// </summary>
        /// <param name="handle">Call identifier</param>
        /// <returns><see cref="OcaStatus" /></returns>
        public OcaStatus EndReplaceLabel(OcaUint32 handle)
        {
            unsafe
            {
                // Concludes the ReplaceLabel call identified by handle and returns its status.
                global::OcaStatus status = OcaNetworkMediaPortIxlatoProxy_EndReplaceLabel((global::OcaNetworkMediaPortIxlatoProxy*)Native, handle);
                GC.KeepAlive(this);
                return (OcaStatus)status;
            }
        }

        /// <summary>
        /// Initiate operation: SetMuteState
        /// </summary>
        /// <param name="muteState">Into Parameter.</param>
        /// <returns><see cref="OcaStatus" /></returns>
        public OcaStatus SetMuteState(OcaMuteState muteState)
        {
            unsafe
            {
                // muteState is a value type and is passed directly, so only the proxy itself needs
                // keeping alive.
                global::OcaStatus status = OcaNetworkMediaPortIxlatoProxy_SetMuteState((global::OcaNetworkMediaPortIxlatoProxy*)Native, muteState);
                GC.KeepAlive(this);
                return (OcaStatus)status;
            }
        }

        /// <summary>
        /// Conclusion operation for method: SetMuteState
        /// </summary>
        /// <param name="handle">Call identifier</param>
        /// <returns><see cref="OcaStatus" /></returns>
        public OcaStatus EndSetMuteState(OcaUint32 handle)
        {
            unsafe
            {
                // Concludes the SetMuteState call identified by handle and returns its status.
                global::OcaStatus status = OcaNetworkMediaPortIxlatoProxy_EndSetMuteState((global::OcaNetworkMediaPortIxlatoProxy*)Native, handle);
                GC.KeepAlive(this);
                return (OcaStatus)status;
            }
        }
    }
}
