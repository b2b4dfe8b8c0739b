/*
 * Defines five immutable argument classes, one per changed property of a classical filter
 * (frequency, passband, shape, order and parameter), and an event handler class that exposes a
 * matching managed event for each. Each argument class passes the session, context, emitter object
 * number and change type to PropertyChangedEventArgs and keeps only the new value itself. In the
 * handler class, every event has a private delegate field written by synchronized add and remove
 * accessors, and a protected raise_ method that reads the field once and calls it. Native
 * notifications enter through the internal InternalOn methods, which forward their raw values
 * unchanged to the matching On methods.
 */
#region Using directives

using System.Runtime.CompilerServices;


#endregion Using directives

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    #region Event handler argument classes

    /// <summary>
    /// Class to contain OcaFilterClassicalFrequencyChangedEventArgs event arguments.
    /// </summary>
    public sealed class OcaFilterClassicalFrequencyChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Set once in the constructor and never changed, so every subscriber of one raise sees
        /// identical arguments.
        /// </summary>
        private OcaFrequency m_frequency;

        /// <summary>OcaFilterClassicalFrequencyChangedEventArgs frequency parameter.</summary>
        public OcaFrequency Frequency { get { return this.m_frequency; } }

        /// <summary>
        /// Internal, so only code in this assembly can create these arguments. The four shared
        /// values go to the base class, and only the frequency is stored here.
        /// </summary>
        internal OcaFilterClassicalFrequencyChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaFrequency frequency, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_frequency = frequency;
        }
    }
    /// <summary>
    /// Class to contain OcaFilterClassicalPassbandChangedEventArgs event arguments.
    /// </summary>
    public sealed class OcaFilterClassicalPassbandChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Same pattern as the frequency arguments, holding the new passband.
        /// </summary>
        private Oca.Occ.DataTypes.Worker.OcaFilterPassband m_passband;

        /// <summary>OcaFilterClassicalPassbandChangedEventArgs passband parameter.</summary>
        public Oca.Occ.DataTypes.Worker.OcaFilterPassband Passband { get { return this.m_passband; } }

        /// <summary>
        /// Only the passband is kept here; the other values go to PropertyChangedEventArgs.
        /// </summary>
        internal OcaFilterClassicalPassbandChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, Oca.Occ.DataTypes.Worker.OcaFilterPassband passband, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_passband = passband;
        }
    }
    /// <summary>
    /// Class to contain OcaFilterClassicalShapeChangedEventArgs event arguments.
    /// </summary>
    public sealed class OcaFilterClassicalShapeChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the new filter shape; like the other argument classes, it has no setter.
        /// </summary>
        private Oca.Occ.DataTypes.Worker.OcaClassicalFilterShape m_shape;

        /// <summary>OcaFilterClassicalShapeChangedEventArgs shape parameter.</summary>
        public Oca.Occ.DataTypes.Worker.OcaClassicalFilterShape Shape { get { return this.m_shape; } }

        internal OcaFilterClassicalShapeChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, Oca.Occ.DataTypes.Worker.OcaClassicalFilterShape shape, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_shape = shape;
        }
    }
    /// <summary>
    /// Class to contain OcaFilterClassicalOrderChangedEventArgs event arguments.
    /// </summary>
    public sealed class OcaFilterClassicalOrderChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the new order as an OcaUint16, read-only after construction.
        /// </summary>
        private OcaUint16 m_order;

        /// <summary>OcaFilterClassicalOrderChangedEventArgs order parameter.</summary>
        public OcaUint16 Order { get { return this.m_order; } }

        internal OcaFilterClassicalOrderChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaUint16 order, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_order = order;
        }
    }
    /// <summary>
    /// Class to contain OcaFilterClassicalParameterChangedEventArgs event arguments.
    /// </summary>
    public sealed class OcaFilterClassicalParameterChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the new value of the filter parameter as an OcaFloat32, read-only after
        /// construction.
        /// </summary>
        private OcaFloat32 m_parameter;

        /// <summary>OcaFilterClassicalParameterChangedEventArgs parameter parameter.</summary>
        public OcaFloat32 Parameter { get { return this.m_parameter; } }

        internal OcaFilterClassicalParameterChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaFloat32 parameter, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_parameter = parameter;
        }
    }
    #endregion // Event handler argument classes

    /// <summary>
    /// Event handler class for OcaFilterClassicalEventHandler
    /// </summary>
    public partial class OcaFilterClassicalEventHandler : OcaActuatorEventHandler
    {
        /// <summary>
        /// Each of these five fields holds the subscriber list of one event and is null while that
        /// event has no subscribers. Each is written only by the synchronized accessors of its own
        /// event.
        /// </summary>
        private System.EventHandler<OcaFilterClassicalFrequencyChangedEventArgs> m_FrequencyChanged;
        private System.EventHandler<OcaFilterClassicalPassbandChangedEventArgs> m_PassbandChanged;
        private System.EventHandler<OcaFilterClassicalShapeChangedEventArgs> m_ShapeChanged;
        private System.EventHandler<OcaFilterClassicalOrderChangedEventArgs> m_OrderChanged;
        private System.EventHandler<OcaFilterClassicalParameterChangedEventArgs> m_ParameterChanged;

        #region Event handler initializaton type constructors
        /// <summary>Constructor for OcaFilterClassicalEventHandler (for derived use).</summary>
        protected OcaFilterClassicalEventHandler()
        {
        }

        /// <summary>Constructor for OcaFilterClassicalEventHandler (for managed use).</summary>
        [System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaFilterClassicalEventHandler(
            OcaONo objectNumber,
            Oca.Occ.DataTypes.OcaBoolean lockable,
            Oca.Occ.DataTypes.OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role) {
        }
        #endregion // Event handler initializaton type constructors
        #region Property event handler declarations

		/// <summary>Declaration for OcaFilterClassicalEventHandler FrequencyChanged event.</summary>
		protected unsafe void raise_FrequencyChanged(object value0, OcaFilterClassicalFrequencyChangedEventArgs value1)
		{
			// Reads the field once into a local, so a concurrent remove cannot turn it null
			// between the check and the call.
			System.EventHandler<OcaFilterClassicalFrequencyChangedEventArgs> handler = m_FrequencyChanged;
			if (handler != null)
			{
				// Runs every FrequencyChanged subscriber in subscription order on the caller's
				// thread. If one throws, later ones are skipped and the exception reaches the
				// caller.
				handler(value0, value1);
			}
		}
		/// <summary>Declaration for OcaFilterClassicalEventHandler FrequencyChanged event.</summary>
		public event System.EventHandler<OcaFilterClassicalFrequencyChangedEventArgs> FrequencyChanged
		{
            // Synchronized locks on this instance, so concurrent subscriptions are serialized and
            // none is lost. Because every accessor in this class locks on the same instance, the
            // five events share one lock.
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Combine returns a new delegate rather than changing the old one. With A
				// subscribed, adding B gives A, B; adding A again gives A, B, A, so A runs twice
				// per raise.
				m_FrequencyChanged = (System.EventHandler<OcaFilterClassicalFrequencyChangedEventArgs>)System.Delegate.Combine(m_FrequencyChanged, value);
				// Keeps this instance reachable until the field update has finished.
				System.GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Remove takes out the last occurrence of the handler. An unknown handler leaves
				// the list unchanged, and removing the only subscriber sets the field back to
				// null.
				m_FrequencyChanged = (System.EventHandler<OcaFilterClassicalFrequencyChangedEventArgs>)System.Delegate.Remove(m_FrequencyChanged, value);
				System.GC.KeepAlive(this);
			}
		}

		/// <summary>Declaration for OcaFilterClassicalEventHandler PassbandChanged event.</summary>
		protected unsafe void raise_PassbandChanged(object value0, OcaFilterClassicalPassbandChangedEventArgs value1)
		{
			// Same snapshot-then-call pattern as raise_FrequencyChanged, for passband changes.
			System.EventHandler<OcaFilterClassicalPassbandChangedEventArgs> handler = m_PassbandChanged;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		/// <summary>Declaration for OcaFilterClassicalEventHandler PassbandChanged event.</summary>
		public event System.EventHandler<OcaFilterClassicalPassbandChangedEventArgs> PassbandChanged
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Same combine rule as FrequencyChanged; a null value leaves the list as it was.
				m_PassbandChanged = (System.EventHandler<OcaFilterClassicalPassbandChangedEventArgs>)System.Delegate.Combine(m_PassbandChanged, value);
				System.GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Same remove rule: the last matching occurrence goes, and an empty result is
				// null.
				m_PassbandChanged = (System.EventHandler<OcaFilterClassicalPassbandChangedEventArgs>)System.Delegate.Remove(m_PassbandChanged, value);
				System.GC.KeepAlive(this);
			}
		}

		/// <summary>Declaration for OcaFilterClassicalEventHandler ShapeChanged event.</summary>
		protected unsafe void raise_ShapeChanged(object value0, OcaFilterClassicalShapeChangedEventArgs value1)
		{
			// Snapshot of the ShapeChanged list, taken once so the null check and the call see the
			// same delegate.
			System.EventHandler<OcaFilterClassicalShapeChangedEventArgs> handler = m_ShapeChanged;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		/// <summary>Declaration for OcaFilterClassicalEventHandler ShapeChanged event.</summary>
		public event System.EventHandler<OcaFilterClassicalShapeChangedEventArgs> ShapeChanged
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_ShapeChanged = (System.EventHandler<OcaFilterClassicalShapeChangedEventArgs>)System.Delegate.Combine(m_ShapeChanged, value);
				System.GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_ShapeChanged = (System.EventHandler<OcaFilterClassicalShapeChangedEventArgs>)System.Delegate.Remove(m_ShapeChanged, value);
				System.GC.KeepAlive(this);
			}
		}

		/// <summary>Declaration for OcaFilterClassicalEventHandler OrderChanged event.</summary>
		protected unsafe void raise_OrderChanged(object value0, OcaFilterClassicalOrderChangedEventArgs value1)
		{
			// Snapshot of the OrderChanged list, taken for the same reason.
			System.EventHandler<OcaFilterClassicalOrderChangedEventArgs> handler = m_OrderChanged;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		/// <summary>Declaration for OcaFilterClassicalEventHandler OrderChanged event.</summary>
		public event System.EventHandler<OcaFilterClassicalOrderChangedEventArgs> OrderChanged
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Adding the same handler twice means it is called twice per order change.
				m_OrderChanged = (System.EventHandler<OcaFilterClassicalOrderChangedEventArgs>)System.Delegate.Combine(m_OrderChanged, value);
				System.GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_OrderChanged = (System.EventHandler<OcaFilterClassicalOrderChangedEventArgs>)System.Delegate.Remove(m_OrderChanged, value);
				System.GC.KeepAlive(this);
			}
		}

		/// <summary>Declaration for OcaFilterClassicalEventHandler ParameterChanged event.</summary>
		protected unsafe void raise_ParameterChanged(object value0, OcaFilterClassicalParameterChangedEventArgs value1)
		{
			// Snapshot of the ParameterChanged list; when it is null, the raise does nothing.
			System.EventHandler<OcaFilterClassicalParameterChangedEventArgs> handler = m_ParameterChanged;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		/// <summary>Declaration for OcaFilterClassicalEventHandler ParameterChanged event.</summary>
		public event System.EventHandler<OcaFilterClassicalParameterChangedEventArgs> ParameterChanged
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_ParameterChanged = (System.EventHandler<OcaFilterClassicalParameterChangedEventArgs>)System.Delegate.Combine(m_ParameterChanged, value);
				System.GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Removing from a list that is already null leaves the field null, so later raises
				// do nothing.
				m_ParameterChanged = (System.EventHandler<OcaFilterClassicalParameterChangedEventArgs>)System.Delegate.Remove(m_ParameterChanged, value);
				System.GC.KeepAlive(this);
			}
		}
        #endregion // Property event handler declaration
        #region Event Handler Functions

        #region Property event handler calling methods
        /// <summary>
        /// Entry point for a native frequency change. The frequency arrives as a plain float and
        /// the context as a raw pointer, and neither is checked here.
        /// </summary>
        internal unsafe void InternalOnFrequencyChanged(
            ushort sessionID,
            global::OcaBlob* context,
            uint emitterONo,
            float frequency,
            OcaPropertyChangeType changeType)
        {
           // Forwards all five values unchanged, and in the same order, to OnFrequencyChanged.
           OnFrequencyChanged(
               sessionID,
               context,
               emitterONo,
               frequency,
               changeType);
        }
        /// <summary>
        /// Same forwarding for a passband change; the passband arrives as an OcaFilterPassband
        /// value.
        /// </summary>
        internal unsafe void InternalOnPassbandChanged(
            ushort sessionID,
            global::OcaBlob* context,
            uint emitterONo,
            OcaFilterPassband passband,
            OcaPropertyChangeType changeType)
        {
           OnPassbandChanged(
               sessionID,
               context,
               emitterONo,
               passband,
               changeType);
        }
        /// <summary>
        /// Same forwarding for a shape change, with no conversion of the shape value.
        /// </summary>
        internal unsafe void InternalOnShapeChanged(
            ushort sessionID,
            global::OcaBlob* context,
            uint emitterONo,
            OcaClassicalFilterShape shape,
            OcaPropertyChangeType changeType)
        {
           OnShapeChanged(
               sessionID,
               context,
               emitterONo,
               shape,
               changeType);
        }
        /// <summary>
        /// The order arrives as a ushort, so it can be anything from 0 to 65535; no range check
        /// happens here.
        /// </summary>
        internal unsafe void InternalOnOrderChanged(
            ushort sessionID,
            global::OcaBlob* context,
            uint emitterONo,
            ushort order,
            OcaPropertyChangeType changeType)
        {
           OnOrderChanged(
               sessionID,
               context,
               emitterONo,
               order,
               changeType);
        }
        /// <summary>
        /// Same forwarding for a change of the filter parameter, passed as a float.
        /// </summary>
        internal unsafe void InternalOnParameterChanged(
            ushort sessionID,
            global::OcaBlob* context,
            uint emitterONo,
            float parameter,
            OcaPropertyChangeType changeType)
        {
           OnParameterChanged(
               sessionID,
               context,
               emitterONo,
               parameter,
               changeType);
        }
        #endregion // Property event handler calling methods
        #endregion // Event Handler Functions
    }
}
