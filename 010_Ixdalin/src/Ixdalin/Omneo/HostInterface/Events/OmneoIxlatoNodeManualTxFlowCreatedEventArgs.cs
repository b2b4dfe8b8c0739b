/*
 * Read-only event data for a manually created transmit flow, with the same shape as the receive
 * variant. The flow identifier and the four collections are kept exactly as the internal
 * constructor receives them. Nothing here checks that the collections are non-null or have
 * matching lengths, so consumers must not assume either.
 */
namespace Ixdalin.Omneo.HostInterface.Events
{
    public class OmneoIxlatoNodeManualTxFlowCreatedEventArgs : global::System.EventArgs
    {
        private ushort m_flowId;
        private global::System.Collections.ObjectModel.ReadOnlyCollection<string> m_destinationIpAddresses;
        private global::System.Collections.ObjectModel.ReadOnlyCollection<ushort> m_destinationPorts;
        private global::System.Collections.ObjectModel.ReadOnlyCollection<ushort> m_nrChannelsPerSlot;
        /// <summary>
        /// This field is filled from the constructor parameter named channelIds and exposed as
        /// Channels.
        /// </summary>
        private global::System.Collections.ObjectModel.ReadOnlyCollection<ushort> m_channels;

        public ushort FlowId
        {
            get
            {
                return m_flowId;
            }
        }

        /// <summary>
        /// ReadOnlyCollection wraps its list rather than copying it, so changes made through the
        /// underlying list remain visible through this property.
        /// </summary>
        public global::System.Collections.ObjectModel.ReadOnlyCollection<string> DestinationIpAddresses
        {
            get
            {
                return m_destinationIpAddresses;
            }
        }

        public global::System.Collections.ObjectModel.ReadOnlyCollection<ushort> DestinationPorts
        {
            get
            {
                return m_destinationPorts;
            }
        }

        public global::System.Collections.ObjectModel.ReadOnlyCollection<ushort> NrChannelsPerSlot
        {
            get
            {
                return m_nrChannelsPerSlot;
            }
        }

        public global::System.Collections.ObjectModel.ReadOnlyCollection<ushort> Channels
        {
            get
            {
                return m_channels;
            }
        }

        /// <summary>
        /// Arguments are stored without validation, so a null collection comes back as null from
        /// its property.
        /// </summary>
        internal OmneoIxlatoNodeManualTxFlowCreatedEventArgs(ushort flowId, global::System.Collections.ObjectModel.ReadOnlyCollection<string> destinationIpAddresses, global::System.Collections.ObjectModel.ReadOnlyCollection<ushort> destinationPorts, global::System.Collections.ObjectModel.ReadOnlyCollection<ushort> nrChannelsPerSlot, global::System.Collections.ObjectModel.ReadOnlyCollection<ushort> channelIds)
        {
            m_flowId = flowId;
            m_destinationIpAddresses = destinationIpAddresses;
            m_destinationPorts = destinationPorts;
            m_nrChannelsPerSlot = nrChannelsPerSlot;
            m_channels = channelIds;
        }
    }
}
