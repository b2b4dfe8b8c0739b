/*
 * Creates a managed proxy for a remote boolean sensor object by allocating and constructing a
 * native proxy and storing it in Native. The public constructor first validates the controller,
 * session and target object number. It then allocates native memory and calls
 * ConstructBooleanSensorProxy. Nested try/finally blocks free that memory if native construction
 * throws, and dispose the base if any step fails, before the exception reaches the caller.
 */
#pragma warning disable 1591

namespace Oca.Occ.Proxies.Workers.Sensors
{
    using System;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;

    public class OcaBooleanSensorProxy : OcaBasicSensorProxy
    {
        protected OcaBooleanSensorProxy(IOcaCommandHandlerController controller) :
            base(controller)
        {
        }

        public
        unsafe
        OcaBooleanSensorProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) :
            base(controller)
        {
            // Stays false until the very end, so any exception thrown below makes the outer
            // finally dispose the base.
            bool fSuccess = false;
            try
            {
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }
                else if (OcaSessionID.Invalid == sessionID)
                {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }
                else if (OcaONo.Invalid == targetONo)
                {
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");
                }

                // The same size is passed to Module1.delete below, so the two values must stay
                // equal.
                global::OcaBooleanSensorProxy* native =
                (global::OcaBooleanSensorProxy*)Module1.@new(
                24ul);

                bool fNativeSuccess = false;
                try
                {
                    if (native != null)
                    {
                        this.Native =
                        (global::OcaRootProxy*)
                        Module1.ConstructBooleanSensorProxy(native, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
                        fNativeSuccess = true;
                    }
                    else
                    {
                        // A null allocation does not count as failure here: Native is left null
                        // and the constructor completes normally.
                        this.Native = null;
                        fNativeSuccess = true;
                    }
                }
                finally
                {
                    if (false == fNativeSuccess)
                    {
                        Module1.delete((void*)native, 24ul);
                    }
                }

                // The controller reached native code only as a converted pointer, so it is kept
                // reachable until construction has finished.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                fSuccess = true;
            }
            finally
            {
                if (false == fSuccess)
                {
                    base.Dispose(true);
                }
            }
        }

        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaBooleanSensorProxy(OcaSessionID sessionID, OcaONo targetONo) :
            this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }
    }
}
