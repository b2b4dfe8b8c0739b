
/*
 * Adds only a constructor to the control-network event handler. It passes the host interface,
 * director, object number, lockable flag and role unchanged to the base class.
 */
namespace Oca.Occ.Proxies.Networks.Events
{
    partial class OcaControlNetworkEventHandler
    {
        public OcaControlNetworkEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }
    }
}
