namespace Oca.Ocp1
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;

    /// <summary>The OCP.1 control network proxies add no methods: their commands are those of OcaControlNetworkProxy.</summary>
    public partial class Ocp1TcpControlNetworkProxy
    {
        public Ocp1TcpControlNetworkProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller, sessionID, targetONo)
        {
        }
    }

    public partial class Ocp1UdpControlNetworkProxy
    {
        public Ocp1UdpControlNetworkProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller, sessionID, targetONo)
        {
        }
    }
}
