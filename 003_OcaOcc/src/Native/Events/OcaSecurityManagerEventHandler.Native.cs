
/*
 * Gives the security manager event handler a base-forwarding constructor and one relay that raises
 * SecureDataChanged with the secure flag.
 */
namespace Oca.Occ.Proxies.Managers.Events
{
    partial class OcaSecurityManagerEventHandler
    {
        public OcaSecurityManagerEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The flag and change type pass by value; the context pointer reaches Raise as a bare
        /// address.
        /// </summary>
        internal unsafe void OnSecureDataChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, bool secure, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SecureDataChanged", sessionID, (global::System.IntPtr)context, emitterONo, secure, changeType);
    }
}
