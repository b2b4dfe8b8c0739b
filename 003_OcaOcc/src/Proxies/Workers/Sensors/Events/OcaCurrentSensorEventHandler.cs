/*
 * Delivers current sensor reading changes to managed subscribers of ReadingChanged. Native code
 * enters through InternalOnReadingChanged with the reading as a float, and that method forwards it
 * to OnReadingChanged. OcaCurrentSensorReadingChangedEventArgs is the argument type the event
 * carries; it pairs an OcaCurrent reading with the fields PropertyChangedEventArgs holds.
 * Subscriptions live in one delegate field changed under a lock on the instance, and
 * raise_ReadingChanged snapshots that field before calling each subscriber in turn.
 */
#pragma warning disable 1591

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using System;
    using System.Runtime.CompilerServices;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;

    public sealed class OcaCurrentSensorReadingChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Immutable after construction, because only the internal constructor writes it.
        /// </summary>
        private OcaCurrent m_reading;

        public OcaCurrent Reading
        {
            get
            {
                return m_reading;
            }
        }

        internal OcaCurrentSensorReadingChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaCurrent reading, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            m_reading = reading;
        }
    }

    public partial class OcaCurrentSensorEventHandler : OcaSensorEventHandler
    {
        /// <summary>
        /// Null until the first subscription, and null again once the last one is removed.
        /// </summary>
        private EventHandler<OcaCurrentSensorReadingChangedEventArgs> m_readingChanged;

        protected OcaCurrentSensorEventHandler()
        {
        }

        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaCurrentSensorEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) :
            this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        public event EventHandler<OcaCurrentSensorReadingChangedEventArgs> ReadingChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_readingChanged = (EventHandler<OcaCurrentSensorReadingChangedEventArgs>)Delegate.Combine(m_readingChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removing a handler that was never added leaves the list unchanged. If it was
                // added twice, only the last occurrence is removed.
                m_readingChanged = (EventHandler<OcaCurrentSensorReadingChangedEventArgs>)Delegate.Remove(m_readingChanged, value);
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        protected void raise_ReadingChanged(object sender, OcaCurrentSensorReadingChangedEventArgs e)
        {
            EventHandler<OcaCurrentSensorReadingChangedEventArgs> handler = m_readingChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// The reading arrives as a native float and goes, with the other arguments, to
        /// OnReadingChanged.
        /// </summary>
        internal unsafe void InternalOnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float reading, global::OcaPropertyChangeType changeType)
        {
            OnReadingChanged(sessionID, context, emitterONo, reading, changeType);
        }
    }
}
