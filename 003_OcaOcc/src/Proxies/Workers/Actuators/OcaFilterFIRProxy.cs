/*
 * Wraps a native FIR filter proxy, building it the same way as the classical-filter proxy:
 * argument checks, a 24-byte native allocation, in-place construction, and cleanup with a rethrow
 * on failure. Its methods set the sample rate and pass handles to EndSetCoefficients and
 * EndSetSampleRate. Each makes one native call on Native and returns its status.
 */
#region Using directives
using System;

using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;
using Oca.Ocf.Interfaces;

#endregion Using directives

namespace Oca.Occ.Proxies.Workers.Actuators
{
    /// <summary>
    /// Managed wrapper class for OcaFilterFIRProxy.
    /// </summary>
    public class OcaFilterFIRProxy : OcaActuatorProxy
    {
        #region Constructors

        /// <summary>Constructor for OcaFilterFIRProxy (for derived C++/CLI use)</summary>
        protected OcaFilterFIRProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller) { }
        
        /// <summary>Constructor for OcaFilterFIRProxy.</summary>
        public unsafe OcaFilterFIRProxy(
            Oca.Ocf.Interfaces.IOcaCommandHandlerController controller,
            OcaSessionID sessionID,
            OcaONo targetONo) : base(controller)
        {
            try
            {
                // The cast to object forces a reference comparison against null.
                if(null == (object)controller) throw new System.ArgumentNullException("controller");
                if(OcaSessionID.Invalid == sessionID) throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
                if(OcaONo.Invalid == targetONo) throw new System.ArgumentException("The target object number should not be invalid", "targetONo");

                // The allocation here and the delete below use the same 24-byte size.
                global::OcaFilterFIRProxy* nativeInstance = (global::OcaFilterFIRProxy*)Module1.@new(24ul);
                global::OcaFilterFIRProxy* nativeProxy = null;
                bool constructed = false;
                try
                {
                    if (nativeInstance != null)
                    {
                        // Constructs the native FIR proxy in the block from the controller's
                        // native pointer, the session ID and the target object number.
                        nativeProxy = Module1.aiyk(nativeInstance, (IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
                    }
                    constructed = true;
                }
                finally
                {
                    if (!constructed)
                    {
                        // Reached only when the native constructor threw; it frees the block so
                        // nothing leaks.
                        Module1.delete(nativeInstance, 24ul);
                    }
                }
                this.Native = (global::OcaRootProxy*)nativeProxy;
                GC.KeepAlive(controller);
                GC.KeepAlive(this);
            }
            catch
            {
                // Disposes the partly built proxy before rethrowing the original exception.
                Dispose(true);
                throw;
            }
        }

        /// <summary>Constructor for OcaFilterFIRProxy (for managed use).</summary>
        [System.Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaFilterFIRProxy(
            OcaSessionID sessionID,
            OcaONo targetONo) : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) {}
            
        #endregion Constructors

        #region Methods


        /// <summary>Method for OcaFilterFIRProxy EndSetCoefficients.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetCoefficients(OcaUint32 handle)
        {
            // Casts Native to the FIR type and passes the handle as a uint. GC.KeepAlive then
            // keeps this proxy reachable until the call returns.
            OcaStatus returnStatus = Module1.aiyt((global::OcaFilterFIRProxy*)this.Native, (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }


        /// <summary>Method for OcaFilterFIRProxy SetSampleRate.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetSampleRate(OcaFrequency rate)
        {
            // The rate is passed as a float, and the status comes back unchanged.
            OcaStatus returnStatus = Module1.aiyx((global::OcaFilterFIRProxy*)this.Native, (float)rate);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }

        /// <summary>Method for OcaFilterFIRProxy EndSetSampleRate.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetSampleRate(OcaUint32 handle)
        {
            // Takes the handle as a uint, with no check on it, and returns the native status.
            OcaStatus returnStatus = Module1.aiyz((global::OcaFilterFIRProxy*)this.Native, (uint)handle);
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.Framework.OcaStatus)returnStatus;
        }
        #endregion Methods
    }
}
