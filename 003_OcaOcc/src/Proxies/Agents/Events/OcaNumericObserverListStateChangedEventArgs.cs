namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes.Agent;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.DataTypes;
    /// <summary>
    /// This event occurs when the state changes. Even though it
    /// generally happens when the state is enabled and the input
    /// crosses the threshold, that is not always the case. For
    /// instance, upon startup, the state will be initialized to
    /// whichever state the input data is in, but this won't trigger
    /// an event until the state actually changes.
    /// </summary>
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaEventDescriptorDefines.OcaED_observed">OcaED_observed::OcaED_observed</see>
    public sealed class OcaNumericObserverListStateChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Set only by the constructor, so the value seen by handlers is always the one in the
        /// notification.
        /// </summary>
        private Oca.Occ.DataTypes.Agent.OcaObserverState m_state;

        /// <summary>
        /// Indicates that the current 'state' is the opposite of what you
        /// would expect based on how you set up the object. E.g. if you
        /// were observing a numeric value to be less than some threshold,
        /// and the current value was greater than that threshold, this
        /// would be equal to true.
        /// </summary>
        public Oca.Occ.DataTypes.Agent.OcaObserverState State { get { return m_state; } }

        /// <summary>
        /// Initialize Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListStateChangedEventArgs instance.
        /// </summary>
        /// <param name="sessionID">the ID of the session associated with the event.</param>
        /// <param name="context">Context associated with event subscription. Set in Subscribe method.</param>
        /// <param name="emitterONo">ONo of the object which emitted the event.</param>
        /// <param name="state">See <see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListStateChangedEventArgs.State">State property</see></param>
        /// <param name="changeType">Initialise the <see cref="PropertyChangedEventArgs.ChangeType"/>property.</param>
        internal OcaNumericObserverListStateChangedEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID  sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo  emitterONo,
            Oca.Occ.DataTypes.Agent.OcaObserverState  state,
            Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :  base(sessionID, context, emitterONo, changeType)
        {
            // The state is stored as received; a first state found at startup does not produce one
            // of these events.
            m_state = state;

        }
    }
}
