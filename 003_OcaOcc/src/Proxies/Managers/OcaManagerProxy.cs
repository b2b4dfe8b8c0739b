// OcaManagerProxy.cs

namespace Oca.Occ.Proxies.Managers
{
    #region Namespace Dependencies

    using System;
    using OcaBlob=Oca.Occ.DataTypes.OcaBlob;
    using OcaBoolean=Oca.Occ.DataTypes.OcaBoolean;
    using OcaONo=Oca.Occ.DataTypes.Framework.OcaONo;
    using OcaString=Oca.Occ.DataTypes.OcaString;
    using OcaSessionID=Oca.Occ.DataTypes.Framework.OcaSessionID;
    using OcaPropertyChangeType=Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;

    #endregion
    
    /// <summary>
    /// Class representing the OCA class OcaManager.
    /// </summary>
    public class OcaManagerProxy : Oca.Occ.Proxies.OcaRootProxy {
        
        #region constructors
        /// <summary>
        /// This constructor creates no native proxy. Derived proxies use it and assign Native
        /// themselves.
        /// </summary>
        protected OcaManagerProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : 
                base(controller) {}

        /// <summary>
        /// Initializes a new instance of the Oca.Occ.Proxies.Managers.OcaManagerProxy class
        /// using a specified controller instance, session ID and target object number.
        /// </summary>
        /// <param name="controller">The controller to use for interacting with the underlying running device.</param>
        /// <param name="sessionID">The session ID to use.</param>
        /// <param name="targetONo">The object number of the target object.</param>
        public unsafe OcaManagerProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller) {
            // Stays false until every step has succeeded. The finally block uses it to tear down
            // the partly built base object.
            bool creationCompleted = false;
            try {
                // The cast to object makes this a plain reference check, so any == operator
                // defined on the controller type is not used.
                if ((null == (object)controller)) {
                    throw new ArgumentNullException("controller");
                }
                if ((OcaSessionID.Invalid == sessionID)) {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }
                if ((OcaONo.Invalid == targetONo)) {
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");
                }
                {
                    global::OcaManagerProxy* nativeProxy;
                    {
                        // Allocates 24 bytes of native memory. The catch block below frees it with
                        // the same size.
                        global::OcaManagerProxy* allocated = ((global::OcaManagerProxy*)(global::Module1.@new(((ulong)(24)))));
                        try {
                            // If the allocation returns null, nativeProxy becomes null and Native
                            // is set to null without any exception.
                            nativeProxy = ((null 
                                        != allocated) 
                                        ? global::Module1.aieg(allocated, ((global::IOcaCommandHandlerController*)(controller.op_Implicit())), (ushort)sessionID, ((uint)(targetONo))) : null);
                        }
                        catch {
                            // If native construction throws, the raw block is freed here and the
                            // exception is rethrown. Once construction succeeds, the block is
                            // owned through Native and is not freed here.
                            global::Module1.delete(allocated, ((ulong)(24)));
                            throw;
                        }
                    }
                    Native = ((global::OcaRootProxy*)(nativeProxy));
                }
                // Keeps the managed controller and this object alive until the native calls that
                // use them have returned.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                creationCompleted = true;
            }
            finally {
                // This runs for any failure, including the argument checks, so a half-built proxy
                // is disposed before the exception leaves the constructor.
                if ((creationCompleted == false)) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the Oca.Occ.Proxies.Managers.OcaManagerProxy class
        /// using the default director's controller, a session ID and target object number.
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaManagerProxy(OcaSessionID sessionID, OcaONo targetONo) : 
                this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) {}
        #endregion
    }
}
