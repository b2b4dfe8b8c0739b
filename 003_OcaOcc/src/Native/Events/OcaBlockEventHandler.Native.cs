
/*
 * Relays three native property-change callbacks of a block to OcaEventRaise.Raise: the member
 * list, the signal path map and the most recent parameter set identifier. Each passes its value
 * pointer and context as IntPtr addresses under a literal event name. A constructor forwards its
 * five arguments to the base class.
 */
namespace Oca.Occ.Proxies.Workers.BlockMatrix.Events
{
    using DataTypes;
    using DataTypes.Framework;
    using Workers.Events;
    using System;
    using System.Runtime.CompilerServices;
    using Workers.BlockMatrix;
    partial class OcaBlockEventHandler
    {
        public OcaBlockEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The member identification list is passed by address as IntPtr; this method neither
        /// counts nor walks its entries.
        /// </summary>
        internal unsafe void OnMembersChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaBlockProxyOcaObjectIdentificationList* members, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "MembersChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)members, changeType);

        /// <summary>
        /// The signal path map likewise goes on only as an address, with no copy of its entries.
        /// </summary>
        internal unsafe void OnSignalPathsChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaBlockProxyOcaUint16_OcaSignalPathMap* signalPaths, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SignalPathsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)signalPaths, changeType);

        /// <summary>
        /// The parameter set identifier is handed on by address like the other two; only sessionID,
        /// emitterONo and changeType travel as values.
        /// </summary>
        internal unsafe void OnMostRecentParamSetIdentifierChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaLibVolIdentifier* mostRecentParamSetIdentifier, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "MostRecentParamSetIdentifierChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)mostRecentParamSetIdentifier, changeType);
    }
}
