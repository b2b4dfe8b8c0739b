/*
 * Relays the switch's native changes to OcaEventRaise.Raise. The selected position goes by value,
 * while the position names and enable flags arrive as native list pointers and are passed as
 * IntPtr addresses.
 */
using System;
using System.Collections.ObjectModel;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies;
    using Oca.Ocf.Interfaces;
    partial class OcaSwitchEventHandler
    {
        /// <summary>
        /// Only forwards to the base constructor.
        /// </summary>
        public OcaSwitchEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The position is an unsigned 16-bit number passed unchanged; for instance, position 2
        /// reaches Raise as 2, with no range check here.
        /// </summary>
        internal unsafe void OnPositionChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort position, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "PositionChanged", sessionID, (global::System.IntPtr)context, emitterONo, position, changeType);

        /// <summary>
        /// The names list pointer's address is relayed, and the strings behind it are not read
        /// here.
        /// </summary>
        internal unsafe void OnPositionNamesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaSwitchProxyOcaStringList* positionNames, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "PositionNamesChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)positionNames, changeType);

        /// <summary>
        /// Enable flags use a separate boolean list type but the same address-only relay.
        /// </summary>
        internal unsafe void OnPositionEnableChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaSwitchProxyOcaBooleanList* positionEnable, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "PositionEnableChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)positionEnable, changeType);
    }
}
