/*
 * Holds the ARNI agent proxy: a native proxy struct with a model handle, command senders addressed
 * to the ARNI agent's method IDs, and the managed constructor. Each sender passes its method name
 * and arguments through Call. Each End method completes a command by its handle through
 * OcaProxyNative.End. The constructor always targets the agent's fixed object number, and it
 * disposes its base and rethrows if building the native proxy fails.
 */
using System;

internal struct OmneoArniAgentProxy
{
    /// <summary>
    /// Handle to the model behind the native proxy; the struct carries nothing else.
    /// </summary>
    internal IntPtr Model;
}

/// <summary>The native half of OmneoArniAgentProxy: each method sends its command to the ARNI agent (OmneoMethodIDs.ArniAgent).</summary>
internal static unsafe class OmneoArniLibraryManaged
{
    internal static class NativeMethods
    {
        /// <summary>
        /// Every command goes to the ArniAgent method table, so the method name string must match a
        /// name registered there. Arguments are forwarded in the order given.
        /// </summary>
        private static OcaProxyStatus Call(void* p, string method, params object[] args) { return OcaProxyNative.Call(p, OmneoMethodIDs.ArniAgent, method, args); }
        private static OcaProxyStatus End(void* p, uint handle) { return OcaProxyNative.End(p, handle); }

        internal static OcaProxyStatus ConfigureGeneral(void* p, OmneoArniDeviceType deviceType, OcaString* deviceName, OcaString* ipAddress, OcaString* subNetMask, OcaString* defaultGateway,
                                                        OcaString* primaryDnsServer, OcaString* secondaryDnsServer, OcaString* dnsDomainName)
        {
            // The string parameters go as raw IntPtr values in parameter order, and the device
            // type enum is passed as it is.
            return Call(p, "ConfigureGeneral", deviceType, (IntPtr)deviceName, (IntPtr)ipAddress, (IntPtr)subNetMask, (IntPtr)defaultGateway, (IntPtr)primaryDnsServer, (IntPtr)secondaryDnsServer, (IntPtr)dnsDomainName);
        }

        internal static OcaProxyStatus ConfigureDhcp(void* p, Oca.Occ.DataTypes.OcaBoolean enable, OcaString* peerAddress, OcaString* dhcpSubnet, OcaString* subNetMask, OcaString* dnsServer, OcaString* defaultGateway,
                                                     OcaString* rangeStart, OcaString* rangeEnd)
        {
            // OcaBoolean is cast to a plain bool before boxing, as are the boolean flags in the
            // other senders.
            return Call(p, "ConfigureDhcp", (bool)enable, (IntPtr)peerAddress, (IntPtr)dhcpSubnet, (IntPtr)subNetMask, (IntPtr)dnsServer, (IntPtr)defaultGateway, (IntPtr)rangeStart, (IntPtr)rangeEnd);
        }

        /// <summary>
        /// version and repetitionRate are forwarded as ushort values unchanged, with no range check
        /// here.
        /// </summary>
        internal static OcaProxyStatus ConfigureIgmp(void* p, Oca.Occ.DataTypes.OcaBoolean state, ushort version, ushort repetitionRate) { return Call(p, "ConfigureIgmp", (bool)state, version, repetitionRate); }

        internal static OcaProxyStatus ConfigureDns(void* p, Oca.Occ.DataTypes.OcaBoolean redundant, OcaString* dnsDomainName, OcaString* subnet, OcaString* netmask, OcaString* peerAddress, OcaString* parentAddress)
        {
            return Call(p, "ConfigureDns", (bool)redundant, (IntPtr)dnsDomainName, (IntPtr)subnet, (IntPtr)netmask, (IntPtr)peerAddress, (IntPtr)parentAddress);
        }

        internal static OcaProxyStatus ConfigureCarp(void* p, Oca.Occ.DataTypes.OcaBoolean enabled, ushort virtualHostId, OcaString* sharedIpAddress) { return Call(p, "ConfigureCarp", (bool)enabled, virtualHostId, (IntPtr)sharedIpAddress); }
        internal static OcaProxyStatus ResetToDefault(void* p) { return Call(p, "ResetToDefault"); }
        internal static OcaProxyStatus ConfigureDiagnosticsView(void* p, Oca.Occ.DataTypes.OcaBoolean enable, OcaString* userName, OcaString* passwordHash) { return Call(p, "ConfigureDiagnosticsView", (bool)enable, (IntPtr)userName, (IntPtr)passwordHash); }
        /// <summary>
        /// Has the same shape as ConfigureDiagnosticsView, but its third argument is the password
        /// itself rather than a password hash.
        /// </summary>
        internal static OcaProxyStatus ConfigureDiagnosticsViewUpd(void* p, Oca.Occ.DataTypes.OcaBoolean enable, OcaString* userName, OcaString* password) { return Call(p, "ConfigureDiagnosticsViewUpd", (bool)enable, (IntPtr)userName, (IntPtr)password); }

        internal static OcaProxyStatus ConfigureGeneralEx(void* p, OmneoArniDeviceType deviceType, OcaString* deviceName, OcaString* ipAddress, OcaString* subNetMask, OcaString* defaultGateway,
                                                          OcaString* primaryDnsServer, OcaString* secondaryDnsServer, OcaString* dnsDomainName, Oca.Occ.DataTypes.OcaBoolean disablePTPv1)
        {
            // Takes the same arguments as ConfigureGeneral, with disablePTPv1 added as a ninth
            // value.
            return Call(p, "ConfigureGeneralEx", deviceType, (IntPtr)deviceName, (IntPtr)ipAddress, (IntPtr)subNetMask, (IntPtr)defaultGateway, (IntPtr)primaryDnsServer, (IntPtr)secondaryDnsServer, (IntPtr)dnsDomainName, (bool)disablePTPv1);
        }

        /// <summary>
        /// All the End methods have the same body: each completes a command by its handle, and only
        /// the name tells which command it belongs to.
        /// </summary>
        internal static OcaProxyStatus EndConfigureGeneral(void* p, uint handle) { return End(p, handle); }
        internal static OcaProxyStatus EndConfigureDhcp(void* p, uint handle) { return End(p, handle); }
        internal static OcaProxyStatus EndConfigureIgmp(void* p, uint handle) { return End(p, handle); }
        internal static OcaProxyStatus EndConfigureDns(void* p, uint handle) { return End(p, handle); }
        internal static OcaProxyStatus EndConfigureCarp(void* p, uint handle) { return End(p, handle); }
        internal static OcaProxyStatus EndResetToDefault(void* p, uint handle) { return End(p, handle); }
        internal static OcaProxyStatus EndConfigureDiagnosticsView(void* p, uint handle) { return End(p, handle); }
        internal static OcaProxyStatus EndConfigureDiagnosticsViewUpd(void* p, uint handle) { return End(p, handle); }
        internal static OcaProxyStatus EndConfigureGeneralEx(void* p, uint handle) { return End(p, handle); }
    }
}

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;

    public partial class OmneoArniAgentProxy
    {
        /// <summary>A proxy of the device's ARNI agent (the singleton at <see cref="OmneoArniAgent.ObjectNumber"/>).</summary>
        public unsafe OmneoArniAgentProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID)
            : base(controller)
        {
            // If building the native proxy throws, the base is disposed before the rethrow, so
            // what base(controller) set up is released and no half-built proxy is left.
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoArniAgentProxy>(controller, sessionID, OmneoArniAgent.ObjectNumber);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }
    }
}
