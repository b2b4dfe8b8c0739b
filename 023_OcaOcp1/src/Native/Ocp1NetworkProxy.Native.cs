namespace Oca.Ocp1
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;

    /// <summary>The OCP.1 network proxies add no methods: their commands are those of OcaNetworkProxy.</summary>
    public partial class Ocp1NetworkProxy
    {
        public Ocp1NetworkProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller, sessionID, targetONo)
        {
        }
    }

    public partial class Ocp1UdpNetworkProxy
    {
        public Ocp1UdpNetworkProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller, sessionID, targetONo)
        {
        }
    }
}
