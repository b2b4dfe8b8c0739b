/*
 * Declares the native ARNI enums that events carry, and gives the ARNI agent event handler one
 * callback per event. Each On method passes its event name, session ID, context blob, emitter
 * object number and payload to Raise. Raise packs them into one argument array for OcaEventRaise.
 */
using System;

/// <summary>The ARNI device type and port state as events carry them; same values as the managed enums.</summary>
internal enum OmneoArniDeviceType : byte
{
}

internal enum OmneoArniPortState : byte
{
}

namespace Ixdalin.Omneo.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoArniAgentEventHandler
    {
        public OmneoArniAgentEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
            // Makes sure the OMNEO method IDs are set up when the handler is built, as the proxies
            // also do before creating their native record.
            OmneoMethodIDs.Ensure();
        }

        /// <summary>
        /// Builds an array of values.Length + 3 items: index 0 is the session ID, 1 the context
        /// pointer as IntPtr, 2 the emitter ONo, and the payload starts at index 3. For example,
        /// PtpInformation's three payload values give six items.
        /// </summary>
        private unsafe void Raise(string name, ushort sessionID, global::OcaBlob* context, uint emitterONo, params object[] values)
        {
            var all = new object[values.Length + 3];
            all[0] = sessionID;
            all[1] = (IntPtr)context;
            all[2] = emitterONo;
            values.CopyTo(all, 3);
            OcaEventRaise.Raise(this, name, all);
        }

        internal unsafe void OnMemoryUtilization(ushort s, global::OcaBlob* c, uint e, byte memoryUtilization) { Raise("MemoryUtilization", s, c, e, memoryUtilization); }
        internal unsafe void OnDnsUtilization(ushort s, global::OcaBlob* c, uint e, uint dnsUtilization) { Raise("DnsUtilization", s, c, e, dnsUtilization); }

        /// <summary>
        /// The four strings are passed as IntPtr without conversion, so receivers get the native
        /// OcaString pointers in parameter order.
        /// </summary>
        internal unsafe void OnNodeNameInformation(ushort s, global::OcaBlob* c, uint e, global::OcaString* nodeName, global::OcaString* dnsServer, global::OcaString* dnsZone, global::OcaString* ipAddress)
        {
            Raise("NodeNameInformation", s, c, e, (IntPtr)nodeName, (IntPtr)dnsServer, (IntPtr)dnsZone, (IntPtr)ipAddress);
        }

        internal unsafe void OnDomainNameInformation(ushort s, global::OcaBlob* c, uint e, global::OmneoArniDeviceType deviceType, global::OcaString* nodeName, global::OcaString* subDomainName,
                                                     global::OcaString* dnsServer, global::OcaString* ipAddress, global::OcaString* subnetMask)
        {
            Raise("DomainNameInformation", s, c, e, deviceType, (IntPtr)nodeName, (IntPtr)subDomainName, (IntPtr)dnsServer, (IntPtr)ipAddress, (IntPtr)subnetMask);
        }

        /// <summary>
        /// Both port states are passed as the native enum values, not the managed
        /// OmneoArniPortState.
        /// </summary>
        internal unsafe void OnPtpInformation(ushort s, global::OcaBlob* c, uint e, byte numberOfUnicastDevices, global::OmneoArniPortState unicastPortState, global::OmneoArniPortState multicastPortState)
        {
            Raise("PtpInformation", s, c, e, numberOfUnicastDevices, unicastPortState, multicastPortState);
        }

        internal unsafe void OnDnsInformation(ushort s, global::OcaBlob* c, uint e, bool enabled, bool namedRunning, bool dnsextdRunning) { Raise("DnsInformation", s, c, e, enabled, namedRunning, dnsextdRunning); }
    }
}
