namespace Ixdalin.Omneo.HostInterface.Events
{
    /// <summary>
    /// Event data carrying a receive latency value, stored unchanged from the internal constructor.
    /// </summary>
    public class OmneoIxlatoNodeRxLatencyChangedEventArgs : global::System.EventArgs
    {
        private uint m_rxLatency;

        public uint RxLatency
        {
            get
            {
                return m_rxLatency;
            }
        }

        internal OmneoIxlatoNodeRxLatencyChangedEventArgs(uint rxLatency)
        {
            m_rxLatency = rxLatency;
        }
    }
}
