using System;
using System.Runtime.InteropServices;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.Agent;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
    /// <summary>
    /// Event handling for operational class OcaNumericObserverList.
    /// </summary>
    public partial class OcaNumericObserverListEventHandler : OcaAgentEventHandler
    {
        #region Class instance construction

        /// <summary>
        /// Protected default constructor. This element gets instantiated when
        /// handling inbound calls from other class instances.
        /// </summary>
        protected OcaNumericObserverListEventHandler() :  base() {}




        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="objectNumber">Object number to assign to this instance. Must be &gt; 1000.</param>
        /// <param name="lockable">Whether the object is lockable.</param>
        /// <param name="role">Role of the object.</param>
        /// <remarks>
        /// <para><pre style="text-align: left">
        /// OperationalClasses referenced: 
        /// OcaNumericObserverList</pre>
        /// </para>
        /// <para><pre style="text-align: left">
        /// Class Hierarchy: 
        /// OcaRoot->OcaRoot::OcaRoot::OcaWorker->OcaRoot::OcaRoot::OcaWorker::OcaAgent->OcaRoot::OcaRoot::OcaWorker::OcaAgent::OcaNumericObserverList</pre>
        /// </para>
        /// </remarks>
        [System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaNumericObserverListEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role) { }
      
        #endregion Class instance construction

        #region Event code supporting notification and subscription.
        /// <summary>
        /// Occurs when the state changes.
        /// </summary>
        /// <para>
        ///<see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListStateChangedEventArgs" /></para><para>
        ///<see cref="Oca.Occ.DataTypes.Framework.OcaEventDescriptorDefines.OcaED_observed">OcaED_observed</see></para><para>
        /// Notifies about changes to NumericObserverList.State
        /// </para>
        public event EventHandler<OcaNumericObserverListStateChangedEventArgs> StateChanged;

        /// <summary>
        /// Module internal method to generate StateChanged events for NET.
        /// </summary>
        /// <param name="value0">Sender.</param>
        /// <param name="value1">EventArgs.</param>
        protected void raise_StateChanged(object value0, OcaNumericObserverListStateChangedEventArgs value1)
        {
          // create copy accounting for modification of underlying list by event handlers
          var eventHandler = StateChanged;

            // check if someone has subscribed
            if (eventHandler != null)
            {
              // Handlers run one after another on the thread that raises the event; an exception
              // from one handler stops the rest and passes to the raiser.
              eventHandler(value0, value1);
            }

        }
        /// <summary>
        /// Occurs when changes to the ObservedProperties property are made.
        /// </summary>
        /// <para>
        ///<see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListObservedPropertiesChangedEventArgs" /></para><para>
        ///<see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_observedProperties">OcaPD_observedProperties</see></para><para>
        /// Notifies about changes to NumericObserverList.ObservedProperties
        /// </para>
        public event EventHandler<OcaNumericObserverListObservedPropertiesChangedEventArgs> ObservedPropertiesChanged;

        /// <summary>
        /// Module internal method to generate ObservedPropertiesChanged events for NET.
        /// </summary>
        /// <param name="value0">Sender.</param>
        /// <param name="value1">EventArgs.</param>
        protected void raise_ObservedPropertiesChanged(object value0, OcaNumericObserverListObservedPropertiesChangedEventArgs value1)
        {
          // create copy accounting for modification of underlying list by event handlers
          var eventHandler = ObservedPropertiesChanged;

            // check if someone has subscribed
            if (eventHandler != null)
            {
              // The local copy is used so that a handler unsubscribing during the call does not
              // cause a null reference between the check and the call.
              eventHandler(value0, value1);
            }

        }
        /// <summary>
        /// Occurs when changes to the Threshold property are made.
        /// </summary>
        /// <para>
        ///<see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListThresholdChangedEventArgs" /></para><para>
        ///<see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_threshold">OcaPD_threshold</see></para><para>
        /// Notifies about changes to NumericObserverList.Threshold
        /// </para>
        public event EventHandler<OcaNumericObserverListThresholdChangedEventArgs> ThresholdChanged;

        /// <summary>
        /// Module internal method to generate ThresholdChanged events for NET.
        /// </summary>
        /// <param name="value0">Sender.</param>
        /// <param name="value1">EventArgs.</param>
        protected void raise_ThresholdChanged(object value0, OcaNumericObserverListThresholdChangedEventArgs value1)
        {
          // create copy accounting for modification of underlying list by event handlers
          var eventHandler = ThresholdChanged;

            // check if someone has subscribed
            if (eventHandler != null)
            {
              // Raised on the thread that raises the event; handlers that touch UI must marshal
              // the call themselves.
              eventHandler(value0, value1);
            }

        }
        /// <summary>
        /// Occurs when changes to the Operator property are made.
        /// </summary>
        /// <para>
        ///<see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListOperatorChangedEventArgs" /></para><para>
        ///<see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_operator">OcaPD_operator</see></para><para>
        /// Notifies about changes to NumericObserverList.Operator
        /// </para>
        public event EventHandler<OcaNumericObserverListOperatorChangedEventArgs> OperatorChanged;

        /// <summary>
        /// Module internal method to generate OperatorChanged events for NET.
        /// </summary>
        /// <param name="value0">Sender.</param>
        /// <param name="value1">EventArgs.</param>
        protected void raise_OperatorChanged(object value0, OcaNumericObserverListOperatorChangedEventArgs value1)
        {
          // create copy accounting for modification of underlying list by event handlers
          var eventHandler = OperatorChanged;

            // check if someone has subscribed
            if (eventHandler != null)
            {
              // Calls every subscribed handler in turn with the same args instance, so handlers
              // share one snapshot of the operator.
              eventHandler(value0, value1);
            }

        }
        /// <summary>
        /// Occurs when changes to the TwoWay property are made.
        /// </summary>
        /// <para>
        ///<see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListTwoWayChangedEventArgs" /></para><para>
        ///<see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_twoWay">OcaPD_twoWay</see></para><para>
        /// Notifies about changes to NumericObserverList.TwoWay
        /// </para>
        public event EventHandler<OcaNumericObserverListTwoWayChangedEventArgs> TwoWayChanged;

        /// <summary>
        /// Module internal method to generate TwoWayChanged events for NET.
        /// </summary>
        /// <param name="value0">Sender.</param>
        /// <param name="value1">EventArgs.</param>
        protected void raise_TwoWayChanged(object value0, OcaNumericObserverListTwoWayChangedEventArgs value1)
        {
          // create copy accounting for modification of underlying list by event handlers
          var eventHandler = TwoWayChanged;

            // check if someone has subscribed
            if (eventHandler != null)
            {
              // Without the local copy, a subscriber removed on another thread could make the
              // delegate null between the check and this call.
              eventHandler(value0, value1);
            }

        }
        /// <summary>
        /// Occurs when changes to the Hysteresis property are made.
        /// </summary>
        /// <para>
        ///<see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListHysteresisChangedEventArgs" /></para><para>
        ///<see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_hysteresis">OcaPD_hysteresis</see></para><para>
        /// Notifies about changes to NumericObserverList.Hysteresis
        /// </para>
        public event EventHandler<OcaNumericObserverListHysteresisChangedEventArgs> HysteresisChanged;

        /// <summary>
        /// Module internal method to generate HysteresisChanged events for NET.
        /// </summary>
        /// <param name="value0">Sender.</param>
        /// <param name="value1">EventArgs.</param>
        protected void raise_HysteresisChanged(object value0, OcaNumericObserverListHysteresisChangedEventArgs value1)
        {
          // create copy accounting for modification of underlying list by event handlers
          var eventHandler = HysteresisChanged;

            // check if someone has subscribed
            if (eventHandler != null)
            {
              // Handlers run on the thread that raises the event, in subscription order.
              eventHandler(value0, value1);
            }

        }
        /// <summary>
        /// Occurs when changes to the Period property are made.
        /// </summary>
        /// <para>
        ///<see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListPeriodChangedEventArgs" /></para><para>
        ///<see cref="Oca.Occ.DataTypes.Framework.OcaPropertyDescriptorDefines.OcaPD_period">OcaPD_period</see></para><para>
        /// Notifies about changes to NumericObserverList.Period
        /// </para>
        public event EventHandler<OcaNumericObserverListPeriodChangedEventArgs> PeriodChanged;

        /// <summary>
        /// Module internal method to generate PeriodChanged events for NET.
        /// </summary>
        /// <param name="value0">Sender.</param>
        /// <param name="value1">EventArgs.</param>
        protected void raise_PeriodChanged(object value0, OcaNumericObserverListPeriodChangedEventArgs value1)
        {
          // create copy accounting for modification of underlying list by event handlers
          var eventHandler = PeriodChanged;

            // check if someone has subscribed
            if (eventHandler != null)
            {
              // One args instance is shared by all handlers, and its value cannot be changed from
              // outside.
              eventHandler(value0, value1);
            }

        }
        /// <summary>
        /// Occurs whenever there is observation data available.
        /// </summary>
        /// <para>
        ///<see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListObservationsEventArgs" /></para><para>
        ///<see cref="Oca.Occ.DataTypes.Framework.OcaEventDescriptorDefines.OcaED_observations">OcaED_observations</see></para><para>
        /// Handles data related to NumericObserverList.Observations
        /// </para>
        public event EventHandler<OcaNumericObserverListObservationsEventArgs> Observations;

        /// <summary>
        /// Module internal method to generate Observations events for NET.
        /// </summary>
        /// <param name="value0">Sender.</param>
        /// <param name="value1">EventArgs.</param>
        protected void raise_Observations(object value0, OcaNumericObserverListObservationsEventArgs value1)
        {
          // create copy accounting for modification of underlying list by event handlers
          var eventHandler = Observations;

            // check if someone has subscribed
            if (eventHandler != null)
            {
              // This event can fire very often at short periods, so slow handlers here hold up the
              // raising thread.
              eventHandler(value0, value1);
            }

        }


        /// <summary>
        /// Handle raising the event before converting to managed code.
        /// </summary>
        /// <param name="value0">Native Session ID</param>
        /// <param name="value1">Event subscription context</param>
        /// <param name="value2">Emitter Object Number</param>
        /// <param name="value3">Tunnelled Event Parameter</param>
        /// <param name="value4">Event subscription change type</param>
        internal unsafe void InternalOnStateChanged(
           UInt16 value0
         , global::OcaBlob* value1
         , UInt32 value2
         , OcaObserverState value3
         , OcaPropertyChangeType value4)
        {
          // Values stay in native form until the On method converts them; the order of arguments
          // must match the native callback signature.
          this.OnStateChanged(value0, value1, value2, value3, value4);
        }

        /// <summary>
        /// Handle raising the event before converting to managed code.
        /// </summary>
        /// <param name="value0">Native Session ID</param>
        /// <param name="value1">Event subscription context</param>
        /// <param name="value2">Emitter Object Number</param>
        /// <param name="value3">Tunnelled Event Parameter</param>
        /// <param name="value4">Event subscription change type</param>
        internal unsafe void InternalOnObservedPropertiesChanged(
           UInt16 value0
         , global::OcaBlob* value1
         , UInt32 value2
         , global::OcaNumericObserverListProxyOcaPropertyList* value3
         , OcaPropertyChangeType value4)
        {
          // The property list is a native pointer that is valid only for the length of the
          // callback, so it must be converted before this returns.
          this.OnObservedPropertiesChanged(value0, value1, value2, value3, value4);
        }

        /// <summary>
        /// Handle raising the event before converting to managed code.
        /// </summary>
        /// <param name="value0">Native Session ID</param>
        /// <param name="value1">Event subscription context</param>
        /// <param name="value2">Emitter Object Number</param>
        /// <param name="value3">Tunnelled Event Parameter</param>
        /// <param name="value4">Event subscription change type</param>
        internal unsafe void InternalOnThresholdChanged(
           UInt16 value0
         , global::OcaBlob* value1
         , UInt32 value2
         , double value3
         , OcaPropertyChangeType value4)
        {
          // The threshold arrives as a plain double and is wrapped only after this forwarding
          // step.
          this.OnThresholdChanged(value0, value1, value2, value3, value4);
        }

        /// <summary>
        /// Handle raising the event before converting to managed code.
        /// </summary>
        /// <param name="value0">Native Session ID</param>
        /// <param name="value1">Event subscription context</param>
        /// <param name="value2">Emitter Object Number</param>
        /// <param name="value3">Tunnelled Event Parameter</param>
        /// <param name="value4">Event subscription change type</param>
        internal unsafe void InternalOnOperatorChanged(
           UInt16 value0
         , global::OcaBlob* value1
         , UInt32 value2
         , OcaRelationalOperator value3
         , OcaPropertyChangeType value4)
        {
          // Passes the enum through unchanged, so the native and managed operator values must
          // match.
          this.OnOperatorChanged(value0, value1, value2, value3, value4);
        }

        /// <summary>
        /// Handle raising the event before converting to managed code.
        /// </summary>
        /// <param name="value0">Native Session ID</param>
        /// <param name="value1">Event subscription context</param>
        /// <param name="value2">Emitter Object Number</param>
        /// <param name="value3">Tunnelled Event Parameter</param>
        /// <param name="value4">Event subscription change type</param>
        internal unsafe void InternalOnTwoWayChanged(
           UInt16 value0
         , global::OcaBlob* value1
         , UInt32 value2
         , [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean value3
         , OcaPropertyChangeType value4)
        {
          // The U1 marshalling on the boolean must match the native one-byte bool; a different
          // width would misread the value.
          this.OnTwoWayChanged(value0, value1, value2, value3, value4);
        }

        /// <summary>
        /// Handle raising the event before converting to managed code.
        /// </summary>
        /// <param name="value0">Native Session ID</param>
        /// <param name="value1">Event subscription context</param>
        /// <param name="value2">Emitter Object Number</param>
        /// <param name="value3">Tunnelled Event Parameter</param>
        /// <param name="value4">Event subscription change type</param>
        internal unsafe void InternalOnHysteresisChanged(
           UInt16 value0
         , global::OcaBlob* value1
         , UInt32 value2
         , double value3
         , OcaPropertyChangeType value4)
        {
          // Passes the native double through as it is, without checking its range.
          this.OnHysteresisChanged(value0, value1, value2, value3, value4);
        }

        /// <summary>
        /// Handle raising the event before converting to managed code.
        /// </summary>
        /// <param name="value0">Native Session ID</param>
        /// <param name="value1">Event subscription context</param>
        /// <param name="value2">Emitter Object Number</param>
        /// <param name="value3">Tunnelled Event Parameter</param>
        /// <param name="value4">Event subscription change type</param>
        internal unsafe void InternalOnPeriodChanged(
           UInt16 value0
         , global::OcaBlob* value1
         , UInt32 value2
         , float value3
         , OcaPropertyChangeType value4)
        {
          // The period arrives as a float, which matches the narrowing on the sending side.
          this.OnPeriodChanged(value0, value1, value2, value3, value4);
        }

        /// <summary>
        /// Handle raising the event before converting to managed code.
        /// </summary>
        /// <param name="value0">Native Session ID</param>
        /// <param name="value1">Event subscription context</param>
        /// <param name="value2">Emitter Object Number</param>
        /// <param name="value3">Tunnelled Event Parameter</param>
        internal unsafe void InternalOnObservations(
           UInt16 value0
         , global::OcaBlob* value1
         , UInt32 value2
         , global::NativeFloat64List* value3)
        {
          // The readings are a native pointer that is valid only during this callback, so the
          // managed copy has to be built before this returns.
          this.OnObservations(value0, value1, value2, value3);
        }
        #endregion Event code supporting notification and subscription.
    }
}
