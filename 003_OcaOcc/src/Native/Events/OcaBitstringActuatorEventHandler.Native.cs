/*
 * Adds to the partial OcaBitstringActuatorEventHandler a constructor that forwards its arguments
 * to the base class. It also adds a callback that relays bitstring property changes from native
 * code to OcaEventRaise.Raise.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    partial class OcaBitstringActuatorEventHandler
    {
        public OcaBitstringActuatorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// Both the context blob and the new bitstring are passed to Raise as IntPtr addresses, so
        /// the native bitstring is neither read nor copied here; the literal name BitstringChanged
        /// tags the event.
        /// </summary>
        internal unsafe void OnBitstringChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaBitstring* bitstring, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "BitstringChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)bitstring, changeType);
    }
}
