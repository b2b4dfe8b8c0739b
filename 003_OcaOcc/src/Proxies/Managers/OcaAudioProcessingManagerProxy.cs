// OcaAudioProcessingManagerProxy.cs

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
    /// Class representing the OCA class OcaAudioProcessingManager.
    /// </summary>
    public class OcaAudioProcessingManagerProxy : Oca.Occ.Proxies.Managers.OcaManagerProxy {
        
        #region constructors
        /// <summary>
        /// This constructor only hands the controller to the base constructor. It validates no
        /// arguments, creates no native proxy and does not assign Native.
        /// </summary>
        protected OcaAudioProcessingManagerProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : 
                base(controller) {}

        /// <summary>
        /// Initializes a new instance of the Oca.Occ.Proxies.Managers.OcaAudioProcessingManagerProxy class
        /// using a specified controller instance and session ID.
        /// </summary>
        /// <param name="controller">The controller to use for interacting with the underlying running device.</param>
        /// <param name="sessionID">The session ID to use.</param>
        public unsafe OcaAudioProcessingManagerProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID) : base(controller) {
            // This flag becomes true only after every step below succeeds. The finally block reads
            // it, so any exception from the argument checks or native construction disposes the
            // partly built base object before the exception propagates.
            bool creationCompleted = false;
            try {
                // Casting to object makes this a plain reference null check that no overloaded
                // equality operator can change.
                if ((null == (object)controller)) {
                    throw new ArgumentNullException("controller");
                }
                if ((OcaSessionID.Invalid == sessionID)) {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }
                {
                    global::OcaAudioProcessingManagerProxy* nativeProxy;
                    {
                        // Allocates 24 bytes of native memory. The catch below frees the block
                        // with the same byte count, so the two numbers must stay equal.
                        global::OcaAudioProcessingManagerProxy* allocated = ((global::OcaAudioProcessingManagerProxy*)(global::Module1.@new(((ulong)(24)))));
                        try {
                            // If the allocation returned null, ahxy is not called and nativeProxy
                            // is null. Otherwise ahxy receives the block, the controller's native
                            // pointer from op_Implicit and the session ID narrowed to ushort.
                            nativeProxy = ((null 
                                        != allocated) 
                                        ? global::Module1.ahxy(allocated, ((global::IOcaCommandHandlerController*)(controller.op_Implicit())), (ushort)sessionID) : null);
                        }
                        catch {
                            // Frees the block only if ahxy throws, then rethrows so the finally
                            // block still runs with creationCompleted false.
                            global::Module1.delete(allocated, ((ulong)(24)));
                            throw;
                        }
                    }
                    Native = ((global::OcaRootProxy*)(nativeProxy));
                }
                // Keeps the managed controller reachable until after its native pointer has been
                // handed to ahxy.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                creationCompleted = true;
            }
            finally {
                if ((creationCompleted == false)) {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the Oca.Occ.Proxies.Managers.OcaAudioProcessingManagerProxy class
        /// using the default director's controller and a session ID.
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaAudioProcessingManagerProxy(OcaSessionID sessionID) : 
                this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID) {}
        #endregion
    }
}
