/*
 * Gives the OMNEO OCP.1 network two device-side operations, plus the proxy and event handler that
 * reach them. SetCurrentDeviceType writes the device type as a single byte into property 4.1 of
 * the network's root model. ConfigureIpLogging keeps one IpLog per network model in a weak table.
 * The first call creates a UDP client and subscribes a handler to the host's log messages. Every
 * call updates the level and the destination that the handler reads. The proxy issues the same
 * operations as named calls, and the event handler forwards device-type changes.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;

internal struct OmneoOcp1Network
{
    internal IntPtr Model;
}

/// <summary>The OMNEO device type of a network (OCP.1: uint8); same values as the managed one.</summary>
internal enum OmneoDeviceType : byte
{
    /// <summary>
    /// The only named value; a byte outside it still converts to the enum and keeps its number.
    /// </summary>
    Undefined = 0,
}

/// <summary>
/// The OMNEO OCP.1 network: property 4.1 CurrentDeviceType on the network's model; IP logging sends the host's
/// log lines up to a level as UDP datagrams to an address.
/// </summary>
internal static unsafe class _OmneoNative_OmneoOcp1Network
{
    private sealed class IpLog
    {
        internal byte Level;
        internal string Host;
        internal ushort Port;
        internal UdpClient Client;
        internal EventHandler<Oca.HostInterface.Interfaces.LogMessageEventArgs> Handler;
    }

    /// <summary>
    /// Keyed on the model object, so an entry lives as long as that model is reachable and each
    /// network gets its own logging settings.
    /// </summary>
    private static readonly ConditionalWeakTable<object, IpLog> s_logs = new ConditionalWeakTable<object, IpLog>();

    internal static OcaStatus SetCurrentDeviceType(OmneoOcp1Network* native, OmneoDeviceType deviceType)
    {
        OmneoMethodIDs.Ensure();
        // Property 4.1 holds one byte, the device type.
        return (OcaStatus)OcaRootModel.Of(native).SetProperty(4, 1, new[] { (byte)deviceType });
    }

    internal static OcaStatus ConfigureIpLogging(OmneoOcp1Network* native, byte logLevel, Ocp1NetworkAddress* address)
    {
        Ocp1NetworkAddressModel to = Ocp1NetworkAddress.Fields(address);
        var host = Oca.HostInterface.Interfaces.OcfHostInterface.Instance;
        // With no host interface there is nothing to subscribe to, so the call fails before any
        // logging state is created.
        if (host == null)
            return OcaStatus.ProcessingFailed;
        IpLog log = s_logs.GetValue(NativeHeap.Get(native), m => new IpLog());
        lock (log)
        {
            log.Level = logLevel;
            log.Host = to.DestHostOrIPAddress;
            log.Port = to.Port;
            // Only the first call per model creates the client and subscribes. Later calls change
            // just the fields above, which the existing handler reads on each message, so repeated
            // configuration never adds a second subscriber.
            if (log.Client == null)
            {
                log.Client = new UdpClient();
                log.Handler = (s, e) =>
                {
                    // Takes the same lock as the configuration, so each message sees the level,
                    // host and port from a single call. A message passes if its level is at or
                    // below the configured one and the port is non-zero. For example, with level
                    // 3, levels up to 3 are sent and level 4 is dropped; with port 0, nothing is
                    // sent.
                    lock (log)
                        if ((int)e.LogLevel <= log.Level && log.Port != 0)
                        {
                            // Each datagram is the level's text form, a colon and the message,
                            // encoded as UTF-8.
                            byte[] line = Encoding.UTF8.GetBytes(e.LogLevel + ": " + e.Message);
                            // A socket error is dropped, so a failed send does not propagate into
                            // the code that raised the log message.
                            try { log.Client.Send(line, line.Length, log.Host, log.Port); } catch (SocketException) { }
                        }
                };
                host.LogMessage += log.Handler;
            }
        }
        return OcaStatus.OK;
    }
}

internal struct OmneoOcp1NetworkProxy
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo
{
    using System.Collections.Generic;
    using Ixdalin.Omneo.DataTypes;
    using Ixdalin.Omneo.HostInterface.Interfaces;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Ocp1;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoOcp1Network
    {
        /// <summary>
        /// Hosts the OMNEO OCP.1 network in the director (see Ocp1Network); its current device type starts as the first
        /// of networkModels.
        /// </summary>
        public unsafe OmneoOcp1Network(OcfHostInterface ocfHostInterface, Ocp1HostInterface ocp1HostInterface, OmneoHostInterface omneoHostInterface, IOcaDirector director,
                                       OcaONo objectNumber, OcaBoolean lockable, IList<Ocp1NetworkSystemInterfaceID> networkPorts, IList<string> networkNames,
                                       OcaBoolean secure, IList<OmneoDeviceType> networkModels)
            : base(ocfHostInterface, ocp1HostInterface, director, objectNumber, lockable, networkPorts)
        {
            // With null or no network models, the device type is left unchanged; otherwise the
            // first entry is applied.
            if (networkModels != null && networkModels.Count > 0)
                SetCurrentDeviceType(networkModels[0]);
        }
    }

    public partial class OmneoOcp1NetworkProxy
    {
        public unsafe OmneoOcp1NetworkProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoOcp1NetworkProxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// The proxy methods name the device-side operations and return the status byte; the End
        /// methods share OcaProxyNative.End.
        /// </summary>
        private static unsafe byte OmneoOcp1NetworkProxy_ConfigureIpLogging(global::OmneoOcp1NetworkProxy* p, OcaUint8 logLevel, global::Ocp1NetworkAddress* address) { return OcaProxyNative.Call(p, OmneoMethodIDs.Ocp1Network, "ConfigureIpLogging", (byte)logLevel, (IntPtr)address).Value; }
        private static unsafe byte OmneoOcp1NetworkProxy_EndConfigureIpLogging(global::OmneoOcp1NetworkProxy* p, OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle).Value; }
        private static unsafe byte OmneoOcp1NetworkProxy_SetCurrentDeviceType(global::OmneoOcp1NetworkProxy* p, OmneoDeviceType deviceType) { return OcaProxyNative.Call(p, OmneoMethodIDs.Ocp1Network, "SetCurrentDeviceType", deviceType).Value; }
        private static unsafe byte OmneoOcp1NetworkProxy_EndSetCurrentDeviceType(global::OmneoOcp1NetworkProxy* p, OcaUint32 handle) { return OcaProxyNative.End(p, (uint)handle).Value; }
    }
}

namespace Ixdalin.Omneo.Events
{
    using Ixdalin.Omneo.DataTypes;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoOcp1NetworkEventHandler
    {
        public OmneoOcp1NetworkEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
            OmneoMethodIDs.Ensure();
        }

        internal unsafe void OnCurrentDeviceTypeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OmneoDeviceType deviceType, global::OcaPropertyChangeType changeType)
        {
            OcaEventRaise.Raise(this, "CurrentDeviceTypeChanged", sessionID, (IntPtr)context, emitterONo, deviceType, changeType);
        }
    }
}
