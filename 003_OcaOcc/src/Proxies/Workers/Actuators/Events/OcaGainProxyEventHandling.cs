using System;


namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// An OCA event arguments instance representing a change to the Gain property to OcaGainProxy object instances.
    /// </summary>
    public sealed class OcaGainGainChangedEventArgs : PropertyChangedEventArgs
    {
        // Properties
        /// <summary>
        /// The new Gain property value.
        /// </summary>
        private OcaDB m_gain;
        /// <summary>
        /// Read-only, so all handlers see the same gain.
        /// </summary>
        public OcaDB Gain
        {
            get
            {
                return m_gain;
            }
        }

        /// <summary>
        /// Only this assembly creates these arguments; the session, context, emitter and change
        /// type go to the base class.
        /// </summary>
        internal OcaGainGainChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaDB gain, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            m_gain = gain;
        }
    }

    /// <summary>
    /// A class representing a typed OCA event handler for OcaGainProxy object instances.
    /// </summary>
    public partial class OcaGainEventHandler : OcaActuatorEventHandler
    {
        /// <summary>
        /// OCA's low level implementation of event handler for OcaGainProxy object instances.
        /// This constructor is protected because an OcaGainEventHandler cannot be directly instantiated.
        /// </summary>
        protected OcaGainEventHandler()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaGainEventHandler"/> class.
        /// Do not use this API in new code as it will force you to use the deprecated Director singleton.
        /// Use the constructor version that accepts a reference to an IOcaDirector instance instead.
        /// </summary>
        /// <param name="objectNumber">The object number for the OcaGainProxy object instance.</param>
        /// <param name="lockable">True if the OcaGainProxy object instance is lockable; otherwise false.</param>
        /// <param name="role">The role of the OcaGainProxy object instance within the object containment hierarchy of this device.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaGainEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        // Property events
        /// <summary>
        /// An event that is raised whenever the Gain property changes to OcaGainProxy object instances in the system.
        /// </summary>
        public event EventHandler<OcaGainGainChangedEventArgs> GainChanged;

        protected void raise_GainChanged(Object value0, OcaGainGainChangedEventArgs value1)
        {
            // A local copy of the delegate prevents a null call if the last subscriber leaves
            // between the check and the call.
            EventHandler<OcaGainGainChangedEventArgs> handler = GainChanged;
            if (null != handler)
            {
                // Handlers run in order, and an exception stops the rest from running.
                handler(value0, value1);
            }
        }

        // Native event interface
        /// <summary>
        /// Called by OCF when the Gain property changes to OcaGainProxy object instances in the system.
        /// </summary>
        /// <param name="sessionID">The OCA session ID.</param>
        /// <param name="context">The context structure of the change event.</param>
        /// <param name="emitterONo">The object number of the object that raised this change event.</param>
        /// <param name="gain">The new Gain property value.</param>
        /// <param name="changeType">The change event type.</param>
        internal unsafe void InternalOnGainChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, float gain, OcaPropertyChangeType changeType)
        {
            // The gain arrives as a raw float and is passed on unchanged.
            OnGainChanged(sessionID, context, emitterONo, gain, changeType);
        }
    }
}
