
/*
 * Forwards six native property-change callbacks of a time source to OcaEventRaise.Raise, each
 * under its own fixed event name string. Every callback passes the same arguments in the same
 * order: the session ID, the context as an IntPtr, the emitter's object number, the new value and
 * the change type. Enum values such as availability, protocol, reference type and sync status go
 * through by value. The constructor only forwards its five arguments to the base class.
 */
namespace Oca.Occ.Proxies.Agents.Events
{
    using System;
    using OcaBoolean=Oca.Occ.DataTypes.OcaBoolean;
    using OcaONo=Oca.Occ.DataTypes.Framework.OcaONo;
    using OcaSessionID=Oca.Occ.DataTypes.Framework.OcaSessionID;
    using System.Runtime.CompilerServices;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    partial class OcaTimeSourceEventHandler
    {
        public OcaTimeSourceEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        internal unsafe void OnAvailabilityChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaTimeSourceAvailability availability, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "AvailabilityChanged", sessionID, (global::System.IntPtr)context, emitterONo, availability, changeType);

        internal unsafe void OnProtocolChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaTimeProtocol protocol, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ProtocolChanged", sessionID, (global::System.IntPtr)context, emitterONo, protocol, changeType);

        /// <summary>
        /// The SDP string parameters are not read here; only the pointer, cast to IntPtr, reaches
        /// Raise.
        /// </summary>
        internal unsafe void OnParametersChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaSDPString* parameters, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ParametersChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)parameters, changeType);

        internal unsafe void OnReferenceTypeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaTimeReferenceType referenceType, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ReferenceTypeChanged", sessionID, (global::System.IntPtr)context, emitterONo, referenceType, changeType);

        /// <summary>
        /// referenceID is handled the same way: its OcaString pointer is forwarded as an address,
        /// not as text.
        /// </summary>
        internal unsafe void OnReferenceIDChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* referenceID, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ReferenceIDChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)referenceID, changeType);

        internal unsafe void OnSyncStatusChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaTimeSourceSyncStatus syncStatus, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SyncStatusChanged", sessionID, (global::System.IntPtr)context, emitterONo, syncStatus, changeType);
    }
}
