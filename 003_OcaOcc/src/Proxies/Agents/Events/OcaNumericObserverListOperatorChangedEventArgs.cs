namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes.Agent;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.DataTypes;
    /// <summary>
    /// This event occurs when the value of the NumericObserverList.Operator property changes.
    /// </summary>
    /// <para>
    ///<see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_operator">OcaPD_operator</see>
    ///</para>
    public sealed class OcaNumericObserverListOperatorChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Set only by the constructor; the enum arrives from the native layer unconverted.
        /// </summary>
        private Oca.Occ.DataTypes.Agent.OcaRelationalOperator m_oper;

        public Oca.Occ.DataTypes.Agent.OcaRelationalOperator Oper { get { return m_oper; } }

        /// <summary>
        /// Initialize Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListOperatorChangedEventArgs instance.
        /// </summary>
        /// <param name="sessionID">the ID of the session associated with the event.</param>
        /// <param name="context">Context associated with event subscription. Set in Subscribe method.</param>
        /// <param name="emitterONo">ONo of the object which emitted the event.</param>
        /// <param name="oper">See <see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListOperatorChangedEventArgs.Oper">Oper property</see></param>
        /// <param name="changeType">Initialise the <see cref="PropertyChangedEventArgs.ChangeType"/>property.</param>
        internal OcaNumericObserverListOperatorChangedEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID  sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo  emitterONo,
            Oca.Occ.DataTypes.Agent.OcaRelationalOperator  oper,
            Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :  base(sessionID, context, emitterONo, changeType)
        {
            // The operator is stored as received; an undefined enum value is not checked here.
            m_oper = oper;

        }
    }
}
