/*
 * Turns the native mute-state callback into an OcaEventRaise.Raise call named "StateChanged",
 * passing the context pointer as an IntPtr and the state and change type as plain values.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
    partial class OcaMuteEventHandler
    {
        /// <summary>
        /// Hands its five arguments unchanged to the base constructor.
        /// </summary>
        public OcaMuteEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// Only context is a pointer here; state is an enum value and needs no cast.
        /// </summary>
        internal unsafe void OnStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, Oca.Occ.DataTypes.Worker.OcaMuteState state, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StateChanged", sessionID, (global::System.IntPtr)context, emitterONo, state, changeType);
    }
}
