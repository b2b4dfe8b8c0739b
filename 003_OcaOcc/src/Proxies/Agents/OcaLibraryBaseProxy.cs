using System;

namespace Oca.Occ.Proxies.Agents
{
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;
using Oca.Occ.DataTypes.Library;
        /// <summary>
        /// Class holds the base proxy for the OcaLibraryBaseProxy class in C++.
        /// </summary>
        public class OcaLibraryBaseProxy : OcaAgentProxy
        {
            /// <exclude />
            protected OcaLibraryBaseProxy(IOcaCommandHandlerController controller ) :base(controller)
            { }

            /// <summary>
            /// Initializes a new instance of an OcaLibraryBaseProxy.
            /// </summary>
            /// <param name="controller">The controller for the direct connection to the OCC.</param>
            /// <param name="sessionID">The session ID of the remote OCA product.</param>
            /// <param name="targetONo">The object number of the remote instance.</param>
            public unsafe OcaLibraryBaseProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
                : base(controller)
            {
                // This flag stays false until every step has succeeded, so the finally block can
                // release the base on any exception.
                bool allocationSuccessful = false;
                try
                {
                    // The arguments are checked before any native memory is allocated, so a
                    // rejected argument allocates nothing.
                    if (null == controller)
                        throw new ArgumentNullException("controller");
                    if (OcaSessionID.Invalid == sessionID)
                        throw new ArgumentException("The session ID should not be invalid", "sessionID");
                    if (OcaONo.Invalid == targetONo)
                        throw new ArgumentException("The target object number should not be invalid", "targetONo");

                    // Allocates 24 bytes of raw native memory for the proxy object. The delete
                    // below must pass the same size.
                    global::OcaLibraryBaseProxy* nativeObject = (global::OcaLibraryBaseProxy*)Module1.@new((UInt64)24);
                    bool constructed = false;
                    global::OcaLibraryBaseProxy* constructedObject;
                    try
                    {
                        constructedObject = nativeObject != null ? Module1.Ocp1ConstructOcaLibraryBaseProxyProxyControllerSessionNo32ONo32(nativeObject, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (UInt16)sessionID, (UInt32)targetONo) : null;
                        // Set only after the native constructor returns, so a throwing constructor
                        // leaves this false.
                        constructed = true;
                    }
                    finally
                    {
                        if (!constructed)
                        {
                            // Frees the raw block when construction threw. Once construction
                            // succeeds, ownership of the block passes to Native instead.
                            Module1.delete((void*)nativeObject, (UInt64)24);
                        }
                    }

                    // From here on the base class owns the native object and is responsible for
                    // releasing it.
                    Native = (global::OcaRootProxy*)constructedObject;

                    // Keeps the controller alive until the native constructor has finished using
                    // its native pointer.
                    GC.KeepAlive(controller);
                    GC.KeepAlive(this);

                    allocationSuccessful = true;
                }
                finally
                {
                    // On any failure, this releases whatever the base already holds, so a
                    // half-built proxy leaks nothing.
                    if (!allocationSuccessful) base.Dispose(true);
                }
            }

            /// <summary>
            /// Initializes a new instance of an OcaLibraryBaseProxy.
            /// </summary>
            /// <param name="sessionID">The session ID of the remote OCA product.</param>
            /// <param name="targetONo">The object number of the remote instance.</param>
            [System.Obsolete("Use the constructor version that accepts a controller instance.")]
            public OcaLibraryBaseProxy(OcaSessionID sessionID, OcaONo targetONo)
                : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo )
            { }

            /// <summary>
            /// Method serves as the Ocp.1 proxy for SetAccess(OcaLibAccess).
            /// </summary>
            /// <param name="access">The access parameter.</param>
        public unsafe OcaStatus SetAccess(global::Oca.Occ.DataTypes.Library.OcaLibAccess access)
        {
            // The native command uses Native, so the GC.KeepAlive call that follows keeps this
            // proxy and its native object alive until the call returns.
            global::OcaStatus result = Module1.Ocp1CommandOcaLibraryBaseProxySetAccess((global::OcaLibraryBaseProxy*)Native, access);
            GC.KeepAlive(this);
            // The native status is converted through a byte into the managed OcaStatus. This
            // depends on both enums sharing the same one-byte values.
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)result;
        }

        /// <summary>
        /// Completes an asynchronous SetAccess, identified by the handle it returned.
        /// </summary>
        public unsafe OcaStatus EndSetAccess(OcaUint32 handle)
        {
            global::OcaStatus result = Module1.Ocp1CommandOcaLibraryBaseProxyEndSetAccess(
            (global::OcaLibraryBaseProxy*)Native,
            (UInt32)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)(Byte)result;
        }
    }
}
