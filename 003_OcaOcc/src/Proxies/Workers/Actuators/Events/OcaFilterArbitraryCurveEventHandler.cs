/*
 * Exposes two managed events, TransferFunctionChanged and SampleRateChanged, for a filter actuator
 * whose property changes arrive through native callbacks. Subscribers attach through event
 * accessors that store a combined delegate in a private field while holding a lock on the
 * instance. The protected raise_ methods read that field once and call it if anyone is subscribed.
 * The internal InternalOn methods receive raw native values, including pointers, and pass them
 * unchanged to the matching On method.
 */
#region Using directives

using System.Runtime.CompilerServices;


#endregion Using directives

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    /// <summary>
    /// Event handler class for OcaFilterArbitraryCurveEventHandler
    /// </summary>
    public partial class OcaFilterArbitraryCurveEventHandler : OcaActuatorEventHandler
    {
        /// <summary>
        /// Holds the current subscriber list for TransferFunctionChanged; null means no
        /// subscribers. It is written only inside the synchronized add and remove accessors, which
        /// replace it with a new delegate rather than changing the old one.
        /// </summary>
        private System.EventHandler<OcaFilterArbitraryCurveTransferFunctionChangedEventArgs> m_TransferFunctionChanged;
        /// <summary>
        /// Same role as the field above, for SampleRateChanged subscribers.
        /// </summary>
        private System.EventHandler<OcaFilterArbitraryCurveSampleRateChangedEventArgs> m_SampleRateChanged;

        #region Event handler initializaton type constructors
        /// <summary>Constructor for OcaFilterArbitraryCurveEventHandler (for derived use).</summary>
        protected OcaFilterArbitraryCurveEventHandler()
        {
        }

        /// <summary>Constructor for OcaFilterArbitraryCurveEventHandler (for managed use).</summary>
        [System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaFilterArbitraryCurveEventHandler(
            OcaONo objectNumber,
            Oca.Occ.DataTypes.OcaBoolean lockable,
            Oca.Occ.DataTypes.OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role) {
        }
        #endregion // Event handler initializaton type constructors
        #region Property event handler declarations

		/// <summary>Declaration for OcaFilterArbitraryCurveEventHandler TransferFunctionChanged event.</summary>
		protected unsafe void raise_TransferFunctionChanged(object value0, OcaFilterArbitraryCurveTransferFunctionChangedEventArgs value1)
		{
			// Copies the field into a local first. A remove running on another thread between the
			// null check and the call therefore cannot make the call hit null; the local keeps the
			// list as it was at this moment.
			System.EventHandler<OcaFilterArbitraryCurveTransferFunctionChangedEventArgs> handler = m_TransferFunctionChanged;
			if (handler != null)
			{
				// Calls every subscriber in the order they were added, on the caller's thread. An
				// exception from one subscriber stops the rest and propagates to the caller of
				// raise_TransferFunctionChanged.
				handler(value0, value1);
			}
		}
		/// <summary>Declaration for OcaFilterArbitraryCurveEventHandler TransferFunctionChanged event.</summary>
		public event System.EventHandler<OcaFilterArbitraryCurveTransferFunctionChangedEventArgs> TransferFunctionChanged
		{
            // Synchronized takes a lock on this instance for the accessor body. Two threads adding
            // at once therefore cannot both read the old list and lose one of the additions.
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				// Combine builds a new delegate. With A subscribed, adding B gives the list A, B;
				// adding A again gives A, B, A, so A then runs twice per raise. A null value
				// leaves the list as it was.
				m_TransferFunctionChanged = (System.EventHandler<OcaFilterArbitraryCurveTransferFunctionChangedEventArgs>)System.Delegate.Combine(m_TransferFunctionChanged, value);
				// Keeps this instance reachable until the new list has been stored.
				System.GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				// Remove drops the last occurrence of the handler: with A, B, A, removing A leaves
				// A, B. Removing a handler that is not in the list changes nothing, and removing
				// the only one sets the field to null, so raise does nothing.
				m_TransferFunctionChanged = (System.EventHandler<OcaFilterArbitraryCurveTransferFunctionChangedEventArgs>)System.Delegate.Remove(m_TransferFunctionChanged, value);
				System.GC.KeepAlive(this);
			}
		}
		/// <summary>Declaration for OcaFilterArbitraryCurveEventHandler SampleRateChanged event.</summary>
		protected unsafe void raise_SampleRateChanged(object value0, OcaFilterArbitraryCurveSampleRateChangedEventArgs value1)
		{
			System.EventHandler<OcaFilterArbitraryCurveSampleRateChangedEventArgs> handler = m_SampleRateChanged;
			if (handler != null)
			{
				handler(value0, value1);
			}
		}
		/// <summary>Declaration for OcaFilterArbitraryCurveEventHandler SampleRateChanged event.</summary>
		public event System.EventHandler<OcaFilterArbitraryCurveSampleRateChangedEventArgs> SampleRateChanged
		{
            [MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_SampleRateChanged = (System.EventHandler<OcaFilterArbitraryCurveSampleRateChangedEventArgs>)System.Delegate.Combine(m_SampleRateChanged, value);
				System.GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_SampleRateChanged = (System.EventHandler<OcaFilterArbitraryCurveSampleRateChangedEventArgs>)System.Delegate.Remove(m_SampleRateChanged, value);
				System.GC.KeepAlive(this);
			}
		}
        #endregion // Property event handler declaration
        #region Event Handler Functions

        #region Property event handler calling methods
        /// <summary>
        /// Called from inside this assembly with the raw native values of a transfer-function
        /// change. sessionID, emitterONo and the two pointers are not checked or converted here.
        /// </summary>
        internal unsafe void InternalOnTransferFunctionChanged(
            ushort sessionID,
            global::OcaBlob* context,
            uint emitterONo,
            global::OcaTransferFunction* transferFunction,
            OcaPropertyChangeType changeType)
        {
           // Hands all five values straight to OnTransferFunctionChanged, in the same order.
           OnTransferFunctionChanged(
               sessionID,
               context,
               emitterONo,
               transferFunction,
               changeType);
        }
        internal unsafe void InternalOnSampleRateChanged(
            ushort sessionID,
            global::OcaBlob* context,
            uint emitterONo,
            float sampleRate,
            OcaPropertyChangeType changeType)
        {
           // Same forwarding as above for a sample-rate change, with the rate as a plain float.
           OnSampleRateChanged(
               sessionID,
               context,
               emitterONo,
               sampleRate,
               changeType);
        }
        #endregion // Property event handler calling methods
        #endregion // Event Handler Functions
    }
}
