/*
 * Routes float32 sensor reading changes from native callbacks to managed ReadingChanged
 * subscribers. InternalOnReadingChanged receives the native arguments and hands them to
 * OnReadingChanged. OcaFloat32SensorReadingChangedEventArgs is what subscribers receive; it
 * exposes the reading next to the session, context, emitter and change type held by
 * PropertyChangedEventArgs. The add and remove accessors lock on the instance while rebuilding the
 * delegate field, and raise_ReadingChanged reads that field once before invoking it.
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

    public sealed class OcaFloat32SensorReadingChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaFloat32 m_reading;

        public OcaFloat32 Reading
        {
            get
            {
                return m_reading;
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates these arguments. The reading is stored as given.
        /// </summary>
        internal OcaFloat32SensorReadingChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaFloat32 reading, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType)
        {
            m_reading = reading;
        }
    }

    public partial class OcaFloat32SensorEventHandler : OcaBasicSensorEventHandler
    {
        /// <summary>
        /// Replaced on each add or remove rather than changed in place, because delegates are
        /// immutable. A reader sees either the old list or the new one.
        /// </summary>
        private EventHandler<OcaFloat32SensorReadingChangedEventArgs> m_readingChanged;

        protected OcaFloat32SensorEventHandler()
        {
        }

        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaFloat32SensorEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) :
            this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        public event EventHandler<OcaFloat32SensorReadingChangedEventArgs> ReadingChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine appends, so subscribers run in the order they subscribed.
                // Adding the same handler twice makes it run twice.
                m_readingChanged = (EventHandler<OcaFloat32SensorReadingChangedEventArgs>)Delegate.Combine(m_readingChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_readingChanged = (EventHandler<OcaFloat32SensorReadingChangedEventArgs>)Delegate.Remove(m_readingChanged, value);
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        protected void raise_ReadingChanged(object sender, OcaFloat32SensorReadingChangedEventArgs e)
        {
            EventHandler<OcaFloat32SensorReadingChangedEventArgs> handler = m_readingChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Forwards the native float reading and the other arguments to OnReadingChanged unchanged.
        /// </summary>
        internal unsafe void InternalOnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float reading, global::OcaPropertyChangeType changeType)
        {
            OnReadingChanged(sessionID, context, emitterONo, reading, changeType);
        }
    }
}
