/*
 * Event handler for the AES67 media transport network; the constructor passes its arguments to the
 * base handler and adds no method ID setup.
 */
namespace Ixdalin.Omneo.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoMediaTransportNetworkAes67EventHandler
    {
        public OmneoMediaTransportNetworkAes67EventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
        }
    }
}
