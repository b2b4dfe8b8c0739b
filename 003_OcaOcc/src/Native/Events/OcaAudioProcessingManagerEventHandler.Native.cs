
/*
 * Gives the partial OcaAudioProcessingManagerEventHandler a public constructor that passes host
 * interface, director, object number, lockable flag and role straight to its base.
 */
namespace Oca.Occ.Proxies.Managers.Events
{
    partial class OcaAudioProcessingManagerEventHandler
    {
        public OcaAudioProcessingManagerEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }
    }
}
