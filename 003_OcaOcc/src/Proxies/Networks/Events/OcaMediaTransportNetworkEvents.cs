
/*
 * Carries media transport network notifications to managed subscribers. Four sealed argument
 * classes each hold one notification's payload, set once by an internal constructor and exposed
 * through read-only getters: the ports list, a source or sink connector with its change type and
 * changed element, or a connector status. The partial handler class keeps one delegate field per
 * event. Adds and removes on the same instance are serialized, and each protected raise method
 * reads its field once and calls it only if it is non-null. The internal InternalOn methods take
 * native pointers and pass them unchanged to the matching On methods of the same class.
 */
namespace Oca.Occ.Proxies.Networks.Events;
    using global::System.Collections.ObjectModel;
    using global::System;
    using global::System.Runtime.CompilerServices;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network.MediaConnector;
    using Oca.Occ.Proxies.Events;
/// <summary>
/// Arguments for a change to the ports list. The change type goes to the PropertyChangedEventArgs
/// base, so only the list is stored here.
/// </summary>
public sealed class OcaMediaTransportNetworkPortsChangedEventArgs
    : PropertyChangedEventArgs
{
    /// <summary>
    /// Gets the ports.
    /// </summary>
    public ReadOnlyCollection<Oca.Occ.DataTypes.BlockMatrix.OcaPort> Ports => m_ports;

    // Methods

    internal OcaMediaTransportNetworkPortsChangedEventArgs(
      OcaSessionID sessionID,
      Oca.Occ.DataTypes.OcaBlob context,
      OcaONo emitterONo,
      ReadOnlyCollection<Oca.Occ.DataTypes.BlockMatrix.OcaPort> ports,
      Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
      : base(sessionID, context, emitterONo, changeType)
    {
      // The reference is stored exactly as received, with no null check, so Ports returns null if
      // null was passed.
      m_ports = ports;
    }

    /// <summary>
    /// Assigned only in the constructor and never changed afterwards.
    /// </summary>
    ReadOnlyCollection<Oca.Occ.DataTypes.BlockMatrix.OcaPort> m_ports;
}

/// <summary>
/// Arguments for a source connector change. This class derives from OcaEventArgs rather than
/// PropertyChangedEventArgs, so it stores the change type itself, next to the connector and the
/// element that changed.
/// </summary>
public sealed class OcaMediaTransportNetworkSourceConnectorChangedEventArgs
    : OcaEventArgs
{
    /// <summary>
    /// Gets the media source connector.
    /// </summary>
    public Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaSourceConnector SourceConnector => m_sourceConnector;

    /// <summary>
    /// Gets type of the change.
    /// </summary>
    public Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType ChangeType => m_changeType;

    /// <summary>
    /// Gets the changed element.
    /// </summary>
    public Oca.Occ.DataTypes.EventSubscription.OcaMediaConnectorElement ChangedElement => m_changedElement;

    // Methods

    internal OcaMediaTransportNetworkSourceConnectorChangedEventArgs(
      OcaSessionID sessionID,
      Oca.Occ.DataTypes.OcaBlob context,
      OcaONo emitterONo,
      Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaSourceConnector sourceConnector,
      Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType,
      Oca.Occ.DataTypes.EventSubscription.OcaMediaConnectorElement changedElement)
      : base(sessionID, context, emitterONo)
    {
      // None of the three values is checked; each getter returns exactly what the constructor
      // received.
      m_sourceConnector = sourceConnector;
      m_changeType = changeType;
      m_changedElement = changedElement;
    }

    // Fields
    Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaSourceConnector m_sourceConnector;
    Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType m_changeType;
    Oca.Occ.DataTypes.EventSubscription.OcaMediaConnectorElement m_changedElement;
}

/// <summary>
/// Mirrors the source connector arguments for a sink connector: it derives from OcaEventArgs and
/// keeps the change type and changed element alongside the connector.
/// </summary>
public sealed class OcaMediaTransportNetworkSinkConnectorChangedEventArgs
    : OcaEventArgs
{
    /// <summary>
    /// Gets the media sink connector.
    /// </summary>
    public Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaSinkConnector SinkConnector => m_sinkConnector;

    /// <summary>
    /// Gets type of the change.
    /// </summary>
    public Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType ChangeType => m_changeType;

    /// <summary>
    /// Gets the changed element.
    /// </summary>
    public Oca.Occ.DataTypes.EventSubscription.OcaMediaConnectorElement ChangedElement => m_changedElement;

    // Methods

    internal OcaMediaTransportNetworkSinkConnectorChangedEventArgs(
      OcaSessionID sessionID,
      Oca.Occ.DataTypes.OcaBlob context,
      OcaONo emitterONo,
      Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaSinkConnector sinkConnector,
      Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType,
      Oca.Occ.DataTypes.EventSubscription.OcaMediaConnectorElement changedElement)
      : base(sessionID, context, emitterONo)
    {
      // Stored as received, with no validation, just as in the source connector arguments.
      m_sinkConnector = sinkConnector;
      m_changeType = changeType;
      m_changedElement = changedElement;
    }

    // Fields
    Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaSinkConnector m_sinkConnector;
    Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType m_changeType;
    Oca.Occ.DataTypes.EventSubscription.OcaMediaConnectorElement m_changedElement;
}

/// <summary>
/// Arguments for a connector status change. They carry only the status, with no change type or
/// changed element.
/// </summary>
public sealed class OcaMediaTransportNetworkConnectorStatusChangedEventArgs
    : OcaEventArgs
{
    /// <summary>
    /// Gets the connector status.
    /// </summary>
    public Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaConnectorStatus ConnectorStatus => m_connectorStatus;

    // Methods

    internal OcaMediaTransportNetworkConnectorStatusChangedEventArgs(
      OcaSessionID sessionID,
      Oca.Occ.DataTypes.OcaBlob context,
      OcaONo emitterONo,
      Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaConnectorStatus connectorStatus)
      : base(sessionID, context, emitterONo)
    {
      // No check is made on the status; ConnectorStatus returns it as received.
      m_connectorStatus = connectorStatus;
    }

    Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaConnectorStatus m_connectorStatus;
}

public partial class OcaMediaTransportNetworkEventHandler
    : OcaApplicationNetworkEventHandler
{
    /// <summary>
    /// One backing delegate per event. Each stays null until its first subscriber is added, and
    /// becomes null again when the last one is removed.
    /// </summary>
    EventHandler<OcaMediaTransportNetworkPortsChangedEventArgs> m_portsChanged;
    EventHandler<OcaMediaTransportNetworkSourceConnectorChangedEventArgs> m_sourceConnectorChanged;
    EventHandler<OcaMediaTransportNetworkSinkConnectorChangedEventArgs> m_sinkConnectorChanged;
    EventHandler<OcaMediaTransportNetworkConnectorStatusChangedEventArgs> m_connectorStatusChanged;

    /// <summary>
    /// Leaves all four delegate fields null. Being protected, it can only be called from derived
    /// classes.
    /// </summary>
    protected OcaMediaTransportNetworkEventHandler()
    {
    }

    /// <summary>
    /// Chains to the host-interface constructor, supplying the static OcfHostInterface.Instance and
    /// DirectorInstance.Director instead of caller-supplied ones.
    /// </summary>
    [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
    public OcaMediaTransportNetworkEventHandler(
      OcaONo objectNumber,
      OcaBoolean lockable,
      Oca.Occ.DataTypes.OcaString role)
      : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
    {
    }

    /// <summary>
    /// Explicit accessors let the class control how the backing field is updated.
    /// </summary>
    public event EventHandler<OcaMediaTransportNetworkPortsChangedEventArgs> PortsChanged
    {
        // Synchronized on an instance method locks this object, so adds and removes on any of the
        // four events here are serialized and no concurrent update is lost. Delegate.Combine
        // returns value alone when the field is still null.
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
            m_portsChanged = (EventHandler<OcaMediaTransportNetworkPortsChangedEventArgs>) global::System.Delegate.Combine((Delegate) m_portsChanged, (Delegate) value);
            // Keeps this object reachable until the field update has completed.
            GC.KeepAlive((object) this);
        }

        // Delegate.Remove drops the last matching occurrence of value. Removing a handler that was
        // never added leaves the field unchanged, and removing the only one sets it to null.
        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
            m_portsChanged = (EventHandler<OcaMediaTransportNetworkPortsChangedEventArgs>) global::System.Delegate.Remove((Delegate) m_portsChanged, (Delegate) value);
            GC.KeepAlive((object) this);
        }
    }

    /// <summary>
    /// Copies the field into a local once, so a remove on another thread after the null check
    /// cannot make this call null. The raise takes no lock, so handlers run outside the accessor
    /// lock.
    /// </summary>
    [SpecialName]
    protected void raise_PortsChanged(object value0, OcaMediaTransportNetworkPortsChangedEventArgs value1)
    {
      EventHandler<OcaMediaTransportNetworkPortsChangedEventArgs> handler = m_portsChanged;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    /// <summary>
    /// Same locking and Combine/Remove rules as PortsChanged, applied to the source connector
    /// delegate.
    /// </summary>
    public event EventHandler<OcaMediaTransportNetworkSourceConnectorChangedEventArgs> SourceConnectorChanged
    {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
            m_sourceConnectorChanged = (EventHandler<OcaMediaTransportNetworkSourceConnectorChangedEventArgs>) global::System.Delegate.Combine((Delegate) m_sourceConnectorChanged, (Delegate) value);
            GC.KeepAlive((object) this);
        }

        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
            m_sourceConnectorChanged = (EventHandler<OcaMediaTransportNetworkSourceConnectorChangedEventArgs>) global::System.Delegate.Remove((Delegate) m_sourceConnectorChanged, (Delegate) value);
            GC.KeepAlive((object) this);
        }
    }

    /// <summary>
    /// Same single-read pattern as raise_PortsChanged; with no subscribers it returns without doing
    /// anything.
    /// </summary>
    [SpecialName]
    protected void raise_SourceConnectorChanged(
      object value0,
      OcaMediaTransportNetworkSourceConnectorChangedEventArgs value1)
    {
      EventHandler<OcaMediaTransportNetworkSourceConnectorChangedEventArgs> handler = m_sourceConnectorChanged;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    /// <summary>
    /// Same locking and Combine/Remove rules as PortsChanged, applied to the sink connector
    /// delegate.
    /// </summary>
    public event EventHandler<OcaMediaTransportNetworkSinkConnectorChangedEventArgs> SinkConnectorChanged
    {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
            m_sinkConnectorChanged = (EventHandler<OcaMediaTransportNetworkSinkConnectorChangedEventArgs>) global::System.Delegate.Combine((Delegate) m_sinkConnectorChanged, (Delegate) value);
            GC.KeepAlive((object) this);
        }

        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
            m_sinkConnectorChanged = (EventHandler<OcaMediaTransportNetworkSinkConnectorChangedEventArgs>) global::System.Delegate.Remove((Delegate) m_sinkConnectorChanged, (Delegate) value);
            GC.KeepAlive((object) this);
        }
    }

    /// <summary>
    /// Same single-read pattern as raise_PortsChanged, for sink connector changes.
    /// </summary>
    [SpecialName]
    protected void raise_SinkConnectorChanged(
      object value0,
      OcaMediaTransportNetworkSinkConnectorChangedEventArgs value1)
    {
      EventHandler<OcaMediaTransportNetworkSinkConnectorChangedEventArgs> handler = m_sinkConnectorChanged;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    /// <summary>
    /// Same locking and Combine/Remove rules as PortsChanged, applied to the connector status
    /// delegate.
    /// </summary>
    public event EventHandler<OcaMediaTransportNetworkConnectorStatusChangedEventArgs> ConnectorStatusChanged
    {
        [MethodImpl(MethodImplOptions.Synchronized)] add
        {
            m_connectorStatusChanged = (EventHandler<OcaMediaTransportNetworkConnectorStatusChangedEventArgs>) global::System.Delegate.Combine((Delegate) m_connectorStatusChanged, (Delegate) value);
            GC.KeepAlive((object) this);
        }

        [MethodImpl(MethodImplOptions.Synchronized)] remove
        {
            m_connectorStatusChanged = (EventHandler<OcaMediaTransportNetworkConnectorStatusChangedEventArgs>) global::System.Delegate.Remove((Delegate) m_connectorStatusChanged, (Delegate) value);
            GC.KeepAlive((object) this);
        }
    }

    /// <summary>
    /// Same single-read pattern as raise_PortsChanged, for connector status changes.
    /// </summary>
    [SpecialName]
    protected void raise_ConnectorStatusChanged(
      object value0,
      OcaMediaTransportNetworkConnectorStatusChangedEventArgs value1)
    {
      EventHandler<OcaMediaTransportNetworkConnectorStatusChangedEventArgs> handler = m_connectorStatusChanged;
      if (handler == null)
        return;
      handler(value0, value1);
    }

    /// <summary>
    /// Receives the session ID as a ushort, the emitter object number as a uint, and the context
    /// and port list as raw pointers. Nothing is checked or converted here, so both pointers must
    /// stay valid while OnPortsChanged runs.
    /// </summary>
    internal unsafe void InternalOnPortsChanged(
      ushort sessionID,
      global::OcaBlob* context,
      uint emitterONo,
      global::OcaMediaTransportNetworkProxyOcaPortList* ports,
      OcaPropertyChangeType changeType)
    {
      this.OnPortsChanged(sessionID, context, emitterONo, ports, changeType);
    }

    /// <summary>
    /// Forwards the raw source connector pointer, change type and changed element to
    /// OnSourceConnectorChanged without touching them.
    /// </summary>
    internal unsafe void InternalOnSourceConnectorChanged(
      ushort sessionID,
      global::OcaBlob* context,
      uint emitterONo,
      global::OcaMediaSourceConnector* sourceConnector,
      OcaPropertyChangeType changeType,
      OcaMediaConnectorElement changedElement)
    {
      this.OnSourceConnectorChanged(sessionID, context, emitterONo, sourceConnector, changeType, changedElement);
    }

    /// <summary>
    /// Forwards the raw sink connector pointer, change type and changed element to
    /// OnSinkConnectorChanged without touching them.
    /// </summary>
    internal unsafe void InternalOnSinkConnectorChanged(
      ushort sessionID,
      global::OcaBlob* context,
      uint emitterONo,
      global::OcaMediaSinkConnector* sinkConnector,
      OcaPropertyChangeType changeType,
      OcaMediaConnectorElement changedElement)
    {
      this.OnSinkConnectorChanged(sessionID, context, emitterONo, sinkConnector, changeType, changedElement);
    }

    /// <summary>
    /// Forwards the raw status pointer to OnConnectorStatusChanged. Unlike the connector variants,
    /// it passes no change type.
    /// </summary>
    internal unsafe void InternalOnConnectorStatusChanged(
      ushort sessionID,
      global::OcaBlob* context,
      uint emitterONo,
      global::OcaMediaConnectorStatus* connectorStatus)
    {
      this.OnConnectorStatusChanged(sessionID, context, emitterONo, connectorStatus);
    }
}
