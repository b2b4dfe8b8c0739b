
/*
 * Defines the argument type passed to subscribers when a network object's advertised node
 * identification changes, adding that identification to the common property-change data.
 */
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.Proxies.Agents;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
  /// <summary>Represents the properties of a network event handler ID advertised changed event.</summary>
  public sealed unsafe class OcaNetworkIDAdvertisedChangedEventArgs : Occ.Proxies.Events.PropertyChangedEventArgs
  {
    private Occ.DataTypes.Network.OcaNetworkNodeID m_idAdvertised;

    /// <summary>The advertised network identification.</summary>
    public Occ.DataTypes.Network.OcaNetworkNodeID IDAdvertised
    {
      get { return m_idAdvertised; }
    }

    /// <summary>
    /// Internal constructor: session, context, emitter and change type go to the base class, and
    /// only the advertised identification is stored here, readable through IDAdvertised with no
    /// setter.
    /// </summary>
    internal OcaNetworkIDAdvertisedChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, Occ.DataTypes.Network.OcaNetworkNodeID idAdvertised, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
    {
      m_idAdvertised = idAdvertised;
    }
  }
}
