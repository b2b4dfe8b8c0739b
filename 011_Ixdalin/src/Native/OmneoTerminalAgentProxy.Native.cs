/*
 * Binds the terminal agent proxy to native calls. ExecuteTerminalCommand forwards the command
 * pointer under the TerminalAgent method IDs, and its End function closes the call by handle. The
 * constructor creates the native block and, if that throws, disposes the base before rethrowing.
 */
using System;

internal struct OmneoTerminalAgentProxy
{
    internal IntPtr Model;
}

internal static unsafe partial class Omneo_Module1
{
    internal static OcaProxyStatus OmneoTerminalAgentProxy_ExecuteTerminalCommand(void* p, void* command) { return OcaProxyNative.Call(p, OmneoMethodIDs.TerminalAgent, "ExecuteTerminalCommand", (IntPtr)command); }
    internal static OcaProxyStatus OmneoTerminalAgentProxy_EndExecuteTerminalCommand(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
}

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;

    public partial class OmneoTerminalAgentProxy
    {
        public unsafe OmneoTerminalAgentProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoTerminalAgentProxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }
    }
}
