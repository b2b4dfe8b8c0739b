using System;


namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// An OCA event arguments instance representing a change to the SampleRate property to OcaFilterPolynomialProxy object instances.
    /// </summary>
    public sealed class OcaFilterPolynomialSampleRateChangedEventArgs : PropertyChangedEventArgs
    {
        // Properties
        /// <summary>
        /// The new SampleRate property value.
        /// </summary>
        private OcaFrequency m_sampleRate;
        /// <summary>
        /// SampleRate is read-only, so a handler sees the value as it was when the event arguments
        /// were built and cannot change what later handlers receive.
        /// </summary>
        public OcaFrequency SampleRate
        {
            get
            {
                return m_sampleRate;
            }
        }

        /// <summary>
        /// The constructor is internal, so only this assembly builds these arguments; the session,
        /// context, emitter and change type go to the shared base and only the sample rate is kept
        /// here.
        /// </summary>
        internal OcaFilterPolynomialSampleRateChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaFrequency sampleRate, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            m_sampleRate = sampleRate;
        }
    }

    /// <summary>
    /// A class representing a typed OCA event handler for OcaFilterPolynomialProxy object instances.
    /// </summary>
    public partial class OcaFilterPolynomialEventHandler : OcaActuatorEventHandler
    {
        /// <summary>
        /// OCA's low level implementation of event handler for OcaFilterPolynomialProxy object instances.
        /// This constructor is protected because an OcaFilterPolynomialEventHandler cannot be directly instantiated.
        /// </summary>
        protected OcaFilterPolynomialEventHandler()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFilterPolynomialEventHandler"/> class.
        /// Do not use this API in new code as it will force you to use the deprecated Director singleton.
        /// Use the constructor version that accepts a reference to an IOcaDirector instance instead.
        /// </summary>
        /// <param name="objectNumber">The object number for the OcaFilterPolynomialProxy object instance.</param>
        /// <param name="lockable">True if the OcaFilterPolynomialProxy object instance is lockable; otherwise false.</param>
        /// <param name="role">The role of the OcaFilterPolynomialProxy object instance within the object containment hierarchy of this device.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaFilterPolynomialEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        // Property events
        /// <summary>
        /// An event that is raised whenever the A property changes to OcaFilterPolynomialProxy object instances in the system.
        /// </summary>
        public event EventHandler<OcaFilterPolynomialAChangedEventArgs> AChanged;

        protected void raise_AChanged(Object value0, OcaFilterPolynomialAChangedEventArgs value1)
        {
            // Copying the delegate into a local first means a subscriber that leaves between the
            // null check and the call cannot cause a null dereference.
            EventHandler<OcaFilterPolynomialAChangedEventArgs> handler = AChanged;
            if (null != handler)
            {
                // Handlers run one after another on the calling thread; if one throws, the later
                // ones are skipped and the exception goes back to the caller.
                handler(value0, value1);
            }
        }

        /// <summary>
        /// An event that is raised whenever the B property changes to OcaFilterPolynomialProxy object instances in the system.
        /// </summary>
        public event EventHandler<OcaFilterPolynomialBChangedEventArgs> BChanged;

        protected void raise_BChanged(Object value0, OcaFilterPolynomialBChangedEventArgs value1)
        {
            // Copied to a local for the same reason as in raise_AChanged: the null check and the
            // call both use the same delegate.
            EventHandler<OcaFilterPolynomialBChangedEventArgs> handler = BChanged;
            if (null != handler)
            {
                handler(value0, value1);
            }
        }

        /// <summary>
        /// An event that is raised whenever the SampleRate property changes to OcaFilterPolynomialProxy object instances in the system.
        /// </summary>
        public event EventHandler<OcaFilterPolynomialSampleRateChangedEventArgs> SampleRateChanged;

        protected void raise_SampleRateChanged(Object value0, OcaFilterPolynomialSampleRateChangedEventArgs value1)
        {
            // Reading SampleRateChanged once keeps the check and the call consistent, even if
            // handlers are added or removed on another thread.
            EventHandler<OcaFilterPolynomialSampleRateChangedEventArgs> handler = SampleRateChanged;
            if (null != handler)
            {
                handler(value0, value1);
            }
        }

        // Native event interface
        /// <summary>
        /// Called by OCF when the A property changes to OcaFilterPolynomialProxy object instances in the system.
        /// </summary>
        /// <param name="sessionID">The OCA session ID.</param>
        /// <param name="context">The context structure of the change event.</param>
        /// <param name="emitterONo">The object number of the object that raised this change event.</param>
        /// <param name="a">The new A property value.</param>
        /// <param name="changeType">The change event type.</param>
        internal unsafe void InternalOnAChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaFilterPolynomialProxyOcaFloat32List* a, OcaPropertyChangeType changeType)
        {
            // The native coefficient list pointer is handed on unchanged; any use of it must
            // happen during this call, because the pointer is only valid while OCF is delivering
            // the event.
            OnAChanged(sessionID, context, emitterONo, a, changeType);
        }

        /// <summary>
        /// Called by OCF when the B property changes to OcaFilterPolynomialProxy object instances in the system.
        /// </summary>
        /// <param name="sessionID">The OCA session ID.</param>
        /// <param name="context">The context structure of the change event.</param>
        /// <param name="emitterONo">The object number of the object that raised this change event.</param>
        /// <param name="b">The new B property value.</param>
        /// <param name="changeType">The change event type.</param>
        internal unsafe void InternalOnBChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaFilterPolynomialProxyOcaFloat32List* b, OcaPropertyChangeType changeType)
        {
            // B arrives the same way as A, as a pointer to a native list, and is passed through
            // without being copied or checked.
            OnBChanged(sessionID, context, emitterONo, b, changeType);
        }

        /// <summary>
        /// Called by OCF when the SampleRate property changes to OcaFilterPolynomialProxy object instances in the system.
        /// </summary>
        /// <param name="sessionID">The OCA session ID.</param>
        /// <param name="context">The context structure of the change event.</param>
        /// <param name="emitterONo">The object number of the object that raised this change event.</param>
        /// <param name="sampleRate">The new SampleRate property value.</param>
        /// <param name="changeType">The change event type.</param>
        internal unsafe void InternalOnSampleRateChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, float sampleRate, OcaPropertyChangeType changeType)
        {
            // The sample rate arrives as a plain float, and the typed OcaFrequency is built from
            // it further along.
            OnSampleRateChanged(sessionID, context, emitterONo, sampleRate, changeType);
        }
    }
}
