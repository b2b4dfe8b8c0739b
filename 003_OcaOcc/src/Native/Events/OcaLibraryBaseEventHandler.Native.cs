
/*
 * Bridges two native library callbacks, for access and for volume, to OcaEventRaise.Raise under
 * "AccessChanged" and "LibVolChanged". Both carry their new value directly, so only the context
 * pointer needs turning into an IntPtr address.
 */
namespace Oca.Occ.Proxies.Agents.Events
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    using global::Oca.Occ.DataTypes;
    using global::Oca.Occ.DataTypes.Framework;
    using global::Oca.Occ.DataTypes.EventSubscription;
    using global::Oca.Occ.Proxies.Events;
    using global::Oca.Occ.DataTypes.Library;
    partial class OcaLibraryBaseEventHandler
    {
        /// <summary>
        /// Hands construction to the base class with the arguments unchanged.
        /// </summary>
        public OcaLibraryBaseEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The OcaLibAccess value is passed on exactly as received, with no mapping to any other
        /// type before Raise sees it.
        /// </summary>
        internal unsafe void OnAccessChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaLibAccess access, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "AccessChanged", sessionID, (global::System.IntPtr)context, emitterONo, access, changeType);

        /// <summary>
        /// The new volume is given as a UInt32 volume ID rather than a pointer, so Raise gets the
        /// number itself.
        /// </summary>
        internal unsafe void OnLibVolChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, UInt32 volumeID, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LibVolChanged", sessionID, (global::System.IntPtr)context, emitterONo, volumeID, changeType);
    }
}
