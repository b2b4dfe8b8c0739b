/*
 * Controller-side proxy for a PTP time source. The constructor obtains the native handle from
 * OmneoAgentProxyNative.New. Each NativeSet... method sends an OCP.1 call by method name under the
 * PtpV2TimeSource class through OcaProxyNative.Call, and the matching NativeEnd... passes the
 * returned handle to OcaProxyNative.End. The method names match those the device model registers:
 * "Set" plus the setting name, and SetMultiple.
 */
using System;

/// <summary>
/// Native-side handle type; it serves as the type argument to OmneoAgentProxyNative.New and holds a
/// pointer to its model.
/// </summary>
internal struct OmneoPtpV2TimeSourceProxy
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoPtpV2TimeSourceProxy
    {
        public unsafe OmneoPtpV2TimeSourceProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoPtpV2TimeSourceProxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                // On failure the base part is disposed before the exception leaves the
                // constructor; throw; keeps the original stack trace.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// The arguments travel as a params object[] array, so value types are boxed; their order
        /// must follow the wire layout the device reads.
        /// </summary>
        private unsafe OcaProxyStatus Set(global::OcaRootProxy* p, string method, params object[] args) { return OcaProxyNative.Call(p, OmneoMethodIDs.PtpV2TimeSource, method, args); }
        private unsafe OcaProxyStatus NativeSetMode(global::OcaRootProxy* p, OmneoPtpv2Mode mode) { return Set(p, "SetMode", mode); }
        private unsafe OcaProxyStatus NativeSetSlaveOnly(global::OcaRootProxy* p, bool slaveOnly) { return Set(p, "SetSlaveOnly", slaveOnly); }
        private unsafe OcaProxyStatus NativeSetPriority1(global::OcaRootProxy* p, byte priority) { return Set(p, "SetPriority1", priority); }
        private unsafe OcaProxyStatus NativeSetPriority2(global::OcaRootProxy* p, byte priority) { return Set(p, "SetPriority2", priority); }
        private unsafe OcaProxyStatus NativeSetDomainNumber(global::OcaRootProxy* p, byte domainNumber) { return Set(p, "SetDomainNumber", domainNumber); }
        private unsafe OcaProxyStatus NativeSetSyncInterval(global::OcaRootProxy* p, sbyte syncInterval) { return Set(p, "SetSyncInterval", syncInterval); }
        private unsafe OcaProxyStatus NativeSetAnnounceInterval(global::OcaRootProxy* p, sbyte announceInterval) { return Set(p, "SetAnnounceInterval", announceInterval); }
        private unsafe OcaProxyStatus NativeSetMulticastPortTtl(global::OcaRootProxy* p, byte ttl) { return Set(p, "SetMulticastPortTtl", ttl); }

        /// <summary>
        /// The argument order after the mask follows the device's Settings order, which is also the
        /// bit order of the mask.
        /// </summary>
        private unsafe OcaProxyStatus NativeSetMultiple(global::OcaRootProxy* p, OcaParameterMask mask, OmneoPtpv2Mode mode, bool slaveOnly, byte priority1, byte priority2, byte domainNumber,
                                                        sbyte syncInterval, sbyte announceInterval, byte ttl)
        {
            return Set(p, "SetMultiple", mask, mode, slaveOnly, priority1, priority2, domainNumber, syncInterval, announceInterval, ttl);
        }

        /// <summary>
        /// Every End variant forwards the handle unchanged; they differ only in name.
        /// </summary>
        private unsafe OcaProxyStatus NativeEndSetMode(global::OcaRootProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private unsafe OcaProxyStatus NativeEndSetSlaveOnly(global::OcaRootProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private unsafe OcaProxyStatus NativeEndSetPriority1(global::OcaRootProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private unsafe OcaProxyStatus NativeEndSetPriority2(global::OcaRootProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private unsafe OcaProxyStatus NativeEndSetDomainNumber(global::OcaRootProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private unsafe OcaProxyStatus NativeEndSetSyncInterval(global::OcaRootProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private unsafe OcaProxyStatus NativeEndSetAnnounceInterval(global::OcaRootProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private unsafe OcaProxyStatus NativeEndSetMulticastPortTtl(global::OcaRootProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
        private unsafe OcaProxyStatus NativeEndSetMultiple(global::OcaRootProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
    }
}
