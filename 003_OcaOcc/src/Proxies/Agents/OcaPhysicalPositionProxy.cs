using System;

namespace Oca.Occ.Proxies.Agents
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Framework = Oca.Occ.DataTypes.Framework;

    /// <summary>
    /// This represents a proxy object for an remote object that implements the OcaPhysicalPosition interface.
    /// </summary>
    public class OcaPhysicalPositionProxy : OcaAgentProxy
    {
        /// <summary>
        /// Constructs an OcaPhysicalPositionProxy object.
        /// An OcaPhysicalPositionProxy is constructed when a client
        /// needs to access the remote OcaPhysicalPosition object with object
        /// number targetONo over the OcaController represented by controller.
        /// </summary>
        /// <param name="controller">OcaController to be used when accessing the remote agent.</param>
        protected OcaPhysicalPositionProxy(Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller)
        {
        }

        /// <summary>
        /// Constructs an OcaPhysicalPositionProxy object.
        /// An OcaPhysicalPositionProxy is constructed when a client
        /// needs to access the remote OcaPhysicalPosition object with object
        /// number targetONo over the OcaController represented by controller.
        /// </summary>
        /// <param name="controller">OcaController to be used when accessing the remote agent.</param>
        /// <param name="sessionID">ID of the session context originating the call.</param>
        /// <param name="targetONo">Object number of the target object for the call.</param>
        public OcaPhysicalPositionProxy(Ocf.Interfaces.IOcaCommandHandlerController controller,
                           OcaSessionID sessionID,
                           OcaONo targetONo)
            : base(controller)
        {
            // Same construction pattern as the numeric observer proxy: any failure disposes the
            // partly built proxy and rethrows.
            try
            {
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }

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
                    // Raw 24-byte block for the native proxy, constructed in place below; the
                    // matching delete must use the same size.
                    global::OcaPhysicalPositionProxy* newRemoteObject = (global::OcaPhysicalPositionProxy*)Module1.@new( 24ul );
                    global::OcaPhysicalPositionProxy* nativeProxy;
                    bool constructed = false;
                    try
                    {
                        if ( newRemoteObject != null)
                        {
                            nativeProxy = Module1.ConstructPhysicalPositionProxy(newRemoteObject, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
                        }
                        else
                        {
                            nativeProxy = null;
                        }
                        // Reached only if construction did not throw, so the finally block keeps
                        // the block alive for the proxy to own.
                        constructed = true;
                    }
                    finally
                    {
                        if( !constructed )
                        {
                            Module1.delete( newRemoteObject, 24ul );
                        }
                    }

                    // The base proxy owns the native object from here on and frees it on disposal.
                    Native = (global::OcaRootProxy*)nativeProxy;
                }

                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Constructs an OcaPhysicalPositionProxy object.
        /// An OcaPhysicalPositionProxy is constructed when a client
        /// needs to access the remote OcaPhysicalPosition object with object
        /// number targetONo over the OcaController represented by controller.
        /// </summary>
        /// <param name="sessionID">ID of the session context originating the call.</param>
        /// <param name="targetONo">Object number of the target object for the call.</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaPhysicalPositionProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        #region OcaPhysicalPosition methods

        #region SetPositionDescriptor

        /// <summary>
        /// Sets the object's physical position descriptor.
        /// </summary>
        /// <param name="positionDescriptor">New position descriptor of this object.</param>
        public unsafe OcaStatus SetPositionDescriptor(Framework.OcaPositionDescriptor positionDescriptor)
        {
            // The cast to object makes this a reference null check that skips any overloaded
            // equality operator on the descriptor type.
            if (null == (object)positionDescriptor)
            {
                throw new ArgumentNullException("positionDescriptor");
            }

            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.PhysicalPositionSetPositionDescriptor((global::OcaPhysicalPositionProxy*)Native, (global::OcaPositionDescriptor*)positionDescriptor.op_Implicit());

            // Keeps the descriptor alive until the native call has finished reading the pointer
            // taken from it.
            GC.KeepAlive(positionDescriptor);
            GC.KeepAlive(this);

            return retVal;
        }

        /// <summary>
        /// Completes the SetPositionDescriptor operation.
        /// </summary>
        /// <param name="handle">Handle for the SetPositionDescriptor operation</param>
        public unsafe OcaStatus EndSetPositionDescriptor(OcaUint32 handle)
        {
            OcaStatus retVal = (OcaStatus)(byte)(int)Module1.PhysicalPositionEndSetPositionDescriptor((global::OcaPhysicalPositionProxy*)Native, (uint)handle);

            GC.KeepAlive(this);

            return retVal;
        }

        #endregion // SetPositionDescriptor

        #endregion // OcaPhysicalPosition methods
    }

} // namespace Oca.Occ.Proxies.Agents
