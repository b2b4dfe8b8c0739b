namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    #region using directives

    using System;
    using System.Runtime.CompilerServices;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies;
    using Oca.Ocf.Interfaces;

    #endregion

    /// <summary>
    /// Derived class for the OcaTemperatureActuator class event handler.
    /// This class should contain all code specific to the
    ///  OcaTemperatureActuator class in the original MDL. All events
    /// associated with the OcaTemperatureActuator are handled by
    /// this class.
    /// </summary>
    public partial class OcaTemperatureActuatorEventHandler : OcaActuatorEventHandler
    {
        /// <summary>
        /// Derived Event Handler
        /// </summary>
        private EventHandler<OcaTemperatureActuatorTemperatureChangedEventArgs> TemperatureChangedHandler;

        #region defined(__OCA_TEMPERATURE_ACTUATOR_EVENT_HANDLER_CS_SPECIFIC_PRE__)
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaTemperatureActuatorEventHandler"/> class.
        /// For use only by derived classes.
        /// </summary>
        protected OcaTemperatureActuatorEventHandler()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaTemperatureActuatorEventHandler"/> class.
        /// </summary>
        /// <param name="objectNumber">The object number.</param>
        /// <param name="lockable">If set to <c>true</c> [lockable].</param>
        /// <param name="role">The role.</param>
        /// <remarks>Prefer the overload with explicit host interface/director.</remarks>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaTemperatureActuatorEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }
        #endregion
        #region Events
        #region TemperatureChanged

        /// <summary>
        /// Exposes an event that is raised when an internal TemperatureChangedHandler
        /// is registered with the value ofall OcaTemperatureActuator.PropertyType.TEMPERATURE.
        /// </summary>
        public event EventHandler<OcaTemperatureActuatorTemperatureChangedEventArgs> TemperatureChanged
        {
            // A synchronized accessor locks on this instance, so adds and removes do not lose each
            // other's delegates when they race.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Combine builds a new delegate, so a raise already running keeps the list it read
                // before this change.
                this.TemperatureChangedHandler = (EventHandler<OcaTemperatureActuatorTemperatureChangedEventArgs>)Delegate.Combine(this.TemperatureChangedHandler, value);
                // Keeps this handler alive until the combined delegate has been stored.
                GC.KeepAlive(this);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Remove takes out only the last matching registration, and a value that is not in
                // the list leaves the list unchanged; removing the last handler sets the field to
                // null.
                this.TemperatureChangedHandler = (EventHandler<OcaTemperatureActuatorTemperatureChangedEventArgs>)Delegate.Remove(this.TemperatureChangedHandler, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raise the TemperatureChanged event
        /// </summary>
        /// <param name="value0">The sender to be supplied to the handlers</param>
        /// <param name="value1">The event arguments to be supplied to the handlers</param>
        [SpecialName]
        protected void raise_TemperatureChanged(object value0, OcaTemperatureActuatorTemperatureChangedEventArgs value1)
        {
            // The field is copied into a local first, so a concurrent remove cannot null it
            // between the check and the call.
            EventHandler<OcaTemperatureActuatorTemperatureChangedEventArgs> handler = this.TemperatureChangedHandler;

            // With no subscribers the field is null, and the event is skipped without error.
            if (null != handler)
            {
                handler(value0, value1);
            }
        }

        /// <summary>
        /// The single entry point from 'C' code when the OcaTemperatureActuator.PropertyType.TEMPERATURE
        /// event is received. It is declared as 'internal' since its purpose is to dispatch
        /// to the overloaded OcaTemperatureActuatorEventHandler.OnTemperatureChanged
        /// method in this class.
        /// </summary>
        /// <param name="sessionID">Session id for the subscriber.</param>
        /// <param name="context">Requestor context data.</param>
        /// <param name="emitterONo">Event emitter.</param>
        /// <param name="temperature">Updated value of OcaTemperatureActuator.PropertyType.TEMPERATURE.</param>
        /// <param name="changeType">EventSubscriber.PropertyChangeType.</param>
        internal unsafe void InternalOnTemperatureChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float temperature, OcaPropertyChangeType changeType)
        {
            // The native callback arrives with raw primitive types and a native context pointer;
            // this call hands them on to OnTemperatureChanged, which does the conversion.
            this.OnTemperatureChanged(sessionID, context, emitterONo, temperature, changeType);
        }
        #endregion
        #endregion
    }
}
