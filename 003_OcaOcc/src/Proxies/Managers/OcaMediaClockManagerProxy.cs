/*
 * Wraps a native media clock manager proxy for use on a session. Beyond construction it adds no
 * operations of its own. Construction checks the controller and session ID, allocates 24 bytes,
 * and builds the native object through Module1.aiek. It then stores the object in Native. If any
 * of these steps throws, the base is disposed.
 */
#pragma warning disable 67
using System;
using System.Diagnostics.CodeAnalysis;

namespace Oca.Occ.Proxies.Managers
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Sampling;

    public class OcaMediaClockManagerProxy : OcaManagerProxy
    {
        /// <summary>
        /// For derived classes: the controller goes to the base, but no native proxy is created, so
        /// Native is left for the derived class to set.
        /// </summary>
        protected OcaMediaClockManagerProxy(IOcaCommandHandlerController controller)
            : base(controller)
        {
        }

        public OcaMediaClockManagerProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID)
            : base(controller)
        {
            // Set last, so an exception anywhere above, including the argument exceptions, leads
            // to the base being disposed.
            var disposeGuard = false;
            try
            {
                if (null == controller)
                    throw new ArgumentNullException("controller");

                // An invalid session ID is rejected before any native memory is touched.
                if (OcaSessionID.Invalid == sessionID)
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
        
                unsafe
                {
                    // The 24-byte size is repeated in the Module1.delete call below, and the two
                    // values are paired.
                    global::OcaMediaClockManagerProxy* nativeMemory = (global::OcaMediaClockManagerProxy*)Module1.@new(24ul);
                    var constructed = false;
                    global::OcaMediaClockManagerProxy* nativeProxy;
                    try
                    {
                        // When the allocation returns null, Native becomes null and no exception
                        // is raised.
                        if (nativeMemory != null)
                            nativeProxy = Module1.aiek(nativeMemory, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID);
                        else
                            nativeProxy = null;

                        constructed = true;
                    }
                    finally
                    {
                        // Frees the raw memory only when Module1.aiek threw before constructed was
                        // set.
                        if (!(constructed))
                        {
                            Module1.delete((void*)nativeMemory, 24ul);
                        }
                    }

                    // Stored as OcaRootProxy*, the type Native has in all three manager proxies
                    // here.
                    Native = (global::OcaRootProxy*)nativeProxy;
                }
                
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                
                disposeGuard = true;
            }
            finally
            {
                if (!(disposeGuard))
                {
                    // A throwing constructor leaves the caller nothing to dispose, so the base is
                    // disposed here.
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Obsolete shortcut that uses DirectorInstance.Director's controller and still passes
        /// through the same checks.
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaMediaClockManagerProxy(OcaSessionID sessionID)
            :this(DirectorInstance.Director.CommandHandlerController, sessionID)
        {
        }
    }
}
