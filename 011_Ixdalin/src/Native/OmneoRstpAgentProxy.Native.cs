/*
 * Controller-side proxy for an RSTP agent. The constructor gets its native handle from
 * OmneoAgentProxyNative.New, and the nested NativeMethods send SetBridgePriority and Configure by
 * name under the RstpAgent class and finish them with OcaProxyNative.End.
 */
using System;

internal struct OmneoRstpAgentProxy
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo
{
    using Ixdalin.Omneo.DataTypes;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoRstpAgentProxy
    {
        public unsafe OmneoRstpAgentProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoRstpAgentProxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                // On failure the base part is disposed and the original exception is rethrown.
                base.Dispose(true);
                throw;
            }
        }

        private static unsafe class NativeMethods
        {
            /// <summary>
            /// Takes the proxy itself and uses its Native handle; the method names match those the
            /// device model registers.
            /// </summary>
            internal static OcaStatus OmneoRstpAgentProxy_SetBridgePriority(OmneoRstpAgentProxy p, OmneoRstpBridgePriority bridgePriority) { return OcaProxyNative.Call(p.Native, OmneoMethodIDs.RstpAgent, "SetBridgePriority", bridgePriority); }
            /// <summary>
            /// Arguments go in the order the device reads them: maximum age, hello time, forward
            /// delay.
            /// </summary>
            internal static OcaStatus OmneoRstpAgentProxy_Configure(OmneoRstpAgentProxy p, ushort maximumAge, ushort helloTime, ushort forwardDelay) { return OcaProxyNative.Call(p.Native, OmneoMethodIDs.RstpAgent, "Configure", maximumAge, helloTime, forwardDelay); }
            /// <summary>
            /// The OcaUint32 handle is narrowed to uint for End.
            /// </summary>
            internal static OcaStatus OmneoRstpAgentProxy_EndSetBridgePriority(OmneoRstpAgentProxy p, OcaUint32 handle) { return OcaProxyNative.End(p.Native, (uint)handle); }
            internal static OcaStatus OmneoRstpAgentProxy_EndConfigure(OmneoRstpAgentProxy p, OcaUint32 handle) { return OcaProxyNative.End(p.Native, (uint)handle); }
        }
    }
}
