/*
 * Forwards five kinds of native property-change callbacks for a worker to OcaEventRaise.Raise,
 * each tagged with a fixed event name string. Every callback hands on the same arguments in the
 * same order: the session ID, the context pointer as an IntPtr, the emitter's object number, the
 * new value and the change type. Boolean, uint and float values go through by value. The port list
 * and label arrive as native pointers and are passed on as IntPtr addresses that this code never
 * reads. The constructor only forwards its arguments to the base class.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    partial class OcaWorkerEventHandler
    {
        public OcaWorkerEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        internal unsafe void OnEnabledChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, System.Boolean enabled, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "EnabledChanged", sessionID, (global::System.IntPtr)context, emitterONo, enabled, changeType);

        /// <summary>
        /// Only the address of the native port list is forwarded; nothing here copies or reads the
        /// list.
        /// </summary>
        internal unsafe void OnPortsChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaWorkerProxyOcaPortList* ports, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "PortsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)ports, changeType);

        internal unsafe void OnLabelChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaString* label, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LabelChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)label, changeType);

        /// <summary>
        /// owner arrives as a plain uint object number rather than a pointer, so it is passed by
        /// value.
        /// </summary>
        internal unsafe void OnOwnerChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, System.UInt32 owner, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "OwnerChanged", sessionID, (global::System.IntPtr)context, emitterONo, owner, changeType);

        internal unsafe void OnLatencyChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, System.Single latency, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LatencyChanged", sessionID, (global::System.IntPtr)context, emitterONo, latency, changeType);
    }
}
