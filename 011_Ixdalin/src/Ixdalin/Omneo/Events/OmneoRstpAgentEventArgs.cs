

namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    using Ixdalin.Omneo.DataTypes;

/// <summary>
/// Event Arguments for the BridgePriorityChanged event.
/// </summary>
public sealed class OmneoRstpAgentBridgePriorityChangedEventArgs : PropertyChangedEventArgs
{
/////////////////
// Data Members
/////////////////
#region Data Members
private OmneoRstpBridgePriority m_bridgePriority;
#endregion

/////////////////
// Properties
/////////////////
#region Properties
/// <summary>
/// The current value of the BridgePriority property.
/// </summary>
public OmneoRstpBridgePriority BridgePriority
{
    get
    {
        return m_bridgePriority;
    }
}
#endregion

#region BridgePriority - <canonical_ctor>
/// <summary>
/// Internal, so only this library creates these arguments when it delivers a property-change
/// notification. The session, context, emitter and change type go to the base class.
/// </summary>
internal OmneoRstpAgentBridgePriorityChangedEventArgs(
    OcaSessionID sessionID,
    OcaBlob context,
    OcaONo emitterONo,
    OmneoRstpBridgePriority bridgePriority,
    Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
    base(sessionID, context, emitterONo, changeType)
{
    // The value is stored once and exposed only through a read-only property, so a handler cannot
    // change it.
    m_bridgePriority = bridgePriority;
}
#endregion
}

/// <summary>
/// Event Arguments for the MaximumAgeChanged event.
/// </summary>
public sealed class OmneoRstpAgentMaximumAgeChangedEventArgs : PropertyChangedEventArgs
{
/////////////////
// Data Members
/////////////////
#region Data Members
private OcaUint16 m_maximumAge;
#endregion

/////////////////
// Properties
/////////////////
#region Properties
/// <summary>
/// The current value of the MaximumAge property.
/// </summary>
public OcaUint16 MaximumAge
{
    get
    {
        return m_maximumAge;
    }
}
#endregion

#region MaximumAge - <canonical_ctor>
/// <summary>
/// Same pattern as the bridge priority arguments, carrying the new 16-bit maximum age.
/// </summary>
internal OmneoRstpAgentMaximumAgeChangedEventArgs(
    OcaSessionID sessionID,
    OcaBlob context,
    OcaONo emitterONo,
    OcaUint16 maximumAge,
    Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
    base(sessionID, context, emitterONo, changeType)
{
    // Stored as the OcaUint16 wrapper and not converted to ushort.
    m_maximumAge = maximumAge;
}
#endregion
}

/// <summary>
/// Event Arguments for the HelloTimeChanged event.
/// </summary>
public sealed class OmneoRstpAgentHelloTimeChangedEventArgs : PropertyChangedEventArgs
{
/////////////////
// Data Members
/////////////////
#region Data Members
private OcaUint16 m_helloTime;
#endregion

/////////////////
// Properties
/////////////////
#region Properties
/// <summary>
/// The current value of the HelloTime property.
/// </summary>
public OcaUint16 HelloTime
{
    get
    {
        return m_helloTime;
    }
}
#endregion

#region HelloTime - <canonical_ctor>
/// <summary>
/// Same pattern, carrying the new 16-bit hello time.
/// </summary>
internal OmneoRstpAgentHelloTimeChangedEventArgs(
    OcaSessionID sessionID,
    OcaBlob context,
    OcaONo emitterONo,
    OcaUint16 helloTime,
    Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
    base(sessionID, context, emitterONo, changeType)
{
    m_helloTime = helloTime;
}
#endregion
}

/// <summary>
/// Event Arguments for the ForwardDelayChanged event.
/// </summary>
public sealed class OmneoRstpAgentForwardDelayChangedEventArgs : PropertyChangedEventArgs
{
/////////////////
// Data Members
/////////////////
#region Data Members
private OcaUint16 m_forwardDelay;
#endregion

/////////////////
// Properties
/////////////////
#region Properties
/// <summary>
/// The current value of the ForwardDelay property.
/// </summary>
public OcaUint16 ForwardDelay
{
    get
    {
        return m_forwardDelay;
    }
}
#endregion

#region ForwardDelay - <canonical_ctor>
/// <summary>
/// Same pattern, carrying the new 16-bit forward delay.
/// </summary>
internal OmneoRstpAgentForwardDelayChangedEventArgs(
    OcaSessionID sessionID,
    OcaBlob context,
    OcaONo emitterONo,
    OcaUint16 forwardDelay,
    Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
    base(sessionID, context, emitterONo, changeType)
{
    m_forwardDelay = forwardDelay;
}
#endregion
}

/// <summary>
/// Event Arguments for the RootPathCostChanged event.
/// </summary>
public sealed class OmneoRstpAgentRootPathCostChangedEventArgs : PropertyChangedEventArgs
{
/////////////////
// Data Members
/////////////////
#region Data Members
private OcaUint32 m_rootPathCost;
#endregion

/////////////////
// Properties
/////////////////
#region Properties
/// <summary>
/// The current value of the RootPathCost property.
/// </summary>
public OcaUint32 RootPathCost
{
    get
    {
        return m_rootPathCost;
    }
}
#endregion

#region RootPathCost - <canonical_ctor>
/// <summary>
/// Root path cost is an OcaUint32, unlike the three 16-bit timing values.
/// </summary>
internal OmneoRstpAgentRootPathCostChangedEventArgs(
    OcaSessionID sessionID,
    OcaBlob context,
    OcaONo emitterONo,
    OcaUint32 rootPathCost,
    Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
    base(sessionID, context, emitterONo, changeType)
{
    m_rootPathCost = rootPathCost;
}
#endregion
}

/// <summary>
/// Event Arguments for the TopologyChangesChanged event.
/// </summary>
public sealed class OmneoRstpAgentTopologyChangesChangedEventArgs : PropertyChangedEventArgs
{
/////////////////
// Data Members
/////////////////
#region Data Members
private OcaUint32 m_topologyChanges;
#endregion

/////////////////
// Properties
/////////////////
#region Properties
/// <summary>
/// The current value of the TopologyChanges property.
/// </summary>
public OcaUint32 TopologyChanges
{
    get
    {
        return m_topologyChanges;
    }
}
#endregion

#region TopologyChanges - <canonical_ctor>
/// <summary>
/// Topology changes is also an OcaUint32, reported like the other properties through a
/// property-change event.
/// </summary>
internal OmneoRstpAgentTopologyChangesChangedEventArgs(
    OcaSessionID sessionID,
    OcaBlob context,
    OcaONo emitterONo,
    OcaUint32 topologyChanges,
    Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) :
    base(sessionID, context, emitterONo, changeType)
{
    m_topologyChanges = topologyChanges;
}
#endregion
}

/// <summary>
/// Event Arguments for the PortStateChanged event.
/// </summary>
public sealed class OmneoRstpAgentPortStateChangedEventArgs : OcaEventArgs
{
/////////////////
// Data Members
/////////////////
#region Data Members
private OmneoRstpPortStateInformationEx m_portState;
#endregion

/////////////////
// Properties
/////////////////
#region Properties
/// <summary>
/// The new portState.
/// </summary>
public OmneoRstpPortStateInformationEx PortState
{
    get
    {
        return m_portState;
    }
}
#endregion

#region PortState - <canonical_ctor>
/// <summary>
/// This derives from OcaEventArgs rather than PropertyChangedEventArgs, so there is no change type.
/// A port state is sent as its own event, not as a property change.
/// </summary>
internal OmneoRstpAgentPortStateChangedEventArgs(
    OcaSessionID sessionID,
    OcaBlob context,
    OcaONo emitterONo,
    OmneoRstpPortStateInformationEx portState) :
    base(sessionID, context, emitterONo)
{
    // The port state is stored as given, and null is not rejected here.
    m_portState = portState;
}
#endregion
}
} // End of namespace Ixdalin.Omneo.Events
