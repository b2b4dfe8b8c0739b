/*
 * Relays native property-change callbacks of a block factory to OcaEventRaise.Raise, covering
 * proto ports, proto members, proto signal paths and global type, plus a constructor that forwards
 * to the base. Unlike the other handlers, these callbacks dereference their pointer arguments.
 * They pass the native structures themselves as values rather than IntPtr addresses, so each
 * pointer is read during the call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.BlockMatrix.Events
{
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.Proxies.Workers.Events;
    partial class OcaBlockFactoryEventHandler
    {
        public OcaBlockFactoryEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// *context and *protoPorts read the structs when the call runs, so Raise receives copies
        /// of the OcaBlob and proto port list rather than pointers; both pointers must be valid at
        /// that moment.
        /// </summary>
        internal unsafe void OnProtoPortsChanged(UInt16 sessionID, global::OcaBlob *context, UInt32 emitterONo, global::OcaBlockFactoryProxyOcaProtoPortList *protoPorts, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ProtoPortsChanged", sessionID, *context, emitterONo, *protoPorts, changeType);

        /// <summary>
        /// The proto member list struct is copied out of native memory in the same way before Raise
        /// sees it.
        /// </summary>
        internal unsafe void OnProtoMembersChanged(UInt16 sessionID, global::OcaBlob *context, UInt32 emitterONo, global::OcaBlockFactoryProxyOcaProtoObjectIdentificationList *protoMembers, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ProtoMembersChanged", sessionID, *context, emitterONo, *protoMembers, changeType);

        /// <summary>
        /// The proto signal path map struct is copied the same way, together with the context blob.
        /// </summary>
        internal unsafe void OnProtoSignalPathsChanged(UInt16 sessionID, global::OcaBlob *context, UInt32 emitterONo, global::OcaBlockFactoryProxyOcaUint16_OcaProtoSignalPathMap *protoSignalPaths, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ProtoSignalPathsChanged", sessionID, *context, emitterONo, *protoSignalPaths, changeType);

        /// <summary>
        /// The global block type identifier is dereferenced and passed as a value; sessionID,
        /// emitterONo and changeType pass through unchanged.
        /// </summary>
        internal unsafe void OnGlobalTypeChanged(UInt16 sessionID, global::OcaBlob *context, UInt32 emitterONo, global::OcaGlobalBlockTypeIdentifier *globalType, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "GlobalTypeChanged", sessionID, *context, emitterONo, *globalType, changeType);
    }
}
