using System.Collections.ObjectModel;
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes.Agent;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.DataTypes;
    /// <summary>
    /// This event occurs when the value of the NumericObserverList.ObservedProperties property changes.
    /// </summary>
    /// <para>
    ///<see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_observedProperties">OcaPD_observedProperties</see>
    ///</para>
    public sealed class OcaNumericObserverListObservedPropertiesChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the list object it was given as is; the caller decides whether that collection is
        /// a snapshot or a view.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaProperty> m_observedProperties;

        public System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaProperty> ObservedProperties { get { return m_observedProperties; } }

        /// <summary>
        /// Initialize Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListObservedPropertiesChangedEventArgs instance.
        /// </summary>
        /// <param name="sessionID">the ID of the session associated with the event.</param>
        /// <param name="context">Context associated with event subscription. Set in Subscribe method.</param>
        /// <param name="emitterONo">ONo of the object which emitted the event.</param>
        /// <param name="observedProperties">See <see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListObservedPropertiesChangedEventArgs.ObservedProperties">ObservedProperties property</see></param>
        /// <param name="changeType">Initialise the <see cref="PropertyChangedEventArgs.ChangeType"/>property.</param>
        internal OcaNumericObserverListObservedPropertiesChangedEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID  sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo  emitterONo,
            System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.Framework.OcaProperty>  observedProperties,
            Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :  base(sessionID, context, emitterONo, changeType)
        {
            // A null collection would be stored as given, so handlers should not assume the list
            // is non-null.
            m_observedProperties = observedProperties;

        }
    }
}
