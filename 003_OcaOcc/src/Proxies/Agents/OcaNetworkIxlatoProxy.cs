using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Agents
{
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Network;
using Oca.Occ.DataTypes.Network.Media;
using Oca.Occ.DataTypes.Worker;
    /// <summary>
    /// Generated. OCA.12 Network method proxy
    /// </summary>
    public partial class OcaNetworkIxlatoProxy : OcaNetworkProxy
    {
        /// <summary>
        /// Server side object constructor
        /// </summary>
        /// <param name="controller">The command handler controller</param>
        protected OcaNetworkIxlatoProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller)
        {
        }

        /// <summary>
        /// Client side object constructor
        /// </summary>
        /// <param name="controller">The command handler controller</param>
        /// <param name="sessionID">The sessionID associated with the command</param>
        /// <param name="targetONo">The target ONo associated with the command</param>
        public OcaNetworkIxlatoProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            // This stays false until every step has succeeded. The finally block uses it to
            // release the base proxy when any check or native call throws.
            bool fInitialized = false;
            try
            {
                // The arguments are validated before any native allocation, so a bad argument
                // never leaves native memory behind.
                if (controller == null)
                {
                    throw new ArgumentNullException("controller");
                }
                // OcaSessionID.Invalid is rejected, because a proxy has to be bound to a real
                // session.
                if (sessionID == OcaSessionID.Invalid)
                {
                    throw new ArgumentException("The session ID should not be invalid", "sessionID");
                }
                // OcaONo.Invalid is rejected, because commands need a concrete target object.
                if (targetONo == OcaONo.Invalid)
                {
                    throw new ArgumentException("The target object number should not be invalid", "targetONo");
                }
    
                unsafe
                {
                    // This allocates 24 bytes for the native proxy. Construction of the native
                    // object happens in the next call.
                    global::OcaNetworkIxlatoProxy* native = (global::OcaNetworkIxlatoProxy*)global::Module1.@new(24);
                    try
                    {
                        // If the allocation returns null, Native is set to null rather than the
                        // constructor throwing.
                        Native = native != null ? (global::OcaRootProxy*)global::Module1.ahig(native, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo) : null;
                    }
                    catch
                    {
                        // When native construction throws, the 24-byte block is freed here before
                        // the exception is rethrown. This prevents a leak.
                        global::Module1.delete(native, 24);
                        throw;
                    }
                }
                // This keeps the controller alive until its pointer has been handed to native
                // code.
                GC.KeepAlive(controller);

                GC.KeepAlive(this);
                fInitialized = true;
            }
            finally
            {
                // This path covers argument exceptions as well as native failures. The base proxy
                // is disposed so that a half-built object holds nothing.
                if (!fInitialized)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Client side object constructor
        /// </summary>
        /// <param name="sessionID">The sessionID associated with the command</param>
        /// <param name="targetONo">The target ONo associated with the command</param>
        [System.Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaNetworkIxlatoProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        /// <summary>
        /// Generated. OCA.12 Network method proxy for DeleteFlow
        /// </summary>
        /// <param name="flowId">OcaUint16 DeleteFlow parameter for flowId</param>
        /// <returns>OcaStatus</returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus DeleteFlow(OcaUint16 flowId)
        {
            unsafe
            {
                // The native status is cast to OcaStatus and returned to the caller as is. No
                // exception is raised for a failing status.
                Oca.Occ.DataTypes.Framework.OcaStatus _response = (Oca.Occ.DataTypes.Framework.OcaStatus)global::Module1.ahik((global::OcaNetworkIxlatoProxy*)Native, (ushort)flowId);
                // This keeps the proxy, and with it Native, alive until the native call has
                // returned.
                GC.KeepAlive(this);
                return _response;
            }
        }

        /// <summary>
        /// Generated. OCA.12 Network method proxy for EndDeleteFlow
        /// </summary>
        /// <param name="handle">OcaUint32 EndDeleteFlow parameter for handle</param>
        /// <returns>OcaStatus</returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndDeleteFlow(OcaUint32 handle)
        {
            unsafe
            {
                // The handle is passed through unchanged to the native call.
                Oca.Occ.DataTypes.Framework.OcaStatus _response = (Oca.Occ.DataTypes.Framework.OcaStatus)global::Module1.ahim((global::OcaNetworkIxlatoProxy*)Native, (uint)handle);
                GC.KeepAlive(this);
                return _response;
            }
        }

        /// <summary>
        /// Generated. OCA.12 Network method proxy for SetRxLatency
        /// </summary>
        /// <param name="rxLatency">OcaTimeInterval SetRxLatency parameter for rxLatency</param>
        /// <returns>OcaStatus</returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus SetRxLatency(OcaTimeInterval rxLatency)
        {
            unsafe
            {
                // The time interval is narrowed to float for the native call, so any precision
                // beyond float is lost.
                Oca.Occ.DataTypes.Framework.OcaStatus _response = (Oca.Occ.DataTypes.Framework.OcaStatus)global::Module1.ahiz((global::OcaNetworkIxlatoProxy*)Native, (float)rxLatency);
                GC.KeepAlive(this);
                return _response;
            }
        }

        /// <summary>
        /// Generated. OCA.12 Network method proxy for EndSetRxLatency
        /// </summary>
        /// <param name="handle">OcaUint32 EndSetRxLatency parameter for handle</param>
        /// <returns>OcaStatus</returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetRxLatency(OcaUint32 handle)
        {
            unsafe
            {
                // The status of the native call is returned without interpretation.
                Oca.Occ.DataTypes.Framework.OcaStatus _response = (Oca.Occ.DataTypes.Framework.OcaStatus)global::Module1.ahjb((global::OcaNetworkIxlatoProxy*)Native, (uint)handle);
                GC.KeepAlive(this);
                return _response;
            }
        }

        /// <summary>
        /// Generated. OCA.12 Network method proxy for SetEncoding
        /// </summary>
        /// <param name="encoding">OcaEncoding SetEncoding parameter for encoding</param>
        /// <returns>OcaStatus</returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus SetEncoding(OcaEncoding encoding)
        {
            unsafe
            {
                // The encoding value is passed to the native call without conversion.
                Oca.Occ.DataTypes.Framework.OcaStatus _response = (Oca.Occ.DataTypes.Framework.OcaStatus)global::Module1.ahjf((global::OcaNetworkIxlatoProxy*)Native, encoding);
                GC.KeepAlive(this);
                return _response;
            }
        }

        /// <summary>
        /// Generated. OCA.12 Network method proxy for EndSetEncoding
        /// </summary>
        /// <param name="handle">OcaUint32 EndSetEncoding parameter for handle</param>
        /// <returns>OcaStatus</returns>
        public Oca.Occ.DataTypes.Framework.OcaStatus EndSetEncoding(OcaUint32 handle)
        {
            unsafe
            {
                // The handle is forwarded unchanged and the result is cast straight to OcaStatus.
                Oca.Occ.DataTypes.Framework.OcaStatus _response = (Oca.Occ.DataTypes.Framework.OcaStatus)global::Module1.ahjh((global::OcaNetworkIxlatoProxy*)Native, (uint)handle);
                GC.KeepAlive(this);
                return _response;
            }
        }

    }
}
