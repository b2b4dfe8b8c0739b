namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes.Agent;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.DataTypes;
    /// <summary>
    /// This event occurs when the value of the NumericObserverList.Hysteresis property changes.
    /// </summary>
    /// <para>
    ///<see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_hysteresis">OcaPD_hysteresis</see>
    ///</para>
    public sealed class OcaNumericObserverListHysteresisChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Set only by the constructor; holds the device's hysteresis at the time of the
        /// notification.
        /// </summary>
        private Oca.Occ.DataTypes.OcaFloat64 m_hysteresis;

        public Oca.Occ.DataTypes.OcaFloat64 Hysteresis { get { return m_hysteresis; } }

        /// <summary>
        /// Initialize Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListHysteresisChangedEventArgs instance.
        /// </summary>
        /// <param name="sessionID">the ID of the session associated with the event.</param>
        /// <param name="context">Context associated with event subscription. Set in Subscribe method.</param>
        /// <param name="emitterONo">ONo of the object which emitted the event.</param>
        /// <param name="hysteresis">See <see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListHysteresisChangedEventArgs.Hysteresis">Hysteresis property</see></param>
        /// <param name="changeType">Initialise the <see cref="PropertyChangedEventArgs.ChangeType"/>property.</param>
        internal OcaNumericObserverListHysteresisChangedEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID  sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo  emitterONo,
            Oca.Occ.DataTypes.OcaFloat64  hysteresis,
            Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :  base(sessionID, context, emitterONo, changeType)
        {
            // Stored without checking the range, so a reported value is not checked against the
            // 0.0 lower bound.
            m_hysteresis = hysteresis;

        }
    }
}
