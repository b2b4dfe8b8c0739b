/*
 * Creates the native block behind a neighbor-discovery agent proxy through OmneoAgentProxyNative
 * and stores it in Native.
 */
using System;

internal struct OmneoNeighborDiscoveryAgentProxy
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo.NeighborDiscovery
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoNeighborDiscoveryAgentProxy
    {
        public unsafe OmneoNeighborDiscoveryAgentProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoNeighborDiscoveryAgentProxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                // If creation throws, the base's resources are released before rethrowing, since
                // the caller never receives the half-built proxy to dispose.
                base.Dispose(true);
                throw;
            }
        }
    }
}
