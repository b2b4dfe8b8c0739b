namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes.Agent;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.DataTypes;
    /// <summary>
    /// This event occurs when the value of the NumericObserverList.Threshold property changes.
    /// </summary>
    /// <para>
    ///<see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_threshold">OcaPD_threshold</see>
    ///</para>
    public sealed class OcaNumericObserverListThresholdChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Set only by the constructor, so every handler of one event sees the same threshold.
        /// </summary>
        private Oca.Occ.DataTypes.OcaFloat64 m_threshold;

        public Oca.Occ.DataTypes.OcaFloat64 Threshold { get { return m_threshold; } }

        /// <summary>
        /// Initialize Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListThresholdChangedEventArgs instance.
        /// </summary>
        /// <param name="sessionID">the ID of the session associated with the event.</param>
        /// <param name="context">Context associated with event subscription. Set in Subscribe method.</param>
        /// <param name="emitterONo">ONo of the object which emitted the event.</param>
        /// <param name="threshold">See <see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListThresholdChangedEventArgs.Threshold">Threshold property</see></param>
        /// <param name="changeType">Initialise the <see cref="PropertyChangedEventArgs.ChangeType"/>property.</param>
        internal OcaNumericObserverListThresholdChangedEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID  sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo  emitterONo,
            Oca.Occ.DataTypes.OcaFloat64  threshold,
            Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :  base(sessionID, context, emitterONo, changeType)
        {
            // Copies the struct value, so later changes on the device do not alter an event that
            // has already been raised.
            m_threshold = threshold;

        }
    }
}
