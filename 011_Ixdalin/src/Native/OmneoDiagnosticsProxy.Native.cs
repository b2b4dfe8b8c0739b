using System;

internal struct OmneoDiagnosticsProxy
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo
{
    /// <summary>The native half of OmneoDiagnosticsProxy: each method sends its command to the diagnostics agent (OmneoMethodIDs.Diagnostics).</summary>
    internal static unsafe partial class NativeMethods
    {
        internal static OcaProxyStatus omneo_diagnostics_agent_clear_heap_statistics(void* p) { return OcaProxyNative.Call(p, OmneoMethodIDs.Diagnostics, "ClearHeapStatistics"); }
        internal static OcaProxyStatus omneo_diagnostics_agent_end_clear_heap_statistics(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus omneo_diagnostics_agent_clear_stack_statistics(void* p) { return OcaProxyNative.Call(p, OmneoMethodIDs.Diagnostics, "ClearStackStatistics"); }
        internal static OcaProxyStatus omneo_diagnostics_agent_end_clear_stack_statistics(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus omneo_diagnostics_agent_clear_performance_indicators(void* p) { return OcaProxyNative.Call(p, OmneoMethodIDs.Diagnostics, "ClearPerformanceIndicators"); }
        internal static OcaProxyStatus omneo_diagnostics_agent_end_clear_performance_indicators(void* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}

namespace Ixdalin.Omneo.Diagnostics
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;

    public partial class OmneoDiagnosticsProxy
    {
        /// <summary>The object number of the device's diagnostics agent (a singleton; the next fixed number after the ARNI and bridge agents).</summary>
        internal const uint DiagnosticsAgentObjectNumber = 4002;

        /// <summary>A proxy of the device's diagnostics agent (the singleton at <see cref="DiagnosticsAgentObjectNumber"/>).</summary>
        public unsafe OmneoDiagnosticsProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID)
            : base(controller)
        {
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoDiagnosticsProxy>(controller, sessionID, (OcaONo)DiagnosticsAgentObjectNumber);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }
    }
}
