namespace Ixdalin.Omneo.HostInterface.Events
{
    /// <summary>
    /// Event data for an added subscription, holding a receive channel position and a label. The
    /// constructor's receiveChannel argument is stored as ReceiveChannelPosition. The label is kept
    /// as given, with no null check.
    /// </summary>
    public class OmneoIxlatoNodeSubscriptionAddedEventArgs : global::System.EventArgs
    {
        private ushort m_receiveChannelPosition;
        private string m_subscriptionLabel;

        public ushort ReceiveChannelPosition
        {
            get
            {
                return m_receiveChannelPosition;
            }
        }

        public string SubscriptionLabel
        {
            get
            {
                return m_subscriptionLabel;
            }
        }

        internal OmneoIxlatoNodeSubscriptionAddedEventArgs(ushort receiveChannel, string label)
        {
            m_receiveChannelPosition = receiveChannel;
            m_subscriptionLabel = label;
        }
    }
}
