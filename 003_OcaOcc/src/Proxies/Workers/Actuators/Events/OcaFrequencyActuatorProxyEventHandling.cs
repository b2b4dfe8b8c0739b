using System;


namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// An OCA event arguments instance representing a change to the Frequency property to OcaFrequencyActuatorProxy object instances.
    /// </summary>
    public sealed class OcaFrequencyActuatorFrequencyChangedEventArgs : PropertyChangedEventArgs
    {
        // Properties
        /// <summary>
        /// The new Frequency property value.
        /// </summary>
        private OcaFrequency m_frequency;
        /// <summary>
        /// Read-only, so handlers cannot change the frequency that later handlers see.
        /// </summary>
        public OcaFrequency Frequency
        {
            get
            {
                return m_frequency;
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates these arguments; the common fields go to the
        /// base class.
        /// </summary>
        internal OcaFrequencyActuatorFrequencyChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaFrequency frequency, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            m_frequency = frequency;
        }
    }

    /// <summary>
    /// A class representing a typed OCA event handler for OcaFrequencyActuatorProxy object instances.
    /// </summary>
    public partial class OcaFrequencyActuatorEventHandler : OcaActuatorEventHandler
    {
        /// <summary>
        /// OCA's low level implementation of event handler for OcaFrequencyActuatorProxy object instances.
        /// This constructor is protected because an OcaFrequencyActuatorEventHandler cannot be directly instantiated.
        /// </summary>
        protected OcaFrequencyActuatorEventHandler()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFrequencyActuatorEventHandler"/> class.
        /// Do not use this API in new code as it will force you to use the deprecated Director singleton.
        /// Use the constructor version that accepts a reference to an IOcaDirector instance instead.
        /// </summary>
        /// <param name="objectNumber">The object number for the OcaFrequencyActuatorProxy object instance.</param>
        /// <param name="lockable">True if the OcaFrequencyActuatorProxy object instance is lockable; otherwise false.</param>
        /// <param name="role">The role of the OcaFrequencyActuatorProxy object instance within the object containment hierarchy of this device.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaFrequencyActuatorEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        // Property events
        /// <summary>
        /// An event that is raised whenever the Frequency property changes to OcaFrequencyActuatorProxy object instances in the system.
        /// </summary>
        public event EventHandler<OcaFrequencyActuatorFrequencyChangedEventArgs> FrequencyChanged;

        protected void raise_FrequencyChanged(Object value0, OcaFrequencyActuatorFrequencyChangedEventArgs value1)
        {
            // The delegate is read once so that the check and the call use the same delegate.
            EventHandler<OcaFrequencyActuatorFrequencyChangedEventArgs> handler = FrequencyChanged;
            if (null != handler)
            {
                // Handlers run in order on the delivering thread; an exception stops the rest.
                handler(value0, value1);
            }
        }

        // Native event interface
        /// <summary>
        /// Called by OCF when the Frequency property changes to OcaFrequencyActuatorProxy object instances in the system.
        /// </summary>
        /// <param name="sessionID">The OCA session ID.</param>
        /// <param name="context">The context structure of the change event.</param>
        /// <param name="emitterONo">The object number of the object that raised this change event.</param>
        /// <param name="frequency">The new Frequency property value.</param>
        /// <param name="changeType">The change event type.</param>
        internal unsafe void InternalOnFrequencyChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, float frequency, OcaPropertyChangeType changeType)
        {
            // The frequency arrives as a raw float and is passed on as it is.
            OnFrequencyChanged(sessionID, context, emitterONo, frequency, changeType);
        }
    }
}
