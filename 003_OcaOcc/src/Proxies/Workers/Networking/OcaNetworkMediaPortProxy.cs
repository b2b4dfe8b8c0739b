namespace Oca.Occ.Proxies.Workers.Networking {
    using DataTypes;
    using DataTypes.BlockMatrix;
    using DataTypes.EventSubscription;
    using DataTypes.Framework;
    using DataTypes.Network.Media;
    using Ocf.Interfaces;
    using System;

    /// <summary>
    /// Represents a proxy object for an OCA network media port.
    /// </summary>
    public class OcaNetworkMediaPortProxy :
        Workers.OcaWorkerProxy {
        /// <summary>
        /// Constructor for unmanaged or derivation use.
        /// </summary>
        /// <param name="controller">The command handler controller.</param>
        protected OcaNetworkMediaPortProxy(IOcaCommandHandlerController controller) :
            base(controller) {
        }

        /// <summary>
        /// Native constructor.
        /// </summary>
        /// <param name="controller">The command handler controller.</param>
        /// <param name="sessionID">Datamodel session ID.</param>
        /// <param name="targetONo">Target object number.</param>
        public unsafe OcaNetworkMediaPortProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) :
            base(controller) {
            //Gets disposed in base class
            bool initialized = false;
            // Argument checks are inside the try block so that a failure still runs the finally
            // block and disposes the base wrapper.
            try {
                if (null == controller) {
                    throw new ArgumentNullException("controller");
                }
                if (OcaSessionID.Invalid == sessionID) {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }
                if (OcaONo.Invalid == targetONo) {
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");
                }

                // Allocates 24 bytes of native memory; the flag marks whether the native
                // constructor took ownership of it.
                global::OcaNetworkMediaPortProxy* proxy = (global::OcaNetworkMediaPortProxy*)global::Module1.@new(24ul); bool initializationCompleted = false;
                global::OcaNetworkMediaPortProxy* p;
                try {
                    // If the allocation returned null, p is null and the native constructor is
                    // skipped.
                    p = (null == proxy ? null :
                        global::Module1.OcaNetworkMediaPortProxy_instance_constructor_33AB62A9(
                         proxy,
                         (global::IOcaCommandHandlerController*)controller.op_Implicit(),
                         (ushort)sessionID,
                         (uint)targetONo
                        )
                     ); initializationCompleted = true;
                }
                finally {
                    // The raw block is freed only if the native constructor threw, so a
                    // constructed object is never deleted twice.
                    if (!initializationCompleted) {
                        global::Module1.delete((void*)proxy, 24ul);
                    }
                }
                // The wrapper owns the native proxy from here and releases it when disposed.
                this.Native = (global::OcaRootProxy*)p;
                // Keeps the controller alive until the native side has taken its pointer.
                GC.KeepAlive(controller);

                GC.KeepAlive(this);
                //Natively allocated memory for the native object will be cleared by the CLI class wrapper.
                initialized = true;
            }
            finally {
                // A failed construction disposes the base wrapper, so a half-made proxy holds no
                // native resources.
                if (!initialized) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Native constructor. Uses the director's default controller instance.
        /// </summary>
        /// <param name="sessionID">Datamodel session ID.</param>
        /// <param name="targetONo">Target object number.</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaNetworkMediaPortProxy(OcaSessionID sessionID, OcaONo targetONo) :
            this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) {
        }

        /// <summary>
        /// Represents the managed dispatcher method for the native SetNetwork.
        /// This method is evaluated through virtual dispatch from managed codes.
        /// </summary>
        /// <param name="network">The network to which this media port belongs.</param>
        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus SetNetwork(global::Oca.Occ.DataTypes.Framework.OcaONo network) {
            // The return status of the native call is passed back to the caller; this method
            // itself does not throw on a failed status.
            global::OcaStatus r = Module1.OcaNetworkMediaPortProxy_OcaNetworkMediaPort_SetNetwork_20B853E9(
             (global::OcaNetworkMediaPortProxy*)this.Native,
             (uint)network
            );
            // Keeps this wrapper from being finalized, which would free Native, while the native
            // call is still running.
            GC.KeepAlive(this);
            return (global::Oca.Occ.DataTypes.Framework.OcaStatus)r;
        }

        /// <summary>
        /// Represents the managed dispatcher method for the native EndSetNetwork.
        /// This method is evaluated through virtual dispatch from managed codes.
        /// </summary>
        /// <param name="handle">The handle of the set operation to be finally finished.</param>
        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus EndSetNetwork(global::Oca.Occ.DataTypes.OcaUint32 handle) {
            // The handle is passed to the native side as given and is not checked here.
            global::OcaStatus r = Module1.OcaNetworkMediaPortProxy_OcaNetworkMediaPort_EndSetNetwork_FBE18276(
             (global::OcaNetworkMediaPortProxy*)this.Native,
             (uint)handle
            );
            // Prevents finalization of the wrapper, and with it freeing of Native, during the
            // native call.
            GC.KeepAlive(this);
            return (global::Oca.Occ.DataTypes.Framework.OcaStatus)r;
        }

        /// <summary>
        /// Represents the managed dispatcher method for the native SetIDAdvertised.
        /// This method is evaluated through virtual dispatch from managed codes.
        /// </summary>
        /// <param name="idAdvertised">The advertised ID of the network media port.</param>
        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus SetIDAdvertised(global::Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaPortID idAdvertised) {
            // The cast to object forces a reference comparison, so an overloaded == on the ID type
            // cannot hide a null before its native pointer is taken.
            if (null == (object)idAdvertised) {
                throw new ArgumentNullException("idAdvertised");
            }
            global::OcaStatus r = Module1.OcaNetworkMediaPortProxy_OcaNetworkMediaPort_SetIDAdvertised_4BDFE252(
             (global::OcaNetworkMediaPortProxy*)this.Native,
             (global::OcaNetworkMediaPortID*)idAdvertised.op_Implicit()
            );
            // Both the argument and this wrapper must stay reachable until the native call no
            // longer uses their native pointers.
            GC.KeepAlive(idAdvertised);
            GC.KeepAlive(this);
            return (global::Oca.Occ.DataTypes.Framework.OcaStatus)r;
        }

        /// <summary>
        /// Represents the managed dispatcher method for the native EndSetIDAdvertised.
        /// This method is evaluated through virtual dispatch from managed codes.
        /// </summary>
        /// <param name="handle">The handle of the set operation to be finally finished.</param>
        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus EndSetIDAdvertised(global::Oca.Occ.DataTypes.OcaUint32 handle) {
            // The handle is passed on unchecked, and the result is the native status.
            global::OcaStatus r = Module1.OcaNetworkMediaPortProxy_OcaNetworkMediaPort_EndSetIDAdvertised_9414202F(
             (global::OcaNetworkMediaPortProxy*)this.Native,
             (uint)handle
            );
            // Prevents the wrapper from being finalized during the native call.
            GC.KeepAlive(this);
            return (global::Oca.Occ.DataTypes.Framework.OcaStatus)r;
        }

        /// <summary>
        /// Represents the managed dispatcher method for the native SetSourceOrSink.
        /// This method is evaluated through virtual dispatch from managed codes.
        /// </summary>
        /// <param name="sourceOrSink">The media port's source or sink.</param>
        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus SetSourceOrSink(global::Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaSourceOrSink sourceOrSink) {
            // The enum value goes to the native side as it is, with no range check here.
            global::OcaStatus r = Module1.OcaNetworkMediaPortProxy_OcaNetworkMediaPort_SetSourceOrSink_12EBE5D9(
             (global::OcaNetworkMediaPortProxy*)this.Native,
             sourceOrSink
            );
            // Prevents the wrapper from being finalized during the native call.
            GC.KeepAlive(this);
            return (global::Oca.Occ.DataTypes.Framework.OcaStatus)r;
        }

        /// <summary>
        /// Represents the managed dispatcher method for the native EndSetSourceOrSink.
        /// This method is evaluated through virtual dispatch from managed codes.
        /// </summary>
        /// <param name="handle">The handle of the set operation to be finally finished.</param>
        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus EndSetSourceOrSink(global::Oca.Occ.DataTypes.OcaUint32 handle) {
            // The handle is passed on unchecked, and the result is the native status.
            global::OcaStatus r = Module1.OcaNetworkMediaPortProxy_OcaNetworkMediaPort_EndSetSourceOrSink_52DA512E(
             (global::OcaNetworkMediaPortProxy*)this.Native,
             (uint)handle
            );
            // Prevents the wrapper from being finalized during the native call.
            GC.KeepAlive(this);
            return (global::Oca.Occ.DataTypes.Framework.OcaStatus)r;
        }

        /// <summary>
        /// Represents the managed dispatcher method for the native EndSetMap.
        /// This method is evaluated through virtual dispatch from managed codes.
        /// </summary>
        /// <param name="handle">The handle of the set operation to be finally finished.</param>
        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus EndSetMap(global::Oca.Occ.DataTypes.OcaUint32 handle) {
            // The handle is passed on unchecked, and the result is the native status.
            global::OcaStatus r = Module1.OcaNetworkMediaPortProxy_OcaNetworkMediaPort_EndSetMap_7EBCB6AE(
             (global::OcaNetworkMediaPortProxy*)this.Native,
             (uint)handle
            );
            // Prevents the wrapper from being finalized during the native call.
            GC.KeepAlive(this);
            return (global::Oca.Occ.DataTypes.Framework.OcaStatus)r;
        }

        /// <summary>
        /// Represents the managed dispatcher method for the native DeleteConnection.
        /// This method is evaluated through virtual dispatch from managed codes.
        /// </summary>
        /// <param name="id">Connection to delete.</param>
        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus DeleteConnection(global::Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaConnectionID id) {
            // The connection ID is narrowed to a 16-bit native value.
            global::OcaStatus r = Module1.OcaNetworkMediaPortProxy_OcaNetworkMediaPort_DeleteConnection_CF2D5245(
             (global::OcaNetworkMediaPortProxy*)this.Native,
             (ushort)id
            );
            // Prevents the wrapper from being finalized during the native call.
            GC.KeepAlive(this);
            return (global::Oca.Occ.DataTypes.Framework.OcaStatus)r;
        }

        /// <summary>
        /// Represents the managed dispatcher method for the native EndDeleteConnection.
        /// This method is evaluated through virtual dispatch from managed codes.
        /// </summary>
        /// <param name="handle">The handle of the set operation to be finally finished.</param>
        public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus EndDeleteConnection(global::Oca.Occ.DataTypes.OcaUint32 handle) {
            // The handle is passed on unchecked, and the result is the native status.
            global::OcaStatus r = Module1.OcaNetworkMediaPortProxy_OcaNetworkMediaPort_EndDeleteConnection_FFC90BE1(
             (global::OcaNetworkMediaPortProxy*)this.Native,
             (uint)handle
            );
            // Prevents the wrapper from being finalized during the native call.
            GC.KeepAlive(this);
            return (global::Oca.Occ.DataTypes.Framework.OcaStatus)r;
        }
    }
}
