using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Agents.Events;

    /// <summary>
    /// Represents an event handler for the agent class.  The event handler processes the events used
    /// by all classes that derive from the agent class.
    /// </summary>
    /// <remarks>
    /// This class serves as the base class for the OMNEO ARNI Agent event handler.
    /// </remarks>
    public partial class OmneoArniAgentEventHandler : OcaAgentEventHandler
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the OmneoArniAgentEventHandler class.
        /// This constructor is available for subclass use only.
        /// </summary>
        protected OmneoArniAgentEventHandler()
            : base() { }

        /// <summary>
        /// Initializes a new instance of the OmneoArniAgentEventHandler class.
        /// </summary>
        /// <param name="objectNumber">Object number of the object.</param>
        /// <param name="lockable">Determines whether the object (and its contained objects) are lockable.</param>
        /// <param name="role">Role of the object.</param>
        [System.ObsoleteAttribute("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoArniAgentEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role) { }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when the memory utilization values are updated.
        /// </summary>
        public event EventHandler<OmneoArniAgentMemoryUtilizationEventArgs> MemoryUtilization;

        /// <summary>
        /// Raises MemoryUtilization with the given sender and arguments, and does nothing when no
        /// handler is subscribed.
        /// </summary>
        protected void raise_MemoryUtilization(object sender, OmneoArniAgentMemoryUtilizationEventArgs e)
        {
            // The delegate is copied to a local first so that an unsubscribe on another thread
            // between the null check and the call cannot leave a null to invoke.
            EventHandler<OmneoArniAgentMemoryUtilizationEventArgs> handler = MemoryUtilization;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        /// <summary>
        /// Occurs when the dns utilization values are updated.
        /// </summary>
        public event EventHandler<OmneoArniAgentDnsUtilizationEventArgs> DnsUtilization;

        /// <summary>
        /// Raises DnsUtilization, and does nothing when there are no subscribers.
        /// </summary>
        protected void raise_DnsUtilization(object sender, OmneoArniAgentDnsUtilizationEventArgs e)
        {
            // A local snapshot of the delegate keeps the null check and the invocation consistent
            // under concurrent subscribe and unsubscribe.
            EventHandler<OmneoArniAgentDnsUtilizationEventArgs> handler = DnsUtilization;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        /// <summary>
        /// Occurs when the node name etc values are updated.
        /// </summary>
        public event EventHandler<OmneoArniAgentNodeNameInformationEventArgs> NodeNameInformation;

        /// <summary>
        /// Raises NodeNameInformation, and does nothing when there are no subscribers.
        /// </summary>
        protected void raise_NodeNameInformation(object sender, OmneoArniAgentNodeNameInformationEventArgs e)
        {
            // Snapshot the delegate so that a concurrent unsubscribe cannot null it between the
            // check and the call.
            EventHandler<OmneoArniAgentNodeNameInformationEventArgs> handler = NodeNameInformation;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        /// <summary>
        /// Occurs when the domain name etc values are updated.
        /// </summary>
        public event EventHandler<OmneoArniAgentDomainNameInformationEventArgs> DomainNameInformation;

        /// <summary>
        /// Raises DomainNameInformation, and does nothing when there are no subscribers.
        /// </summary>
        protected void raise_DomainNameInformation(object sender, OmneoArniAgentDomainNameInformationEventArgs e)
        {
            // Snapshot the delegate so that a concurrent unsubscribe cannot null it between the
            // check and the call.
            EventHandler<OmneoArniAgentDomainNameInformationEventArgs> handler = DomainNameInformation;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        /// <summary>
        /// Occurs when the ptp port state etc values are updated.
        /// </summary>
        public event EventHandler<OmneoArniAgentPtpInformationEventArgs> PtpInformation;

        /// <summary>
        /// Raises PtpInformation, and does nothing when there are no subscribers.
        /// </summary>
        protected void raise_PtpInformation(object sender, OmneoArniAgentPtpInformationEventArgs e)
        {
            // Snapshot the delegate so that a concurrent unsubscribe cannot null it between the
            // check and the call.
            EventHandler<OmneoArniAgentPtpInformationEventArgs> handler = PtpInformation;
            if (handler != null)
            {
                handler(sender, e);
            }
        }
        /// <summary>
        /// Occurs when the dns service state has changed
        /// </summary>
        public event EventHandler<OmneoArniAgentDnsInformationEventArgs> DnsInformation;

        /// <summary>
        /// Raises DnsInformation, and does nothing when there are no subscribers.
        /// </summary>
        protected void raise_DnsInformation(object sender, OmneoArniAgentDnsInformationEventArgs e)
        {
            // Snapshot the delegate so that a concurrent unsubscribe cannot null it between the
            // check and the call.
            EventHandler<OmneoArniAgentDnsInformationEventArgs> handler = DnsInformation;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        #endregion
        #region Internal Methods
        /// <summary>
        /// Entry point for the native memory utilization notification; it takes raw native values
        /// and passes them straight on to OnMemoryUtilization unchanged.
        /// </summary>
        internal unsafe void InternalOnMemoryUtilization(ushort sessionID, global::OcaBlob* context, uint emitterONo, byte memoryUtilization)
        {
            OnMemoryUtilization(sessionID, context, emitterONo, memoryUtilization);
        }

        /// <summary>
        /// Entry point for the native DNS utilization notification; the arguments are forwarded to
        /// OnDnsUtilization as they arrive.
        /// </summary>
        internal unsafe void InternalOnDnsUtilization(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint dnsUtilization)
        {
            OnDnsUtilization(sessionID, context, emitterONo, dnsUtilization);
        }

        /// <summary>
        /// The string arguments are native pointers, so they must not be kept beyond this call, and
        /// converting them is left to OnNodeNameInformation.
        /// </summary>
        internal unsafe void InternalOnNodeNameInformation(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* nodeName, global::OcaString* dnsServer, global::OcaString* dnsZone, global::OcaString* ipAddress)
        {
            OnNodeNameInformation(sessionID, context, emitterONo, nodeName, dnsServer, dnsZone, ipAddress);
        }

        /// <summary>
        /// The native pointers and the device type are forwarded unchanged, and
        /// OnDomainNameInformation is responsible for turning them into managed values.
        /// </summary>
        internal unsafe void InternalOnDomainNameInformation(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OmneoArniDeviceType deviceType, global::OcaString* nodeName, global::OcaString* subDomainName, global::OcaString* dnsServer, global::OcaString* ipAddress, global::OcaString* subnetMask)
        {
            OnDomainNameInformation(sessionID, context, emitterONo, deviceType, nodeName, subDomainName, dnsServer, ipAddress, subnetMask);
        }

        /// <summary>
        /// Forwards the unicast device count and both port states to OnPtpInformation without
        /// checking them.
        /// </summary>
        internal unsafe void InternalOnPtpInformation(ushort sessionID, global::OcaBlob* context, uint emitterONo, byte numberOfUnicastDevices, global::OmneoArniPortState unicastPortState, global::OmneoArniPortState multicastPortState)
        {
            OnPtpInformation(sessionID, context, emitterONo, numberOfUnicastDevices, unicastPortState, multicastPortState);
        }

        /// <summary>
        /// The flags are marshalled as single bytes, so their native layout has to stay one byte
        /// per flag.
        /// </summary>
        internal unsafe void InternalOnDnsInformation(ushort sessionID, global::OcaBlob* context, uint emitterONo, [MarshalAsAttribute(UnmanagedType.U1)] bool enabled, [MarshalAsAttribute(UnmanagedType.U1)] bool namedRunning, [MarshalAsAttribute(UnmanagedType.U1)] bool dnsextdRunning)
        {
            OnDnsInformation(sessionID, context, emitterONo, enabled, namedRunning, dnsextdRunning);
        }
        #endregion
    }
}
