/*
 * Controller-side proxy for a service agent; the constructor gets its native handle from
 * OmneoAgentProxyNative.New.
 */
using System;

internal struct OmneoServiceAgentProxy
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;

    public partial class OmneoServiceAgentProxy
    {
        public unsafe OmneoServiceAgentProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoServiceAgentProxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                // On failure the base part is disposed and the exception is rethrown with its
                // stack trace.
                base.Dispose(true);
                throw;
            }
        }
    }
}
