/*
 * Declares the AES67 transport network's native proxy block and a managed constructor that creates
 * it per session and target. On failure it disposes the base before rethrowing, since the caller
 * never gets the object.
 */
using System;

internal struct OmneoMediaTransportNetworkAes67Proxy
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoMediaTransportNetworkAes67Proxy
    {
        public unsafe OmneoMediaTransportNetworkAes67Proxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoMediaTransportNetworkAes67Proxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }
    }
}
