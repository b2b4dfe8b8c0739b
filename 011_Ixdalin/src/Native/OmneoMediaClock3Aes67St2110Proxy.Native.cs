/*
 * Declares the native proxy block and a managed constructor that creates the native proxy for a
 * session and target. If that creation fails, it disposes the base and rethrows.
 */
using System;

internal struct OmneoMediaClock3Aes67St2110Proxy
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoMediaClock3Aes67St2110Proxy
    {
        public unsafe OmneoMediaClock3Aes67St2110Proxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoMediaClock3Aes67St2110Proxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }
    }
}
