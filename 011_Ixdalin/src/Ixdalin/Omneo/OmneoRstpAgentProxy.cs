

#pragma warning disable 1591 // XML Comment Warnings

namespace Ixdalin.Omneo
{
    using Oca.Occ.ControlClasses.Agents;
    using Oca.Occ.DataTypes;
    using Oca.Occ.Proxies.Agents;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;
    using Ixdalin.Omneo.DataTypes;

/// <summary>
/// A typed OCA proxy object that can be used to subscribe to and invoke methods on a remote OmneoRstpAgent.
/// </summary>
public partial class OmneoRstpAgentProxy : OcaAgentProxy
{
//////////////////////////
// Constructors/Finalizer
//////////////////////////
#region Constructors/Finalizer

/// <summary>
/// The constructor used by the "FromProxyConstructorDelegate", which allows the managed <see cref="OcaProxy"/>
/// to be constructed as part of unmarshaling a native proxy.  This constructor leaves the ONo unspecified, so that
/// it can be set to the value as marshaled from the native <see ref="OcaProxy"/> on the way to qualified proxy construction.
/// </summary>
/// <param name="controller">The proxy controller.</param>
protected OmneoRstpAgentProxy(IOcaCommandHandlerController controller) : base(controller)
{
}

/// <summary>
/// The constructor that can be used to create a new typed proxy to an <see cref="OmneoRstpAgent"/>.
/// </summary>
/// <param name="sessionID">The session ID established with the Device containing the agent instance.</param>
/// <param name="targetONo">The ONo of the remote OmneoRstpAgent object.</param>
[System.Obsolete("Use the constructor version that accepts a controller instance.")]
public OmneoRstpAgentProxy(OcaSessionID sessionID, OcaONo targetONo)
    : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
{
}

#endregion

//////////////////
// Operations
//////////////////
#region Operations

/// <summary>
/// Begins an invoke of the SetBridgePriority method on the remote object.
/// </summary>
public OcaStatus SetBridgePriority(OmneoRstpBridgePriority bridgePriority)
{
    // The bridge priority is passed by value without a null check, which suggests it is a value
    // type, unlike the OcaString arguments in the certificate proxy.
    OcaStatus result = NativeMethods.OmneoRstpAgentProxy_SetBridgePriority(
        this, bridgePriority);
    // Stops the proxy from being finalized while the native call still uses its Native handle.
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Completes an invoke of the SetBridgePriority method on the remote object.
/// </summary>
/// <returns>An OcaStatus containing the status code representing the result of the command invoke.</returns>
public OcaStatus EndSetBridgePriority(OcaUint32 handle)
{
    // The handle comes from the SetBridgePriority invoke; the returned status is that command's
    // result.
    OcaStatus result = NativeMethods.OmneoRstpAgentProxy_EndSetBridgePriority(this, handle);
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Begins an invoke of the Configure method on the remote object.
/// </summary>
public OcaStatus Configure(OcaUint16 maximumAge, OcaUint16 helloTime, OcaUint16 forwardDelay)
{
    // The arguments are cast to ushort in the order maximum age, hello time, forward delay, the
    // same order as in OmneoRstpAgent.Configure.
    OcaStatus result = NativeMethods.OmneoRstpAgentProxy_Configure(
        this, (ushort)maximumAge, (ushort)helloTime, (ushort)forwardDelay);
    System.GC.KeepAlive(this);
    return result;
}

/// <summary>
/// Completes an invoke of the Configure method on the remote object.
/// </summary>
/// <returns>An OcaStatus containing the status code representing the result of the command invoke.</returns>
public OcaStatus EndConfigure(OcaUint32 handle)
{
    // Pass the handle from the matching Configure invoke.
    OcaStatus result = NativeMethods.OmneoRstpAgentProxy_EndConfigure(this, handle);
    System.GC.KeepAlive(this);
    return result;
}

#endregion
} // End of class OmneoRstpAgentProxy
} // End of namespace Ixdalin.Omneo

#pragma warning restore 1591
