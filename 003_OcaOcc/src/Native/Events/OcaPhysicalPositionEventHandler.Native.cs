/*
 * Relays the native position-descriptor callback to OcaEventRaise.Raise under the name
 * "PositionDescriptorChanged", forwarding both pointers as IntPtr addresses.
 */
using System;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    partial class OcaPhysicalPositionEventHandler
    {
        /// <summary>
        /// Hands all five arguments unchanged to the base constructor.
        /// </summary>
        public OcaPhysicalPositionEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The descriptor is passed by address only and is not read here.
        /// </summary>
        internal unsafe void OnPositionDescriptorChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaPositionDescriptor* positionDescriptor, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "PositionDescriptorChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)positionDescriptor, changeType);
    }
}
