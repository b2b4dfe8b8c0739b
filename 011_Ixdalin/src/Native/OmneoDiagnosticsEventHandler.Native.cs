/*
 * Gives the diagnostics event handler a constructor that passes the host interface, director,
 * object number, lockable flag and role unchanged to its base class.
 */
namespace Ixdalin.Omneo.Diagnostics.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoDiagnosticsEventHandler
    {
        public OmneoDiagnosticsEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
        }
    }
}
