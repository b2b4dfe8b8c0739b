/*
 * Event data for a deleted subscription. The constructor's receiveChannel argument is exposed as
 * ReceiveChannelPosition.
 */
namespace Ixdalin.Omneo.HostInterface.Events
{
    public class OmneoIxlatoNodeSubscriptionDeletedEventArgs : global::System.EventArgs
    {
        private ushort m_receiveChannelPosition;

        public ushort ReceiveChannelPosition
        {
            get
            {
                return m_receiveChannelPosition;
            }
        }

        internal OmneoIxlatoNodeSubscriptionDeletedEventArgs(ushort receiveChannel)
        {
            m_receiveChannelPosition = receiveChannel;
        }
    }
}
