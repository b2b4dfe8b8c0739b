
namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.ControlClasses.Agents;
    using Oca.Occ.DataTypes;
    using Oca.Occ.Proxies.Agents;
    using Oca.Occ.Proxies.Agents.Events;
    using Oca.Occ.DataTypes.Framework;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;

/// <summary>
/// A typed OmneoCertificateAgentProxy that an application can derive from so that the application can handle event notifications asynchronously.
/// </summary>
public partial class OmneoCertificateAgentEventHandler : OcaAgentEventHandler
{
///////////////////////////
// Constructors/Finalizers
///////////////////////////
#region Constructors/Finalizers
/// <summary>
/// The constructor used by the "FromObjectConstructorDelegate".
/// </summary>
/// <remarks>
/// This constructor allows the managed <see cref="OcaEventHandler"/>
/// to be constructed as part of unmarshaling a native OcaEventHandler.
/// </remarks>
protected OmneoCertificateAgentEventHandler() : base()
{
}

/// <summary>
/// Constructor that can be used to create a new typed event handler for an <see cref="OmneoCertificateAgentProxy"/>.
/// </summary>
/// <param name="objectNumber">The object number of the event handler.</param>
/// <param name="lockable">Whether a client can take a lock in on the event handler.</param>
/// <param name="role">The role of the event handler.</param>
[System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
public OmneoCertificateAgentEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
	: this(OcfHostInterface.Instance, DirectorInstance.Director,
		   objectNumber, lockable, role)
{
}

#endregion

} // End of class OmneoCertificateAgentEventHandler
} // End of namespace Ixdalin.Omneo.Events
