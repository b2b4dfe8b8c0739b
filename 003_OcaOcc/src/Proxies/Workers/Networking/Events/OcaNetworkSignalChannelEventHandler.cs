/*
 * Publishes five property-change notifications of a network signal channel as .NET events:
 * advertised ID, network, connector pins, remote channel ID and status. Each event is backed by a
 * private delegate field. The field is edited through synchronized add and remove accessors, and a
 * protected raise_ method hands the caller's sender and arguments to whatever handlers are
 * attached at that moment. Beside each event, an internal unsafe InternalOn method takes the raw
 * session ID, context blob pointer, emitter object number, new value and change type, and passes
 * them unchanged to the matching On method.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Networking.Events
{
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Workers.Events;
  public partial class OcaNetworkSignalChannelEventHandler : OcaWorkerEventHandler
  {
    /// <summary>
    /// Each field is null until a handler is added and becomes null again once the last one is
    /// removed; the raise_ methods treat null as no subscribers.
    /// </summary>
    private EventHandler<OcaNetworkSignalChannelIDAdvertisedChangedEventArgs> m_idAdvertisedChanged;
    private EventHandler<OcaNetworkSignalChannelNetworkChangedEventArgs> m_networkChanged;
    private EventHandler<OcaNetworkSignalChannelConnectorPinsChangedEventArgs> m_connectorPinsChanged;
    private EventHandler<OcaNetworkSignalChannelRemoteChannelIDChangedEventArgs> m_remoteChannelIDChanged;
    private EventHandler<OcaNetworkSignalChannelStatusChangedEventArgs> m_statusChanged;

    /// <summary>
    /// Protected and empty, so only derived classes can create an instance without supplying a host
    /// interface or director.
    /// </summary>
    protected OcaNetworkSignalChannelEventHandler()
    {
    }

#pragma warning disable CS0618
    [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
    public OcaNetworkSignalChannelEventHandler(DataTypes.Framework.OcaONo objectNumber, DataTypes.OcaBoolean lockable, DataTypes.OcaString role)
    : this(HostInterface.Interfaces.OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
    {
    }
#pragma warning restore CS0618

    public event EventHandler<OcaNetworkSignalChannelIDAdvertisedChangedEventArgs> IDAdvertisedChanged
    {
      // Synchronized on an instance accessor locks this object, so all add and remove accessors of
      // all five events run one at a time per instance; without it, two concurrent delegate
      // combines could lose a handler.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        m_idAdvertisedChanged += value;
        // Keeps this instance reachable until the field update has finished.
        GC.KeepAlive(this);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        m_idAdvertisedChanged -= value;
        GC.KeepAlive(this);
      }
    }

    protected void raise_IDAdvertisedChanged(object sender, OcaNetworkSignalChannelIDAdvertisedChangedEventArgs e)
    {
      // The null-conditional call reads the field once, so it can't hit a null delegate; a handler
      // removed on another thread after that read may still run.
      m_idAdvertisedChanged?.Invoke(sender, e);
    }

    /// <summary>
    /// The native pointers are handed on as they are; nothing here copies or dereferences them.
    /// </summary>
    internal unsafe void InternalOnIDAdvertisedChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkSignalChannelID* idAdvertised, global::OcaPropertyChangeType changeType)
    {
      OnIDAdvertisedChanged(sessionID, context, emitterONo, idAdvertised, changeType);
    }
  
    public event EventHandler<OcaNetworkSignalChannelNetworkChangedEventArgs> NetworkChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        m_networkChanged += value;
        GC.KeepAlive(this);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        m_networkChanged -= value;
        GC.KeepAlive(this);
      }
    }

    protected void raise_NetworkChanged(object sender, OcaNetworkSignalChannelNetworkChangedEventArgs e)
    {
      m_networkChanged?.Invoke(sender, e);
    }

    /// <summary>
    /// Unlike the pointer-based values of the other events, the network object number arrives as a
    /// plain uint.
    /// </summary>
    internal unsafe void InternalOnNetworkChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint network, global::OcaPropertyChangeType changeType)
    {
      OnNetworkChanged(sessionID, context, emitterONo, network, changeType);
    }
  
    public event EventHandler<OcaNetworkSignalChannelConnectorPinsChangedEventArgs> ConnectorPinsChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        m_connectorPinsChanged += value;
        GC.KeepAlive(this);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        m_connectorPinsChanged -= value;
        GC.KeepAlive(this);
      }
    }

    protected void raise_ConnectorPinsChanged(object sender, OcaNetworkSignalChannelConnectorPinsChangedEventArgs e)
    {
      m_connectorPinsChanged?.Invoke(sender, e);
    }

    /// <summary>
    /// Connector pins arrive as a pointer to a native map type and are forwarded without
    /// conversion.
    /// </summary>
    internal unsafe void InternalOnConnectorPinsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkSignalChannelProxyOcaONo_OcaStreamConnectorPinIndexMap* connectorPins, global::OcaPropertyChangeType changeType)
    {
      OnConnectorPinsChanged(sessionID, context, emitterONo, connectorPins, changeType);
    }
  
    public event EventHandler<OcaNetworkSignalChannelRemoteChannelIDChangedEventArgs> RemoteChannelIDChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        m_remoteChannelIDChanged += value;
        GC.KeepAlive(this);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        m_remoteChannelIDChanged -= value;
        GC.KeepAlive(this);
      }
    }

    protected void raise_RemoteChannelIDChanged(object sender, OcaNetworkSignalChannelRemoteChannelIDChangedEventArgs e)
    {
      m_remoteChannelIDChanged?.Invoke(sender, e);
    }

    internal unsafe void InternalOnRemoteChannelIDChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkSignalChannelID* remoteChannelId, global::OcaPropertyChangeType changeType)
    {
      OnRemoteChannelIDChanged(sessionID, context, emitterONo, remoteChannelId, changeType);
    }
  
    public event EventHandler<OcaNetworkSignalChannelStatusChangedEventArgs> StatusChanged
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        m_statusChanged += value;
        GC.KeepAlive(this);
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        m_statusChanged -= value;
        GC.KeepAlive(this);
      }
    }

    protected void raise_StatusChanged(object sender, OcaNetworkSignalChannelStatusChangedEventArgs e)
    {
      m_statusChanged?.Invoke(sender, e);
    }

    /// <summary>
    /// Status is passed by value, while the advertised and remote channel IDs arrive as pointers.
    /// </summary>
    internal unsafe void InternalOnStatusChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkSignalChannelStatus status, global::OcaPropertyChangeType changeType)
    {
      OnStatusChanged(sessionID, context, emitterONo, status, changeType);
    }
  }
}
