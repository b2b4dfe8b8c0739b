namespace Oca.Occ.Proxies.Workers.BlockMatrix {
    using DataTypes;
    using DataTypes.Framework;
    using DataTypes.EventSubscription;
    using Ocf.Interfaces;
    using System;

    /// <summary>
    /// Represents a proxy object for an OCA reusable block.
    /// </summary>
    public class OcaReusableBlockProxy :
        OcaBlockProxy {
        /// <summary>
        /// Constructor for unmanaged or derivation use.
        /// </summary>
        /// <param name="controller">The command handler controller.</param>
        protected OcaReusableBlockProxy(IOcaCommandHandlerController controller) :
            base(controller) {
        }

        /// <summary>
        /// Native constructor.
        /// </summary>
        /// <param name="controller">The command handler controller.</param>
        /// <param name="sessionID">Datamodel session ID.</param>
        /// <param name="targetONo">Target object number.</param>
        public unsafe OcaReusableBlockProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) :
            base(controller) {
            //Gets disposed in base class
            bool initialized = false;
            // Argument checks sit inside the try block so that a throw still reaches the finally
            // block and disposes the base state set up by base(controller).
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

                // Allocates 24 bytes of native memory for the native proxy;
                // initializationCompleted stays false until the native constructor has returned.
                global::OcaReusableBlockProxy* proxy = (global::OcaReusableBlockProxy*)global::Module1.@new(24ul); bool initializationCompleted = false;
                global::OcaReusableBlockProxy* p;
                try {
                    // A null allocation leaves p null rather than calling the native constructor
                    // on null memory.
                    p = (null == proxy ? null :
                        global::Module1.OcaReusableBlockProxy_instance_constructor_93001DA1(
                         proxy,
                         (global::IOcaCommandHandlerController*)controller.op_Implicit(),
                         (ushort)sessionID,
                         (uint)targetONo
                        )
                     ); initializationCompleted = true;
                }
                finally {
                    // If the native constructor threw, the raw allocation is freed here, because
                    // nothing else owns it yet.
                    if (!initializationCompleted) {
                        global::Module1.delete((void*)proxy, 24ul);
                    }
                }
                // From here on the native object belongs to this wrapper, which frees it on
                // dispose.
                this.Native = (global::OcaRootProxy*)p;
                // Keeps the managed controller reachable until the native constructor has finished
                // using the pointer taken from it.
                GC.KeepAlive(controller);

                GC.KeepAlive(this);
                //Natively allocated memory for the native object will be cleared by the CLI class wrapper.
                initialized = true;
            }
            finally {
                // Any failure before this point disposes the partly built wrapper, so native
                // resources do not leak.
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
        public OcaReusableBlockProxy(OcaSessionID sessionID, OcaONo targetONo) :
            this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) {
        }
    }
}
