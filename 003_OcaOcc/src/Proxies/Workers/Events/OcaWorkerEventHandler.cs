using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;


namespace Oca.Occ.Proxies.Workers.Events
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
    /// <para>Contains the event arguments for an OcaWorkerPorts property changed event.</para>
    /// </summary>
    public sealed class OcaWorkerPortsChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
        {
        /// <summary>
        /// Holds the port list exactly as handed in; the constructor neither copies it nor checks
        /// it for null.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.BlockMatrix.OcaPort> m_ports;

        /// <summary>
        /// <para>The new value of the property.</para>
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.BlockMatrix.OcaPort> Ports
            {
            // Read-only view of the reported port list; a subscriber cannot change it through this
            // property.
            get
                {
                return m_ports;
                }
            }

        /// <summary>
        /// Only code inside this assembly can build these arguments, so subscribers only ever
        /// receive them from the handler's raise path.
        /// </summary>
        internal OcaWorkerPortsChangedEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo emitterONo,
            System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.BlockMatrix.OcaPort> ports,
            Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
            {
            // Stored as given, so a null list passed in reaches subscribers as null.
            m_ports = ports;
            }
        }

    /// <summary>
    /// <para>Contains the event arguments for an OcaWorkerLabel property changed event.</para>
    /// </summary>
    public sealed class OcaWorkerLabelChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
        {
        /// <summary>
        /// Holds the label value as passed in, without validation.
        /// </summary>
        private Oca.Occ.DataTypes.OcaString m_label;

        /// <summary>
        /// <para>The new value of the property.</para>
        /// </summary>
        public Oca.Occ.DataTypes.OcaString Label
            {
            get
                {
                return m_label;
                }
            }

        /// <summary>
        /// Only built inside this assembly, when a label change is reported.
        /// </summary>
        internal OcaWorkerLabelChangedEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo emitterONo,
            Oca.Occ.DataTypes.OcaString label,
            Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
            {
            // Stored unchanged; the base class keeps the session, context, emitter and change
            // type.
            m_label = label;
            }
        }

    /// <summary>
    /// <para>Contains the event arguments for an OcaWorkerOwner property changed event.</para>
    /// </summary>
    public sealed class OcaWorkerOwnerChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
        {
        /// <summary>
        /// Object number of the new owner as the device reported it.
        /// </summary>
        private Oca.Occ.DataTypes.Framework.OcaONo m_owner;

        /// <summary>
        /// <para>The new value of the property.</para>
        /// </summary>
        public Oca.Occ.DataTypes.Framework.OcaONo Owner
            {
            get
                {
                return m_owner;
                }
            }

        /// <summary>
        /// Only built inside this assembly, when an owner change is reported.
        /// </summary>
        internal OcaWorkerOwnerChangedEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo emitterONo,
            Oca.Occ.DataTypes.Framework.OcaONo owner,
            Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
            {
            // No check against OcaONo.Invalid here, so whatever number arrived is passed on.
            m_owner = owner;
            }
        }

    /// <summary>
    /// <para>Contains the event arguments for an OcaWorkerLatency property changed event.</para>
    /// </summary>
    public sealed class OcaWorkerLatencyChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs
        {
        /// <summary>
        /// Latency value as reported; no range check is applied.
        /// </summary>
        private Oca.Occ.DataTypes.Worker.OcaTimeInterval m_latency;

        /// <summary>
        /// <para>The new value of the property.</para>
        /// </summary>
        public Oca.Occ.DataTypes.Worker.OcaTimeInterval Latency
            {
            get
                {
                return m_latency;
                }
            }

        /// <summary>
        /// Only built inside this assembly, when a latency change is reported.
        /// </summary>
        internal OcaWorkerLatencyChangedEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo emitterONo,
            Oca.Occ.DataTypes.Worker.OcaTimeInterval latency,
            Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
            {
            // Stored unchanged for the Latency getter.
            m_latency = latency;
            }
        }

    /// <summary>
    /// <para>Base class for the event handler that is specificaly tailored for handling OcaWorker events.</para>
    /// <para>This event handler only allows event subscription by derived classes.</para>
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.SpacingRules", "SA1001:CommasMustBeSpacedCorrectly", Justification = "False positive.")]
    public partial class OcaWorkerEventHandler : Oca.Occ.Proxies.Events.OcaRootEventHandler
        {
        /// <summary>
        /// <para>Occurs when the property value that is monitored by this event handler changes.</para>
        /// <para>The events of this event are also raised when the property value did not change but RaiseEventOnSubscription is set to true for this event handler.</para>
        /// </summary>
        public event 
          EventHandler<OcaWorkerEnabledChangedEventArgs> 
          EnabledChanged
          {
          // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
          // each other's delegate during the read-combine-write sequence.
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
             {
             // Delegate.Combine returns a new invocation list, so a raise already running with the
             // old list does not see this subscriber until the next raise.
             EnabledChangedHandler = (
               EventHandler<OcaWorkerEnabledChangedEventArgs>)
               System.Delegate.Combine(EnabledChangedHandler, value);
             // Keeps this handler reachable until the new delegate has been stored.
             GC.KeepAlive(this);
             }
          // Same lock as add, so removal cannot interleave with a concurrent add.
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
             {
             // Delegate.Remove drops the last matching occurrence; when nothing matches, the list
             // stays as it was. Removing the only subscriber leaves null.
             EnabledChangedHandler = (
               EventHandler<OcaWorkerEnabledChangedEventArgs>)
               System.Delegate.Remove(EnabledChangedHandler, value);
             GC.KeepAlive(this);
             }
          }
        /// <summary>
        /// Raises EnabledChanged to every current subscriber; protected, so only this class or a
        /// derived one can fire it.
        /// </summary>
        [SpecialName]
        protected void 
          raise_EnabledChanged(
          object value0, 
          OcaWorkerEnabledChangedEventArgs value1)
            {
            // Reads the field into a local once, so a concurrent removal that sets the field to
            // null between the check and the call cannot cause a null invocation.
            EventHandler<OcaWorkerEnabledChangedEventArgs> ev = 
              EnabledChangedHandler;
            // With no subscribers the field is null and the raise does nothing.
            if ((null != ev))
               {
               // Subscribers run synchronously on the calling thread in subscription order; an
               // exception from one stops the rest and propagates to the caller.
               ev(value0, value1);
               }
            }
        private EventHandler<OcaWorkerEnabledChangedEventArgs> EnabledChangedHandler;

        /// <summary>
        /// <para>Occurs when the property value that is monitored by this event handler changes.</para>
        /// <para>The events of this event are also raised when the property value did not change but RaiseEventOnSubscription is set to true for this event handler.</para>
        /// </summary>
        public event 
          EventHandler<OcaWorkerPortsChangedEventArgs> 
          PortsChanged
          {
          // Locks on this instance, as with EnabledChanged.
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
             {
             // Builds a new invocation list; raises already in progress keep using the old one.
             PortsChangedHandler = (
               EventHandler<OcaWorkerPortsChangedEventArgs>)
               System.Delegate.Combine(PortsChangedHandler, value);
             GC.KeepAlive(this);
             }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
             {
             PortsChangedHandler = (
               EventHandler<OcaWorkerPortsChangedEventArgs>)
               System.Delegate.Remove(PortsChangedHandler, value);
             GC.KeepAlive(this);
             }
          }
        /// <summary>
        /// Raises PortsChanged to every current subscriber; does nothing when there are none.
        /// </summary>
        [SpecialName]
        protected void 
          raise_PortsChanged(
          object value0, 
          OcaWorkerPortsChangedEventArgs value1)
            {
            // A local copy guards against the field becoming null after the null check.
            EventHandler<OcaWorkerPortsChangedEventArgs> ev = 
              PortsChangedHandler;
            if ((null != ev))
               {
               ev(value0, value1);
               }
            }
        private EventHandler<OcaWorkerPortsChangedEventArgs> PortsChangedHandler;

        /// <summary>
        /// <para>Occurs when the property value that is monitored by this event handler changes.</para>
        /// <para>The events of this event are also raised when the property value did not change but RaiseEventOnSubscription is set to true for this event handler.</para>
        /// </summary>
        public event 
          EventHandler<OcaWorkerLabelChangedEventArgs> 
          LabelChanged
          {
          // Locks on this instance, as with EnabledChanged.
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
             {
             LabelChangedHandler = (
               EventHandler<OcaWorkerLabelChangedEventArgs>)
               System.Delegate.Combine(LabelChangedHandler, value);
             GC.KeepAlive(this);
             }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
             {
             LabelChangedHandler = (
               EventHandler<OcaWorkerLabelChangedEventArgs>)
               System.Delegate.Remove(LabelChangedHandler, value);
             GC.KeepAlive(this);
             }
          }
        /// <summary>
        /// Raises LabelChanged; subscribers are called in order on the caller's thread.
        /// </summary>
        [SpecialName]
        protected void 
          raise_LabelChanged(
          object value0, 
          OcaWorkerLabelChangedEventArgs value1)
            {
            // A local copy guards against a concurrent remove between the check and the call.
            EventHandler<OcaWorkerLabelChangedEventArgs> ev = 
              LabelChangedHandler;
            if ((null != ev))
               {
               ev(value0, value1);
               }
            }
        private EventHandler<OcaWorkerLabelChangedEventArgs> LabelChangedHandler;

        /// <summary>
        /// <para>Occurs when the property value that is monitored by this event handler changes.</para>
        /// <para>The events of this event are also raised when the property value did not change but RaiseEventOnSubscription is set to true for this event handler.</para>
        /// </summary>
        public event 
          EventHandler<OcaWorkerOwnerChangedEventArgs> 
          OwnerChanged
          {
          // Locks on this instance, as with EnabledChanged.
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
             {
             OwnerChangedHandler = (
               EventHandler<OcaWorkerOwnerChangedEventArgs>)
               System.Delegate.Combine(OwnerChangedHandler, value);
             GC.KeepAlive(this);
             }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
             {
             OwnerChangedHandler = (
               EventHandler<OcaWorkerOwnerChangedEventArgs>)
               System.Delegate.Remove(OwnerChangedHandler, value);
             GC.KeepAlive(this);
             }
          }
        /// <summary>
        /// Raises OwnerChanged; does nothing when no one is subscribed.
        /// </summary>
        [SpecialName]
        protected void 
          raise_OwnerChanged(
          object value0, 
          OcaWorkerOwnerChangedEventArgs value1)
            {
            // A local copy guards against a concurrent remove between the check and the call.
            EventHandler<OcaWorkerOwnerChangedEventArgs> ev = 
              OwnerChangedHandler;
            if ((null != ev))
               {
               ev(value0, value1);
               }
            }
        private EventHandler<OcaWorkerOwnerChangedEventArgs> OwnerChangedHandler;

        /// <summary>
        /// <para>Occurs when the property value that is monitored by this event handler changes.</para>
        /// <para>The events of this event are also raised when the property value did not change but RaiseEventOnSubscription is set to true for this event handler.</para>
        /// </summary>
        public event 
          EventHandler<OcaWorkerLatencyChangedEventArgs> 
          LatencyChanged
          {
          // Locks on this instance, as with EnabledChanged.
          [MethodImpl(MethodImplOptions.Synchronized)]
          add
             {
             LatencyChangedHandler = (
               EventHandler<OcaWorkerLatencyChangedEventArgs>)
               System.Delegate.Combine(LatencyChangedHandler, value);
             GC.KeepAlive(this);
             }
          [MethodImpl(MethodImplOptions.Synchronized)]
          remove
             {
             LatencyChangedHandler = (
               EventHandler<OcaWorkerLatencyChangedEventArgs>)
               System.Delegate.Remove(LatencyChangedHandler, value);
             GC.KeepAlive(this);
             }
          }
        /// <summary>
        /// Raises LatencyChanged; does nothing when no one is subscribed.
        /// </summary>
        [SpecialName]
        protected void 
          raise_LatencyChanged(
          object value0, 
          OcaWorkerLatencyChangedEventArgs value1)
            {
            // A local copy guards against a concurrent remove between the check and the call.
            EventHandler<OcaWorkerLatencyChangedEventArgs> ev = 
              LatencyChangedHandler;
            if ((null != ev))
               {
               ev(value0, value1);
               }
            }
        private EventHandler<OcaWorkerLatencyChangedEventArgs> LatencyChangedHandler;

        /// <summary>
        /// <para>Default constructor.</para>
        /// </summary>
        protected OcaWorkerEventHandler() : base()
            {
            }

        /// <summary>
        /// <para>Constructor.</para>
        /// <para>This version of the constructor is obsolete. Use the version that requires the host interface object and director object.</para>
        /// </summary>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaWorkerEventHandler(Oca.Occ.DataTypes.Framework.OcaONo objectNumber, Oca.Occ.DataTypes.OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
            {
            }

        /// <summary>
        /// Entry point called with native values. The bool is marshalled as one byte (U1), so it
        /// must match a one-byte native bool; the work is passed on to OnEnabledChanged.
        /// </summary>
        internal unsafe void InternalOnEnabledChanged(
            System.UInt16 sessionID, 
            global::OcaBlob* context, 
            System.UInt32 emitterONo, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] System.Boolean enabled, 
            global::OcaPropertyChangeType changeType)
            {
            OnEnabledChanged(sessionID, context, emitterONo, enabled, changeType);
            }

        /// <summary>
        /// The port list comes in as a native pointer and is forwarded unchanged; converting it
        /// into managed objects is left to OnPortsChanged.
        /// </summary>
        internal unsafe void InternalOnPortsChanged(
            System.UInt16 sessionID, 
            global::OcaBlob* context, 
            System.UInt32 emitterONo, 
            global::OcaWorkerProxyOcaPortList* ports, 
            global::OcaPropertyChangeType changeType)
            {
            OnPortsChanged(sessionID, context, emitterONo, ports, changeType);
            }

        /// <summary>
        /// The label comes in as a native OcaString pointer and is forwarded without being read
        /// here.
        /// </summary>
        internal unsafe void InternalOnLabelChanged(
            System.UInt16 sessionID, 
            global::OcaBlob* context, 
            System.UInt32 emitterONo, 
            global::OcaString* label, 
            global::OcaPropertyChangeType changeType)
            {
            OnLabelChanged(sessionID, context, emitterONo, label, changeType);
            }

        /// <summary>
        /// The owner comes in as a raw 32-bit object number.
        /// </summary>
        internal unsafe void InternalOnOwnerChanged(
            System.UInt16 sessionID, 
            global::OcaBlob* context, 
            System.UInt32 emitterONo, 
            System.UInt32 owner, 
            global::OcaPropertyChangeType changeType)
            {
            OnOwnerChanged(sessionID, context, emitterONo, owner, changeType);
            }

        /// <summary>
        /// The latency comes in as a single-precision float and is forwarded as is.
        /// </summary>
        internal unsafe void InternalOnLatencyChanged(
            System.UInt16 sessionID, 
            global::OcaBlob* context, 
            System.UInt32 emitterONo, 
            System.Single latency, 
            global::OcaPropertyChangeType changeType)
            {
            OnLatencyChanged(sessionID, context, emitterONo, latency, changeType);
            }
        }
    }
