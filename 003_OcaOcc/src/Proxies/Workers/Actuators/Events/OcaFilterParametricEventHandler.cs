
using System;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// An event arguments class for the Frequency event.
    /// </summary>
    public sealed class OcaFilterParametricFrequencyChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Readonly, so the value captured when the event is raised cannot change afterwards.
        /// </summary>
        private readonly Occ.DataTypes.Worker.OcaFrequency m_frequency;


        /// <summary>
        /// Gets the frequency value.
        /// </summary>
        /// <value>
        /// The frequency.
        /// </value>
        public Occ.DataTypes.Worker.OcaFrequency Frequency
        {
            get
            {
                return m_frequency;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFilterParametricFrequencyChangedEventArgs"/> class.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The property change context.</param>
        /// <param name="emitterONo">The property change emitter object number.</param>
        /// <param name="frequency">New value of the property.</param>
        /// <param name="changeType">Type of the property change.</param>
        internal OcaFilterParametricFrequencyChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, Occ.DataTypes.Worker.OcaFrequency frequency, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // Session, context, emitter and change type are stored by the base class. Only the new
            // frequency is kept here.
            m_frequency = frequency;
        }
    }
    /// <summary>
    /// An event arguments class for the Shape event.
    /// </summary>
    public sealed class OcaFilterParametricShapeChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// The shape value is fixed at construction and never changes afterwards.
        /// </summary>
        private readonly Occ.DataTypes.Worker.OcaParametricEQShape m_shape;


        /// <summary>
        /// Gets the shape value.
        /// </summary>
        /// <value>
        /// The shape.
        /// </value>
        public Occ.DataTypes.Worker.OcaParametricEQShape Shape
        {
            get
            {
                return m_shape;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFilterParametricShapeChangedEventArgs"/> class.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The property change context.</param>
        /// <param name="emitterONo">The property change emitter object number.</param>
        /// <param name="shape">New value of the property.</param>
        /// <param name="changeType">Type of the property change.</param>
        internal OcaFilterParametricShapeChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, Occ.DataTypes.Worker.OcaParametricEQShape shape, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // Stores the new shape. The constructor is internal, so only this library creates
            // these arguments.
            m_shape = shape;
        }
    }
    /// <summary>
    /// An event arguments class for the WidthParameter event.
    /// </summary>
    public sealed class OcaFilterParametricWidthParameterChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the new width parameter for the lifetime of the event arguments.
        /// </summary>
        private readonly Occ.DataTypes.OcaFloat32 m_parameter;


        /// <summary>
        /// Gets the parameter value.
        /// </summary>
        /// <value>
        /// The parameter.
        /// </value>
        public Occ.DataTypes.OcaFloat32 Parameter
        {
            get
            {
                return m_parameter;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFilterParametricWidthParameterChangedEventArgs"/> class.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The property change context.</param>
        /// <param name="emitterONo">The property change emitter object number.</param>
        /// <param name="parameter">New value of the property.</param>
        /// <param name="changeType">Type of the property change.</param>
        internal OcaFilterParametricWidthParameterChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, Occ.DataTypes.OcaFloat32 parameter, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // Stores the width parameter exactly as received, without any range check.
            m_parameter = parameter;
        }
    }
    /// <summary>
    /// An event arguments class for the InbandGain event.
    /// </summary>
    public sealed class OcaFilterParametricInbandGainChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// The new in-band gain in dB, fixed once the arguments are built.
        /// </summary>
        private readonly Occ.DataTypes.Worker.OcaDB m_gain;


        /// <summary>
        /// Gets the gain value.
        /// </summary>
        /// <value>
        /// The gain.
        /// </value>
        public Occ.DataTypes.Worker.OcaDB Gain
        {
            get
            {
                return m_gain;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFilterParametricInbandGainChangedEventArgs"/> class.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The property change context.</param>
        /// <param name="emitterONo">The property change emitter object number.</param>
        /// <param name="gain">New value of the property.</param>
        /// <param name="changeType">Type of the property change.</param>
        internal OcaFilterParametricInbandGainChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, Occ.DataTypes.Worker.OcaDB gain, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // Stores the gain as given. The common event data is held by the base class.
            m_gain = gain;
        }
    }
    /// <summary>
    /// An event arguments class for the ShapeParameter event.
    /// </summary>
    public sealed class OcaFilterParametricShapeParameterChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the new shape parameter and never changes after construction.
        /// </summary>
        private readonly Occ.DataTypes.OcaFloat32 m_parameter;


        /// <summary>
        /// Gets the parameter value.
        /// </summary>
        /// <value>
        /// The parameter.
        /// </value>
        public Occ.DataTypes.OcaFloat32 Parameter
        {
            get
            {
                return m_parameter;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFilterParametricShapeParameterChangedEventArgs"/> class.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The property change context.</param>
        /// <param name="emitterONo">The property change emitter object number.</param>
        /// <param name="parameter">New value of the property.</param>
        /// <param name="changeType">Type of the property change.</param>
        internal OcaFilterParametricShapeParameterChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, Occ.DataTypes.OcaFloat32 parameter, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // Stores the shape parameter exactly as received.
            m_parameter = parameter;
        }
    }
    /// <summary>
    /// Defines the event handler for the ParametricEQ filter worker which are listed in the specification
    /// Section A.2.9 statically.
    /// <para>
    /// The filter function is described in the specification Section A.3.8.
    /// </para>
    /// </summary>
    public partial class OcaFilterParametricEventHandler : OcaActuatorEventHandler
    {
        /// <summary>
        /// Gets or sets the frequency changed event handler.
        /// </summary>
        /// <value>
        /// The frequency changed event handler.
        /// </value>
        public event EventHandler<OcaFilterParametricFrequencyChangedEventArgs> FrequencyChanged;

        /// <summary>
        /// Raises FrequencyChanged. Nothing happens when there are no subscribers.
        /// </summary>
        protected void raise_FrequencyChanged(object value0, OcaFilterParametricFrequencyChangedEventArgs value1)
        {
            // Copying the delegate to a local keeps a concurrent unsubscribe from causing a null
            // invocation.
            var handler = FrequencyChanged;
            if (null != handler)
            {
                handler(value0, value1);
            }
        }
        /// <summary>
        /// Gets or sets the shape changed event handler.
        /// </summary>
        /// <value>
        /// The shape changed event handler.
        /// </value>
        public event EventHandler<OcaFilterParametricShapeChangedEventArgs> ShapeChanged;

        /// <summary>
        /// Raises ShapeChanged with the same copy-then-check pattern.
        /// </summary>
        protected void raise_ShapeChanged(object value0, OcaFilterParametricShapeChangedEventArgs value1)
        {
            // Working on a local delegate copy avoids a race with unsubscribe.
            var handler = ShapeChanged;
            if (null != handler)
            {
                handler(value0, value1);
            }
        }
        /// <summary>
        /// Gets or sets the width parameter changed event handler.
        /// </summary>
        /// <value>
        /// The width parameter changed event handler.
        /// </value>
        public event EventHandler<OcaFilterParametricWidthParameterChangedEventArgs> WidthParameterChanged;

        /// <summary>
        /// Raises WidthParameterChanged. Nothing happens when no handler is subscribed.
        /// </summary>
        protected void raise_WidthParameterChanged(object value0, OcaFilterParametricWidthParameterChangedEventArgs value1)
        {
            // The check and the call both use the same delegate instance.
            var handler = WidthParameterChanged;
            if (null != handler)
            {
                handler(value0, value1);
            }
        }
        /// <summary>
        /// Gets or sets the inband gain changed event handler.
        /// </summary>
        /// <value>
        /// The inband gain changed event handler.
        /// </value>
        public event EventHandler<OcaFilterParametricInbandGainChangedEventArgs> InbandGainChanged;

        /// <summary>
        /// Raises InbandGainChanged using the same thread-safe delegate copy.
        /// </summary>
        protected void raise_InbandGainChanged(object value0, OcaFilterParametricInbandGainChangedEventArgs value1)
        {
            var handler = InbandGainChanged;
            if (null != handler)
            {
                handler(value0, value1);
            }
        }
        /// <summary>
        /// Gets or sets the shape parameter changed event handler.
        /// </summary>
        /// <value>
        /// The shape parameter changed event handler.
        /// </value>
        public event EventHandler<OcaFilterParametricShapeParameterChangedEventArgs> ShapeParameterChanged;

        /// <summary>
        /// Raises ShapeParameterChanged. Nothing happens when no handler is subscribed.
        /// </summary>
        protected void raise_ShapeParameterChanged(object value0, OcaFilterParametricShapeParameterChangedEventArgs value1)
        {
            // A local copy protects the call from handlers being removed concurrently.
            var handler = ShapeParameterChanged;
            if (null != handler)
            {
                handler(value0, value1);
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFilterParametricEventHandler"/> class.
        /// </summary>
        protected OcaFilterParametricEventHandler()
        { }
        /// <summary>
        /// This constructor relies on the global host interface and director already being
        /// initialised.
        /// </summary>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaFilterParametricEventHandler(Occ.DataTypes.Framework.OcaONo objectNumber, Occ.DataTypes.OcaBoolean lockable, Occ.DataTypes.OcaString role)
            : this(HostInterface.Interfaces.OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        { }
        /// <summary>
        /// Triggers the i_ on frequency changed.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The context.</param>
        /// <param name="emitterONo">The emitter o no.</param>
        /// <param name="frequency">The frequency.</param>
        /// <param name="changeType">Changes to apply to frequency.</param>
        internal unsafe void InternalOnFrequencyChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float frequency, OcaPropertyChangeType changeType)
        {
            // Passes the native frequency and context pointer unchanged. The pointer is valid only
            // during this call.
            OnFrequencyChanged(sessionID, context, emitterONo, frequency, changeType);
        }

        /// <summary>
        /// Triggers the i_ on shape changed.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The context.</param>
        /// <param name="emitterONo">The emitter o no.</param>
        /// <param name="shape">The shape.</param>
        /// <param name="changeType">Changes to apply to shape.</param>
        internal unsafe void InternalOnShapeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaParametricEQShape shape, OcaPropertyChangeType changeType)
        {
            // Passes the native shape enum through as is. Its numeric values must match the
            // managed enum.
            OnShapeChanged(sessionID, context, emitterONo, shape, changeType);
        }

        /// <summary>
        /// Triggers the i_ on width parameter changed.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The context.</param>
        /// <param name="emitterONo">The emitter o no.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="changeType">Changes to apply to width_ parameter.</param>
        internal unsafe void InternalOnWidthParameterChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float parameter, OcaPropertyChangeType changeType)
        {
            // Forwards the width parameter as a plain float.
            OnWidthParameterChanged(sessionID, context, emitterONo, parameter, changeType);
        }

        /// <summary>
        /// Triggers the i_ on inband gain changed.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The context.</param>
        /// <param name="emitterONo">The emitter o no.</param>
        /// <param name="gain">The gain.</param>
        /// <param name="changeType">Changes to apply to inband_ gain.</param>
        internal unsafe void InternalOnInbandGainChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float gain, OcaPropertyChangeType changeType)
        {
            // Forwards the gain as a plain float in dB.
            OnInbandGainChanged(sessionID, context, emitterONo, gain, changeType);
        }

        /// <summary>
        /// Triggers the i_ on shape parameter changed.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The context.</param>
        /// <param name="emitterONo">The emitter o no.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="changeType">Changes to apply to shape_ parameter.</param>
        internal unsafe void InternalOnShapeParameterChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float parameter, OcaPropertyChangeType changeType)
        {
            // Forwards the shape parameter unchanged.
            OnShapeParameterChanged(sessionID, context, emitterONo, parameter, changeType);
        }
    }
}
