namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    #region using directives

    using System;
    using System.Runtime.CompilerServices;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies;
    using Oca.Ocf.Interfaces;

    #endregion

    /// <summary>
    /// Derived class for the OcaUint32Actuator class event handler.
    /// This class should contain all code specific to the
    ///  OcaUint32Actuator class in the original MDL. All events
    /// associated with the OcaUint32Actuator are handled by
    /// this class.
    /// </summary>
    public partial class OcaUint32ActuatorEventHandler : OcaBasicActuatorEventHandler
    {
        /// <summary>
        /// Derived Event Handler
        /// </summary>
        private EventHandler<OcaUint32ActuatorSettingChangedEventArgs> SettingChangedHandler;

        #region defined(__OCA_UINT32_ACTUATOR_EVENT_HANDLER_CS_SPECIFIC_PRE__)
        /// <summary>
        /// Initializes a new instance of the <see cref="OcaUint32ActuatorEventHandler"/> class.
        /// For use only by derived classes.
        /// </summary>
        protected OcaUint32ActuatorEventHandler()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OcaUint32ActuatorEventHandler"/> class.
        /// </summary>
        /// <param name="objectNumber">The object number.</param>
        /// <param name="lockable">If set to <c>true</c> [lockable].</param>
        /// <param name="role">The role.</param>
        /// <remarks>Prefer the overload with explicit host interface/director.</remarks>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaUint32ActuatorEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }
        #endregion
        #region Events
        #region SettingChanged

        /// <summary>
        /// Exposes an event that is raised when an internal SettingChangedHandler
        /// is registered with the value ofall OcaUint32Actuator.PropertyType.SETTING.
        /// </summary>
        public event EventHandler<OcaUint32ActuatorSettingChangedEventArgs> SettingChanged
        {
            // A synchronized accessor locks on this instance, so adds and removes do not lose each
            // other's delegates when they race.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Combine builds a new delegate, so a raise already running keeps the list it read
                // before this change.
                this.SettingChangedHandler = (EventHandler<OcaUint32ActuatorSettingChangedEventArgs>)Delegate.Combine(this.SettingChangedHandler, value);
                // Keeps this handler alive until the combined delegate has been stored.
                GC.KeepAlive(this);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Remove takes out only the last matching registration; removing the final handler
                // sets the field to null.
                this.SettingChangedHandler = (EventHandler<OcaUint32ActuatorSettingChangedEventArgs>)Delegate.Remove(this.SettingChangedHandler, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Raise the SettingChanged event
        /// </summary>
        /// <param name="value0">The sender to be supplied to the handlers</param>
        /// <param name="value1">The event arguments to be supplied to the handlers</param>
        [SpecialName]
        protected void raise_SettingChanged(object value0, OcaUint32ActuatorSettingChangedEventArgs value1)
        {
            // The field is copied into a local first, so a concurrent remove cannot null it
            // between the check and the call.
            EventHandler<OcaUint32ActuatorSettingChangedEventArgs> handler = this.SettingChangedHandler;

            // With no subscribers the field is null, and the event is skipped without error.
            if (null != handler)
            {
                handler(value0, value1);
            }
        }

        /// <summary>
        /// The single entry point from 'C' code when the OcaUint32Actuator.PropertyType.SETTING
        /// event is received. It is declared as 'internal' since its purpose is to dispatch
        /// to the overloaded OcaUint32ActuatorEventHandler.OnSettingChanged
        /// method in this class.
        /// </summary>
        /// <param name="sessionID">Session id for the subscriber.</param>
        /// <param name="context">Requestor context data.</param>
        /// <param name="emitterONo">Event emitter.</param>
        /// <param name="setting">Updated value of OcaUint32Actuator.PropertyType.SETTING.</param>
        /// <param name="changeType">EventSubscriber.PropertyChangeType.</param>
        internal unsafe void InternalOnSettingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint setting, OcaPropertyChangeType changeType)
        {
            // The native callback arrives with raw primitives; this call hands them on to
            // OnSettingChanged, which does the conversion.
            this.OnSettingChanged(sessionID, context, emitterONo, setting, changeType);
        }
        #endregion
        #endregion
    }
}
