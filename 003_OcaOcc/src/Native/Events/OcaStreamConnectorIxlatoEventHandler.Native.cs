
/*
 * Gives the stream connector Ixlato event handler a constructor and no event relays of its own.
 */
namespace Oca.Occ.Proxies.Agents.Events
{
    partial class OcaStreamConnectorIxlatoEventHandler
    {
        /// <summary>
        /// Hands all five arguments straight to the base constructor.
        /// </summary>
        public OcaStreamConnectorIxlatoEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }
    }
}
