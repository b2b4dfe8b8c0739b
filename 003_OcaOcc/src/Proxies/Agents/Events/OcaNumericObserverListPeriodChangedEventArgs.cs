namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes.Agent;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.DataTypes;
    /// <summary>
    /// This event occurs when the value of the NumericObserverList.Period property changes.
    /// </summary>
    /// <para>
    ///<see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_period">OcaPD_period</see>
    ///</para>
    public sealed class OcaNumericObserverListPeriodChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Set only by the constructor; holds the period as reported by the device.
        /// </summary>
        private Oca.Occ.DataTypes.Worker.OcaTimeInterval m_period;

        public Oca.Occ.DataTypes.Worker.OcaTimeInterval Period { get { return m_period; } }

        /// <summary>
        /// Initialize Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListPeriodChangedEventArgs instance.
        /// </summary>
        /// <param name="sessionID">the ID of the session associated with the event.</param>
        /// <param name="context">Context associated with event subscription. Set in Subscribe method.</param>
        /// <param name="emitterONo">ONo of the object which emitted the event.</param>
        /// <param name="period">See <see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListPeriodChangedEventArgs.Period">Period property</see></param>
        /// <param name="changeType">Initialise the <see cref="PropertyChangedEventArgs.ChangeType"/>property.</param>
        internal OcaNumericObserverListPeriodChangedEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID  sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo  emitterONo,
            Oca.Occ.DataTypes.Worker.OcaTimeInterval  period,
            Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :  base(sessionID, context, emitterONo, changeType)
        {
            // Stored as given; on the sending side the period travels as a float, so its precision
            // matches that of the native value.
            m_period = period;

        }
    }
}
