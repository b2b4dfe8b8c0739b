/*
 * Adds to the partial OcaAgentEventHandler a constructor that forwards its five arguments to the
 * base class. It also adds two native callbacks that hand property-change notices to
 * OcaEventRaise.Raise under a fixed event name.
 */
using System;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    partial class OcaAgentEventHandler
    {
        public OcaAgentEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The context and label pointers are cast to IntPtr, so Raise receives addresses rather
        /// than the native data itself; session, emitter and change type pass as received.
        /// </summary>
        internal unsafe void OnLabelChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* label, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LabelChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)label, changeType);

        /// <summary>
        /// The owner object number is a plain uint and goes to Raise by value, unlike the pointer
        /// arguments.
        /// </summary>
        internal unsafe void OnOwnerChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint owner, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "OwnerChanged", sessionID, (global::System.IntPtr)context, emitterONo, owner, changeType);
    }
}
