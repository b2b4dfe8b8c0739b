/*
 * Relays four native media clock callbacks to OcaEventRaise.Raise under their own event names:
 * availability, time source, offset and current rate. Availability, time source object number and
 * offset pass by value, while the rate arrives as a native pointer and is forwarded as an IntPtr
 * address.
 */
using System;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Clocking;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.DataTypes.Sampling;
    using Oca.Occ.Proxies.Agents;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
    partial class OcaMediaClock3EventHandler
    {
        /// <summary>
        /// Hands construction to the base class with its arguments unchanged.
        /// </summary>
        public OcaMediaClock3EventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The availability value is passed as the OcaMediaClockAvailability it arrives as, without
        /// any mapping.
        /// </summary>
        internal unsafe void OnAvailabilityChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaMediaClockAvailability availability, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "AvailabilityChanged", sessionID, (global::System.IntPtr)context, emitterONo, availability, changeType);

        /// <summary>
        /// The new time source is identified by a uint object number passed by value, not by a
        /// reference to the object.
        /// </summary>
        internal unsafe void OnTimeSourceONoChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint timeSourceONo, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "TimeSourceONoChanged", sessionID, (global::System.IntPtr)context, emitterONo, timeSourceONo, changeType);

        /// <summary>
        /// The offset is a full 64-bit unsigned value and is passed whole, with no conversion into
        /// another unit.
        /// </summary>
        internal unsafe void OnOffsetChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ulong offset, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "OffsetChanged", sessionID, (global::System.IntPtr)context, emitterONo, offset, changeType);

        /// <summary>
        /// currentRate points to an OcaMediaClockRate that this method does not read; Raise
        /// receives only its address, and a null pointer arrives as IntPtr.Zero.
        /// </summary>
        internal unsafe void OnCurrentRateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaMediaClockRate* currentRate, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "CurrentRateChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)currentRate, changeType);
    }
}
