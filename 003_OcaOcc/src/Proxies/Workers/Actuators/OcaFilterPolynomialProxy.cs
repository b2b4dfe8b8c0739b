/*
 * Wraps a native polynomial filter proxy object for managed callers. The constructor checks its
 * inputs, allocates with Module1.@new, builds the object with ajan and keeps the pointer in the
 * inherited Native property, cleaning up if anything throws. The remaining methods each pass
 * Native and one converted argument to a single Module1 call and return its result cast to
 * OcaStatus.
 */
using System;

using Oca.Native2Managed;

namespace Oca.Occ.Proxies.Workers.Actuators
{
    /// <summary>
    /// Proxy for a polynomial filter actuator.
    /// </summary>
    public class OcaFilterPolynomialProxy : OcaActuatorProxy
    {
        /// <summary>
        /// Skips the checks and native setup; only the base constructor runs.
        /// </summary>
        protected OcaFilterPolynomialProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller)
        { }
        public unsafe OcaFilterPolynomialProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo)
            : base(controller)
        {
            // Stays false if anything above the last step throws, which makes the finally block
            // call Dispose(true).
            bool success = false;
            try
            {
                if (null == controller)
                {
                    throw new ArgumentNullException("controller");
                }

                // Invalid session IDs and object numbers are rejected before any allocation, so
                // ajan never receives them.
                if (Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid == sessionID)
                {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }

                if (Oca.Occ.DataTypes.Framework.OcaONo.Invalid == targetONo)
                {
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");
                }
                global::OcaFilterPolynomialProxy* native = (global::OcaFilterPolynomialProxy*)Native2Managed.Module1.@new(24ul);
                bool success_0 = false;
                try
                {
                    // The controller becomes a native pointer through op_Implicit; if @new
                    // returned null, ajan is not called and Native is set to null.
                    Native = native != null ? (global::OcaRootProxy*)Native2Managed.Module1.ajan(native, (IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo) : null;
                    success_0 = true;
                }
                finally
                {
                    // Releases the @new block with the matching size when ajan throws.
                    if (!success_0)
                    {
                        Native2Managed.Module1.delete((void*)native, 24ul);
                    }
                }



                // Keeps both objects reachable until construction is done.
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
                success = true;
            }
            finally
            {
                if (!success)
                {
                    Dispose(true);
                }
            }
        }
        /// <summary>
        /// Chains to the main constructor using the director's command handler controller.
        /// </summary>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaFilterPolynomialProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.Framework.OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        { }

        /// <summary>
        /// Ends the set coefficients.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetCoefficients(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
                // The handle is cast to uint for ajat; the status comes back unchanged apart from
                // the cast.
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.ajat((global::OcaFilterPolynomialProxy*)Native, (uint)handle);
                GC.KeepAlive(this);
                return result;
            }
        }



        /// <summary>
        /// Sets the sample rate.
        /// </summary>
        /// <param name="rate">The rate.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus SetSampleRate(Oca.Occ.DataTypes.Worker.OcaFrequency rate)
        {
            unsafe
            {
                // The sample rate is sent as a float after an explicit cast from OcaFrequency.
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.ajax((global::OcaFilterPolynomialProxy*)Native, (float)rate);
                GC.KeepAlive(this);
                return result;
            }
        }



        /// <summary>
        /// Ends the set sample rate.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <returns></returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetSampleRate(Oca.Occ.DataTypes.OcaUint32 handle)
        {
            unsafe
            {
                // Native and the uint handle go to ajaz, and GC.KeepAlive below keeps the proxy
                // reachable until that call returns.
                Oca.Occ.DataTypes.Framework.OcaStatus result = (global::Oca.Occ.DataTypes.Framework.OcaStatus)Native2Managed.Module1.ajaz((global::OcaFilterPolynomialProxy*)Native, (uint)handle);
                GC.KeepAlive(this);
                return result;
            }
        }
    }
}
