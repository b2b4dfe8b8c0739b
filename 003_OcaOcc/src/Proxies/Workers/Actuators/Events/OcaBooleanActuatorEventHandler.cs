using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;


namespace Oca.Occ.Proxies.Workers.Actuators.Events
    {
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// <para>Contains the event arguments for an OcaBooleanActuatorSetting property changed event.</para>
    /// </summary>
    public sealed class OcaBooleanActuatorSettingChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
        {
        /// <summary>
        /// Holds the reported on/off value for subscribers.
        /// </summary>
        private Oca.Occ.DataTypes.OcaBoolean m_setting;

        /// <summary>
        /// <para>The new value of the property.</para>
        /// </summary>
        public Oca.Occ.DataTypes.OcaBoolean Setting
            {
            // Returns the stored value unchanged.
            get
                {
                return m_setting;
                }
            }

        /// <summary>
        /// Only built inside this assembly, when a setting change is reported.
        /// </summary>
        internal OcaBooleanActuatorSettingChangedEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo emitterONo,
            Oca.Occ.DataTypes.OcaBoolean setting,
            Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
            {
            // Stored unchanged for the Setting getter.
            m_setting = setting;
            }
        }

    /// <summary>
    /// <para>Base class for the event handler that is specificaly tailored for handling OcaBooleanActuator events.</para>
    /// <para>This event handler only allows event subscription by derived classes.</para>
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1001:CommasMustBeSpacedCorrectly", Justification = "False positive.")]
    public partial class OcaBooleanActuatorEventHandler : Oca.Occ.Proxies.Workers.Actuators.Events.OcaBasicActuatorEventHandler
        {
        /// <summary>
        /// <para>Occurs when the property value that is monitored by this event handler changes.</para>
        /// <para>The events of this event are also raised when the property value did not change but RaiseEventOnSubscription is set to true for this event handler.</para>
        /// </summary>
        public event 
          EventHandler<OcaBooleanActuatorSettingChangedEventArgs> 
          SettingChanged
          {
          // Locks on this instance, so concurrent add and remove calls cannot lose a delegate.
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
             {
             // Combine creates a new invocation list; a raise already in progress keeps the old
             // one.
             SettingChangedHandler = (
               EventHandler<OcaBooleanActuatorSettingChangedEventArgs>)
               System.Delegate.Combine(SettingChangedHandler, value);
             GC.KeepAlive(this);
             }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
             {
             // Removes the last matching delegate; removing the last subscriber leaves the field
             // null.
             SettingChangedHandler = (
               EventHandler<OcaBooleanActuatorSettingChangedEventArgs>)
               System.Delegate.Remove(SettingChangedHandler, value);
             GC.KeepAlive(this);
             }
          }
        /// <summary>
        /// Raises SettingChanged to all current subscribers; does nothing when there are none.
        /// </summary>
        [SpecialName]
        protected void 
          raise_SettingChanged(
          object value0, 
          OcaBooleanActuatorSettingChangedEventArgs value1)
            {
            // A local copy guards against a concurrent remove between the null check and the call.
            EventHandler<OcaBooleanActuatorSettingChangedEventArgs> ev = 
              SettingChangedHandler;
            if ((null != ev))
               {
               // Subscribers run synchronously in subscription order on the calling thread.
               ev(value0, value1);
               }
            }
        private EventHandler<OcaBooleanActuatorSettingChangedEventArgs> SettingChangedHandler;

        /// <summary>
        /// <para>Default constructor.</para>
        /// </summary>
        protected OcaBooleanActuatorEventHandler() : base()
            {
            }

        /// <summary>
        /// <para>Constructor.</para>
        /// <para>This version of the constructor is obsolete. Use the version that requires the host interface object and director object.</para>
        /// </summary>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaBooleanActuatorEventHandler(Oca.Occ.DataTypes.Framework.OcaONo objectNumber, Oca.Occ.DataTypes.OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
            {
            }

        /// <summary>
        /// The native bool is marshalled as one byte (U1) and must match a one-byte native bool;
        /// the value is forwarded to OnSettingChanged.
        /// </summary>
        internal unsafe void InternalOnSettingChanged(
            System.UInt16 sessionID, 
            global::OcaBlob* context, 
            System.UInt32 emitterONo, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean setting, 
            global::OcaPropertyChangeType changeType)
            {
            OnSettingChanged(sessionID, context, emitterONo, setting, changeType);
            }
        }
    }
