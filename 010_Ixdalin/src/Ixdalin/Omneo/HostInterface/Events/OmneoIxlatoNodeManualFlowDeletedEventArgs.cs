/*
 * Carries the identifier of a deleted manual flow as read-only event data. Only code inside this
 * assembly can construct it.
 */
namespace Ixdalin.Omneo.HostInterface.Events
{
    public class OmneoIxlatoNodeManualFlowDeletedEventArgs : global::System.EventArgs
    {
        private ushort m_flowId;

        public ushort FlowId
        {
            get
            {
                return m_flowId;
            }
        }

        internal OmneoIxlatoNodeManualFlowDeletedEventArgs(ushort flowId)
        {
            m_flowId = flowId;
        }
    }
}
