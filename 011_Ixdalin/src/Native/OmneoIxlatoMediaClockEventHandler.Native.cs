/*
 * Event handler for the Ixlato media clock. Its constructor passes its arguments to the base
 * handler and calls OmneoMethodIDs.Ensure(). OnSubdomainNameChanged forwards a native
 * SubdomainName change to OcaEventRaise.Raise under the name "SubdomainNameChanged".
 */
namespace Ixdalin.Omneo.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoIxlatoMediaClockEventHandler
    {
        public OmneoIxlatoMediaClockEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
            OmneoMethodIDs.Ensure();
        }

        internal unsafe void OnSubdomainNameChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* subdomainName, global::OcaPropertyChangeType changeType)
        {
            // Both native pointers are passed on as IntPtr values; the session ID, emitter number
            // and change type pass through unchanged.
            OcaEventRaise.Raise(this, "SubdomainNameChanged", sessionID, (System.IntPtr)context, emitterONo, (System.IntPtr)subdomainName, changeType);
        }
    }
}
