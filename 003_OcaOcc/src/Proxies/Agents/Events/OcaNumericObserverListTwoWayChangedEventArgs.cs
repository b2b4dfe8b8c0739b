namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes.Agent;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.DataTypes;
    /// <summary>
    /// This event occurs when the value of the NumericObserverList.TwoWay property changes.
    /// </summary>
    /// <para>
    ///<see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_twoWay">OcaPD_twoWay</see>
    ///</para>
    public sealed class OcaNumericObserverListTwoWayChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Set only by the constructor, so the value stays the one reported when the event was
        /// raised.
        /// </summary>
        private Oca.Occ.DataTypes.OcaBoolean m_twoWay;

        public Oca.Occ.DataTypes.OcaBoolean TwoWay { get { return m_twoWay; } }

        /// <summary>
        /// Initialize Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListTwoWayChangedEventArgs instance.
        /// </summary>
        /// <param name="sessionID">the ID of the session associated with the event.</param>
        /// <param name="context">Context associated with event subscription. Set in Subscribe method.</param>
        /// <param name="emitterONo">ONo of the object which emitted the event.</param>
        /// <param name="twoWay">See <see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListTwoWayChangedEventArgs.TwoWay">TwoWay property</see></param>
        /// <param name="changeType">Initialise the <see cref="PropertyChangedEventArgs.ChangeType"/>property.</param>
        internal OcaNumericObserverListTwoWayChangedEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID  sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo  emitterONo,
            Oca.Occ.DataTypes.OcaBoolean  twoWay,
            Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :  base(sessionID, context, emitterONo, changeType)
        {
            // Stored as given; the type derives from PropertyChangedEventArgs, so ChangeType says
            // what kind of change this value reflects.
            m_twoWay = twoWay;

        }
    }
}
