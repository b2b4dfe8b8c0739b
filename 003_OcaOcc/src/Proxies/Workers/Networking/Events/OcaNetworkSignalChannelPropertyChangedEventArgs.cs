/*
 * Defines the argument types for the five events of the network signal channel event handler:
 * advertised ID, network, connector pins, remote channel ID and status. Each class forwards the
 * session ID, context, emitter object number and change type to PropertyChangedEventArgs. It then
 * stores one new value behind a getter-only property. Constructors are internal, so subscribers
 * receive these objects but can't create them.
 */
using System.Collections.Generic;

namespace Oca.Occ.Proxies.Workers.Networking.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.Proxies.Events;
  public sealed class OcaNetworkSignalChannelIDAdvertisedChangedEventArgs : PropertyChangedEventArgs
  {
    /// <summary>
    /// The advertised ID is kept as the reference the caller supplied; nothing is copied.
    /// </summary>
    private DataTypes.Network.Media.OcaNetworkSignalChannelID m_idAdvertised;
    public DataTypes.Network.Media.OcaNetworkSignalChannelID IDAdvertised
    { 
      get { return m_idAdvertised; }
    }

    internal OcaNetworkSignalChannelIDAdvertisedChangedEventArgs(DataTypes.Framework.OcaSessionID sessionID, DataTypes.OcaBlob context, DataTypes.Framework.OcaONo emitterONo, DataTypes.Network.Media.OcaNetworkSignalChannelID idAdvertised, DataTypes.EventSubscription.OcaPropertyChangeType changeType)
     : base(sessionID, context, emitterONo, changeType)
    {
      m_idAdvertised = idAdvertised;
    }
  }

  public sealed class OcaNetworkSignalChannelNetworkChangedEventArgs : PropertyChangedEventArgs
  {
    /// <summary>
    /// The network is identified by its object number, not by a proxy object.
    /// </summary>
    private DataTypes.Framework.OcaONo m_network;
    public DataTypes.Framework.OcaONo Network
    { 
      get { return m_network; }
    }

    internal OcaNetworkSignalChannelNetworkChangedEventArgs(DataTypes.Framework.OcaSessionID sessionID, DataTypes.OcaBlob context, DataTypes.Framework.OcaONo emitterONo, DataTypes.Framework.OcaONo network, DataTypes.EventSubscription.OcaPropertyChangeType changeType)
     : base(sessionID, context, emitterONo, changeType)
    {
      m_network = network;
    }
  }

  public sealed class OcaNetworkSignalChannelConnectorPinsChangedEventArgs : PropertyChangedEventArgs
  {
    /// <summary>
    /// Maps connector object numbers to pin indexes. This is a mutable IDictionary, and the getter
    /// returns the same instance. Because raise_ hands one args object to every handler, edits made
    /// by one subscriber are seen by the subscribers called after it.
    /// </summary>
    private System.Collections.Generic.IDictionary<DataTypes.Framework.OcaONo, DataTypes.Network.Media.OcaStreamConnectorPinIndex> m_connectorPins;
    public System.Collections.Generic.IDictionary<DataTypes.Framework.OcaONo, DataTypes.Network.Media.OcaStreamConnectorPinIndex> ConnectorPins
    { 
      get { return m_connectorPins; }
    }

    internal OcaNetworkSignalChannelConnectorPinsChangedEventArgs(DataTypes.Framework.OcaSessionID sessionID, DataTypes.OcaBlob context, DataTypes.Framework.OcaONo emitterONo, System.Collections.Generic.IDictionary<DataTypes.Framework.OcaONo, DataTypes.Network.Media.OcaStreamConnectorPinIndex> connectorPins, DataTypes.EventSubscription.OcaPropertyChangeType changeType)
     : base(sessionID, context, emitterONo, changeType)
    {
      m_connectorPins = connectorPins;
    }
  }

  public sealed class OcaNetworkSignalChannelRemoteChannelIDChangedEventArgs : PropertyChangedEventArgs
  {
    private DataTypes.Network.Media.OcaNetworkSignalChannelID m_remoteChannelId;
    public DataTypes.Network.Media.OcaNetworkSignalChannelID RemoteChannelId
    { 
      get { return m_remoteChannelId; }
    }

    internal OcaNetworkSignalChannelRemoteChannelIDChangedEventArgs(DataTypes.Framework.OcaSessionID sessionID, DataTypes.OcaBlob context, DataTypes.Framework.OcaONo emitterONo, DataTypes.Network.Media.OcaNetworkSignalChannelID remoteChannelId, DataTypes.EventSubscription.OcaPropertyChangeType changeType)
     : base(sessionID, context, emitterONo, changeType)
    {
      m_remoteChannelId = remoteChannelId;
    }
  }

  public sealed class OcaNetworkSignalChannelStatusChangedEventArgs : PropertyChangedEventArgs
  {
    /// <summary>
    /// Status comes from the DataTypes.Network namespace, while the channel IDs come from
    /// DataTypes.Network.Media.
    /// </summary>
    private DataTypes.Network.OcaNetworkSignalChannelStatus m_status;
    public DataTypes.Network.OcaNetworkSignalChannelStatus Status
    { 
      get { return m_status; }
    }

    internal OcaNetworkSignalChannelStatusChangedEventArgs(DataTypes.Framework.OcaSessionID sessionID, DataTypes.OcaBlob context, DataTypes.Framework.OcaONo emitterONo, DataTypes.Network.OcaNetworkSignalChannelStatus status, DataTypes.EventSubscription.OcaPropertyChangeType changeType)
     : base(sessionID, context, emitterONo, changeType)
    {
      // None of these constructors validates the value it stores.
      m_status = status;
    }
  }
}
