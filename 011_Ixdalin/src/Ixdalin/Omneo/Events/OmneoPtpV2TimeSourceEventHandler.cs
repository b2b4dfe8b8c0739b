/*
 * Exposes eight property-change notifications of a PTPv2 time source as .NET events on a handler
 * derived from OcaTimeSourceEventHandler. Native notifications enter through the internal
 * InternalOn… methods, which pass their raw arguments unchanged to the matching On… methods. The
 * protected raise_… methods invoke whatever handlers are subscribed to the event with the same
 * suffix. Every event, raise method and callback follows one shape, so each property is handled
 * the same way. The protected constructor only calls the base constructor, and the public
 * constructor is marked obsolete.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

using System.Runtime.InteropServices;



namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Agents.Events;
    using Oca.Occ.Proxies.Events;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;

    public partial class OmneoPtpV2TimeSourceEventHandler : OcaTimeSourceEventHandler
    {
        /// <summary>
        /// Each event below has a protected raise_ method with the same suffix, and its subscribers
        /// run only when that method is called.
        /// </summary>
        public event EventHandler<OmneoPtpV2TimeSourceModeChangedEventArgs> ModeChanged;
        [SpecialName]
        protected void raise_ModeChanged(System.Object value0, Ixdalin.Omneo.Events.OmneoPtpV2TimeSourceModeChangedEventArgs value1)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException.
            EventHandler<OmneoPtpV2TimeSourceModeChangedEventArgs> eh = ModeChanged;
            // With no subscribers the field is null, and the raise does nothing.
            if(eh != null)
            {
                // Handlers run synchronously on the calling thread in subscription order. An
                // exception from one handler skips the handlers after it and propagates to the
                // caller of raise_ModeChanged.
                eh(value0, value1);
            }
        }
        public event EventHandler<OmneoPtpV2TimeSourceSlaveOnlyChangedEventArgs> SlaveOnlyChanged;
        [SpecialName]
        protected void raise_SlaveOnlyChanged(System.Object value0, Ixdalin.Omneo.Events.OmneoPtpV2TimeSourceSlaveOnlyChangedEventArgs value1)
        {
            // Uses the same local-copy and null-check pattern as raise_ModeChanged, and so does
            // every raise_ method after it.
            EventHandler<OmneoPtpV2TimeSourceSlaveOnlyChangedEventArgs> eh = SlaveOnlyChanged;
            if(eh != null)
            {
                eh(value0, value1);
            }
        }
        public event EventHandler<OmneoPtpV2TimeSourcePriority1ChangedEventArgs> Priority1Changed;
        [SpecialName]
        protected void raise_Priority1Changed(System.Object value0, Ixdalin.Omneo.Events.OmneoPtpV2TimeSourcePriority1ChangedEventArgs value1)
        {
            EventHandler<OmneoPtpV2TimeSourcePriority1ChangedEventArgs> eh = Priority1Changed;
            if(eh != null)
            {
                eh(value0, value1);
            }
        }
        public event EventHandler<OmneoPtpV2TimeSourcePriority2ChangedEventArgs> Priority2Changed;
        [SpecialName]
        protected void raise_Priority2Changed(System.Object value0, Ixdalin.Omneo.Events.OmneoPtpV2TimeSourcePriority2ChangedEventArgs value1)
        {
            EventHandler<OmneoPtpV2TimeSourcePriority2ChangedEventArgs> eh = Priority2Changed;
            if(eh != null)
            {
                eh(value0, value1);
            }
        }
        public event EventHandler<OmneoPtpV2TimeSourceDomainNumberChangedEventArgs> DomainNumberChanged;
        [SpecialName]
        protected void raise_DomainNumberChanged(System.Object value0, Ixdalin.Omneo.Events.OmneoPtpV2TimeSourceDomainNumberChangedEventArgs value1)
        {
            EventHandler<OmneoPtpV2TimeSourceDomainNumberChangedEventArgs> eh = DomainNumberChanged;
            if(eh != null)
            {
                eh(value0, value1);
            }
        }
        public event EventHandler<OmneoPtpV2TimeSourceSyncIntervalChangedEventArgs> SyncIntervalChanged;
        [SpecialName]
        protected void raise_SyncIntervalChanged(System.Object value0, Ixdalin.Omneo.Events.OmneoPtpV2TimeSourceSyncIntervalChangedEventArgs value1)
        {
            EventHandler<OmneoPtpV2TimeSourceSyncIntervalChangedEventArgs> eh = SyncIntervalChanged;
            if(eh != null)
            {
                eh(value0, value1);
            }
        }
        public event EventHandler<OmneoPtpV2TimeSourceAnnounceIntervalChangedEventArgs> AnnounceIntervalChanged;
        [SpecialName]
        protected void raise_AnnounceIntervalChanged(System.Object value0, Ixdalin.Omneo.Events.OmneoPtpV2TimeSourceAnnounceIntervalChangedEventArgs value1)
        {
            EventHandler<OmneoPtpV2TimeSourceAnnounceIntervalChangedEventArgs> eh = AnnounceIntervalChanged;
            if(eh != null)
            {
                eh(value0, value1);
            }
        }
        public event EventHandler<OmneoPtpV2TimeSourceMulticastPortTtlChangedEventArgs> MulticastPortTtlChanged;
        [SpecialName]
        protected void raise_MulticastPortTtlChanged(System.Object value0, Ixdalin.Omneo.Events.OmneoPtpV2TimeSourceMulticastPortTtlChangedEventArgs value1)
        {
            EventHandler<OmneoPtpV2TimeSourceMulticastPortTtlChangedEventArgs> eh = MulticastPortTtlChanged;
            if(eh != null)
            {
                eh(value0, value1);
            }
        }

#region events
        ///
        /// <replaces_original_docs />
        ///
        protected OmneoPtpV2TimeSourceEventHandler()
            : base()
        {
        }

        ///
        /// <replaces_original_docs />
        ///
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoPtpV2TimeSourceEventHandler(OcaONo objectNumber,
                                                OcaBoolean lockable,
                                                OcaString role)
            : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }
#endregion
#region events
        /// <summary>
        /// This is the entry point for the native mode-change notification. The session arrives as
        /// a raw UInt16, the emitter object number as a raw UInt32 and the context as a pointer to
        /// a native OcaBlob. All five arguments go to OnModeChanged unchanged, with no conversion
        /// or validation here.
        /// </summary>
        internal unsafe void InternalOnModeChanged(UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, Ixdalin.Omneo.OmneoPtpv2Mode mode, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
        {
            this.OnModeChanged(sessionID, context, emitterONo, mode, changeType);
        }
        /// <summary>
        /// slaveOnly is marked for marshaling as a one-byte boolean (UnmanagedType.U1) rather than
        /// the default four-byte BOOL.
        /// </summary>
        internal unsafe void InternalOnSlaveOnlyChanged(UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, [MarshalAs(UnmanagedType.U1)] System.Boolean slaveOnly, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
        {
            this.OnSlaveOnlyChanged(sessionID, context, emitterONo, slaveOnly, changeType);
        }
        /// <summary>
        /// The Priority1 and Priority2 callbacks share one signature. The whole Byte range from 0
        /// to 255 is passed on without checks.
        /// </summary>
        internal unsafe void InternalOnPriority1Changed(UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, Byte priority, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
        {
            this.OnPriority1Changed(sessionID, context, emitterONo, priority, changeType);
        }
        internal unsafe void InternalOnPriority2Changed(UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, Byte priority, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
        {
            this.OnPriority2Changed(sessionID, context, emitterONo, priority, changeType);
        }
        /// <summary>
        /// domainNumber is an unsigned Byte, so values from 0 to 255 are forwarded unchecked.
        /// </summary>
        internal unsafe void InternalOnDomainNumberChanged(UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, Byte domainNumber, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
        {
            this.OnDomainNumberChanged(sessionID, context, emitterONo, domainNumber, changeType);
        }
        /// <summary>
        /// The sync and announce intervals are signed bytes, so values from -128 to 127 reach the
        /// On… method, and negative values are forwarded as they are.
        /// </summary>
        internal unsafe void InternalOnSyncIntervalChanged(UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, SByte syncInterval, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
        {
            this.OnSyncIntervalChanged(sessionID, context, emitterONo, syncInterval, changeType);
        }
        internal unsafe void InternalOnAnnounceIntervalChanged(UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, SByte announceInterval, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
        {
            this.OnAnnounceIntervalChanged(sessionID, context, emitterONo, announceInterval, changeType);
        }
        /// <summary>
        /// ttl is an unsigned Byte and is forwarded unchecked. As in every callback here, the
        /// context pointer is only passed on and is never dereferenced in this class.
        /// </summary>
        internal unsafe void InternalOnMulticastPortTtlChanged(UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, Byte ttl, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
        {
            this.OnMulticastPortTtlChanged(sessionID, context, emitterONo, ttl, changeType);
        }
#endregion
    }
}
