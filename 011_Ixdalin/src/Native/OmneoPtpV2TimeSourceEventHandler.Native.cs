/*
 * Turns native property-change callbacks of a PTP time source into events. Each On... method tags
 * its value with a fixed event name and passes it to OcaEventRaise.Raise, together with the
 * session ID, context pointer, emitter object number and change type. The constructor calls
 * OmneoMethodIDs.Ensure before the handler is used.
 */
using System;

namespace Ixdalin.Omneo.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoPtpV2TimeSourceEventHandler
    {
        public OmneoPtpV2TimeSourceEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
            // The other Omneo event handler constructors make the same call.
            OmneoMethodIDs.Ensure();
        }

        /// <summary>
        /// Converts the native context pointer to IntPtr and boxes the value as object, so one path
        /// serves every value type used below.
        /// </summary>
        private unsafe void Raise(string name, ushort sessionID, global::OcaBlob* context, uint emitterONo, object value, OcaPropertyChangeType changeType)
        {
            OcaEventRaise.Raise(this, name, sessionID, (IntPtr)context, emitterONo, value, changeType);
        }

        /// <summary>
        /// The short parameters map by position onto Raise's sessionID, context, emitterONo and
        /// changeType.
        /// </summary>
        internal unsafe void OnModeChanged(ushort s, global::OcaBlob* c, uint e, OmneoPtpv2Mode mode, OcaPropertyChangeType t) { Raise("ModeChanged", s, c, e, mode, t); }
        internal unsafe void OnSlaveOnlyChanged(ushort s, global::OcaBlob* c, uint e, bool slaveOnly, OcaPropertyChangeType t) { Raise("SlaveOnlyChanged", s, c, e, slaveOnly, t); }
        internal unsafe void OnPriority1Changed(ushort s, global::OcaBlob* c, uint e, byte priority, OcaPropertyChangeType t) { Raise("Priority1Changed", s, c, e, priority, t); }
        internal unsafe void OnPriority2Changed(ushort s, global::OcaBlob* c, uint e, byte priority, OcaPropertyChangeType t) { Raise("Priority2Changed", s, c, e, priority, t); }
        internal unsafe void OnDomainNumberChanged(ushort s, global::OcaBlob* c, uint e, byte domainNumber, OcaPropertyChangeType t) { Raise("DomainNumberChanged", s, c, e, domainNumber, t); }
        /// <summary>
        /// The interval values stay signed here, unlike the byte form the device model stores.
        /// </summary>
        internal unsafe void OnSyncIntervalChanged(ushort s, global::OcaBlob* c, uint e, sbyte syncInterval, OcaPropertyChangeType t) { Raise("SyncIntervalChanged", s, c, e, syncInterval, t); }
        internal unsafe void OnAnnounceIntervalChanged(ushort s, global::OcaBlob* c, uint e, sbyte announceInterval, OcaPropertyChangeType t) { Raise("AnnounceIntervalChanged", s, c, e, announceInterval, t); }
        internal unsafe void OnMulticastPortTtlChanged(ushort s, global::OcaBlob* c, uint e, byte ttl, OcaPropertyChangeType t) { Raise("MulticastPortTtlChanged", s, c, e, ttl, t); }
    }
}
