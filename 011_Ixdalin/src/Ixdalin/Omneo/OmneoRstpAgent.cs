

namespace Ixdalin.Omneo
{
    using Oca.Occ.ControlClasses.Agents;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Ixdalin.Omneo.DataTypes;

/// <summary>
/// A typed OCA object that represents an OmneoRstpAgent with the Operations interface.
/// </summary>
public unsafe class OmneoRstpAgent : OcaAgent
{
/// <summary>
/// Protected so that only derived types or unmarshaling code can create the wrapper; callers do not
/// build an unattached agent.
/// </summary>
protected OmneoRstpAgent()
{
}

///////////////
// Operations
///////////////
#region Operations

/// <summary>
/// Sets the bridge priority.
/// </summary>
public OcaStatus SetBridgePriority(OmneoRstpBridgePriority bridgePriority)
{
    OcaStatus result = NativeMethods.OmneoRstpAgent_SetBridgePriority(
        Native, bridgePriority);
    // Keeps this object reachable until the native call returns, so a finalizer cannot release
    // Native while the call still uses it.
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Configures the RSTP agent settings.
/// </summary>
public OcaStatus Configure(OcaUint16 maximumAge, OcaUint16 helloTime, OcaUint16 forwardDelay)
{
    // Each OcaUint16 is cast to ushort because the native call takes plain unsigned 16-bit values;
    // the order is maximum age, hello time, forward delay.
    OcaStatus result = NativeMethods.OmneoRstpAgent_Configure(
        Native, (ushort)maximumAge, (ushort)helloTime, (ushort)forwardDelay);
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Utility method to reinitialize the agent based upon the currently configured settings.
/// </summary>
public OcaBoolean Initialize()
{
    // Returns the native success flag as an OcaBoolean; false means reinitialization did not
    // succeed.
    bool result = NativeMethods.OmneoRstpAgent_Initialize(Native);
    System.GC.KeepAlive(this);
    return (OcaBoolean)result;
}

/// <summary>
/// Utility method to shutdown the agent.
/// </summary>
public void Shutdown()
{
    // There is no status to report here, but the KeepAlive below is still needed for the same
    // reason as in the other calls.
    NativeMethods.OmneoRstpAgent_Shutdown(Native);
    System.GC.KeepAlive(this);
}

#endregion
} // End of class OmneoRstpAgent
} // End of namespace Ixdalin.Omneo
