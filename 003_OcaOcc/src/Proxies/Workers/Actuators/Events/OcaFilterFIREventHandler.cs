using System;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    /// <summary>
    /// Defines the event handler for the filter FIR actuator which are listed in the specification
    /// Section A.2.8
    /// <para>
    /// The filter function is described in the specification Section A.3.7.
    /// </para>
    /// </summary>
    public partial class OcaFilterFIREventHandler : OcaActuatorEventHandler
    {
        /// <summary>
        /// Gets or sets the length changed event handler.
        /// </summary>
        /// <value>
        /// The length changed event handler.
        /// </value>
        public event System.EventHandler<OcaFilterFIRLengthChangedEventArgs> LengthChanged;

        /// <summary>
        /// Raises LengthChanged with the given sender and arguments. Nothing happens when no
        /// handler is subscribed.
        /// </summary>
        protected void raise_LengthChanged(object value0, OcaFilterFIRLengthChangedEventArgs value1)
        {
            // The delegate is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot leave a null delegate to invoke.
            var handler = LengthChanged;
            if (null != handler)
            {
                handler(value0, value1);
            }
        }
        /// <summary>
        /// Gets or sets the coefficients changed event handler.
        /// </summary>
        /// <value>
        /// The coefficients changed event handler.
        /// </value>
        public event System.EventHandler<OcaFilterFIRCoefficientsChangedEventArgs> CoefficientsChanged;

        /// <summary>
        /// Raises CoefficientsChanged. It follows the same copy-then-check pattern as
        /// raise_LengthChanged.
        /// </summary>
        protected void raise_CoefficientsChanged(object value0, OcaFilterFIRCoefficientsChangedEventArgs value1)
        {
            // Working on a local copy keeps the null check and the call on the same delegate
            // instance.
            var handler = CoefficientsChanged;
            if (null != handler)
            {
                handler(value0, value1);
            }
        }
        /// <summary>
        /// Gets or sets the sample rate changed event handler.
        /// </summary>
        /// <value>
        /// The sample rate changed event handler.
        /// </value>
        public event System.EventHandler<OcaFilterFIRSampleRateChangedEventArgs> SampleRateChanged;

        /// <summary>
        /// Raises SampleRateChanged. Nothing happens when no handler is subscribed.
        /// </summary>
        protected void raise_SampleRateChanged(object value0, OcaFilterFIRSampleRateChangedEventArgs value1)
        {
            // Copying the delegate to a local guards against a concurrent unsubscribe between the
            // check and the call.
            var handler = SampleRateChanged;
            if (null != handler)
            {
                handler(value0, value1);
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaFilterFIREventHandler"/> class.
        /// </summary>
        protected OcaFilterFIREventHandler()
        { }
        /// <summary>
        /// This constructor fills in the process-wide host interface and director instances, so it
        /// depends on both being set up before it runs.
        /// </summary>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaFilterFIREventHandler(Oca.Occ.DataTypes.Framework.OcaONo objectNumber, Oca.Occ.DataTypes.OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role)
            : this(HostInterface.Interfaces.OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        { }
        /// <summary>
        /// Triggers the i_ on length changed.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The context.</param>
        /// <param name="emitterONo">The emitter o no.</param>
        /// <param name="length">The length.</param>
        /// <param name="changeType">Changes to apply to length.</param>
        internal unsafe void InternalOnLengthChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort length, OcaPropertyChangeType changeType)
        {
            // Forwards the raw native values, including the context pointer, unchanged to
            // OnLengthChanged. The pointer is only valid for the length of this call.
            OnLengthChanged(sessionID, context, emitterONo, length, changeType);
        }

        /// <summary>
        /// Triggers the i_ on coefficients changed.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The context.</param>
        /// <param name="emitterONo">The emitter o no.</param>
        /// <param name="coefficients">New value to apply to coefficients.</param>
        /// <param name="changeType">Changes to apply to coefficients.</param>
        internal unsafe void InternalOnCoefficientsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaFilterFIRProxyOcaFloat32List* coefficients, OcaPropertyChangeType changeType)
        {
            // Forwards the native coefficient list pointer as is. No managed copy is made here, so
            // the pointer must not be kept after the call returns.
            OnCoefficientsChanged(sessionID, context, emitterONo, coefficients, changeType);
        }

        /// <summary>
        /// Triggers the i_ on sample rate changed.
        /// </summary>
        /// <param name="sessionID">The session ID.</param>
        /// <param name="context">The context.</param>
        /// <param name="emitterONo">The emitter o no.</param>
        /// <param name="sampleRate">The sample rate.</param>
        /// <param name="changeType">Changes to apply to sample_ rate.</param>
        internal unsafe void InternalOnSampleRateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float sampleRate, OcaPropertyChangeType changeType)
        {
            // Forwards the sample rate as a plain float, together with the unconverted session and
            // emitter numbers.
            OnSampleRateChanged(sessionID, context, emitterONo, sampleRate, changeType);
        }
    }
}
