/*
 * Holds the bridge agent proxy: a native struct with a model handle, one End completer for
 * SetRemoteBridges, and the constructor that builds the native proxy for the agent's fixed object
 * number.
 */
using System;

internal struct OmneoBridgeAgentProxy
{
    internal IntPtr Model;
}

internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// Returns OcaStatus, where the other proxies' End methods return OcaProxyStatus.
    /// </summary>
    internal static OcaStatus BridgeAgentEndSetRemoteBridges(OmneoBridgeAgentProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;

    public partial class OmneoBridgeAgentProxy
    {
        /// <summary>A proxy of the device's bridge agent (the singleton at <see cref="OmneoBridgeAgent.ObjectNumber"/>).</summary>
        public unsafe OmneoBridgeAgentProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID)
            : base(controller)
        {
            // Disposes the base and rethrows if the native proxy cannot be built.
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoBridgeAgentProxy>(controller, sessionID, OmneoBridgeAgent.ObjectNumber);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }
    }
}
