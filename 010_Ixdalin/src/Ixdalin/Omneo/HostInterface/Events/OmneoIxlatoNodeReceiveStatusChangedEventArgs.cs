/*
 * Event data pairing a receive channel number with its new receiver status. Both values are fixed
 * at construction. The status type here is the Interfaces.ReceiverStatus enumeration, and it is
 * stored exactly as passed in.
 */
namespace Ixdalin.Omneo.HostInterface.Events
{
    public class OmneoIxlatoNodeReceiveStatusChangedEventArgs : global::System.EventArgs
    {
        private ushort m_receiveChannel;
        private global::Ixdalin.Omneo.HostInterface.Interfaces.ReceiverStatus m_status;

        public ushort ReceiveChannel
        {
            get
            {
                return m_receiveChannel;
            }
        }

        public global::Ixdalin.Omneo.HostInterface.Interfaces.ReceiverStatus Status
        {
            get
            {
                return m_status;
            }
        }

        internal OmneoIxlatoNodeReceiveStatusChangedEventArgs(ushort receiveChannel, global::Ixdalin.Omneo.HostInterface.Interfaces.ReceiverStatus status)
        {
            m_receiveChannel = receiveChannel;
            m_status = status;
        }
    }
}
