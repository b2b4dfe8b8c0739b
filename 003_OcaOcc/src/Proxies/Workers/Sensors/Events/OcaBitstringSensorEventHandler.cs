/*
 * Exposes a BitstringChanged event on a bitstring sensor event handler, and gives native code an
 * entry point for bitstring change notifications. Subscriptions are kept in one multicast delegate
 * field, guarded by a lock on the instance. raise_BitstringChanged reads that field once and
 * invokes each subscriber synchronously.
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

    public partial class OcaBitstringSensorEventHandler : OcaBasicSensorEventHandler
    {
        /// <summary>
        /// Holds all subscribers as one multicast delegate, and is null when there are none.
        /// </summary>
        private EventHandler<OcaBitstringSensorBitstringChangedEventArgs> m_bitstringChanged;

        protected OcaBitstringSensorEventHandler()
        {
        }

        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaBitstringSensorEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) :
            this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        public event EventHandler<OcaBitstringSensorBitstringChangedEventArgs> BitstringChanged
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // each other's updates to the field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                m_bitstringChanged = (EventHandler<OcaBitstringSensorBitstringChangedEventArgs>)Delegate.Combine(m_bitstringChanged, value);
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                m_bitstringChanged = (EventHandler<OcaBitstringSensorBitstringChangedEventArgs>)Delegate.Remove(m_bitstringChanged, value);
                GC.KeepAlive(this);
            }
        }

        [SpecialName]
        protected void raise_BitstringChanged(object sender, OcaBitstringSensorBitstringChangedEventArgs e)
        {
            // Copying to a local first means a remove on another thread, between the null test and
            // the call, cannot make the invocation hit null.
            EventHandler<OcaBitstringSensorBitstringChangedEventArgs> handler = m_bitstringChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        internal unsafe void InternalOnBitstringChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaBitstring* bitstring, global::OcaPropertyChangeType changeType)
        {
            // Passes the session ID, context pointer, emitter object number, bitstring pointer and
            // change type to OnBitstringChanged unchanged.
            OnBitstringChanged(sessionID, context, emitterONo, bitstring, changeType);
        }
    }
}
