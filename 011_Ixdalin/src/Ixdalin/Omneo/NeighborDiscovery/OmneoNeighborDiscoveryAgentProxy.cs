/*
 * Client-side proxy for a neighbor discovery agent that supplies a protected constructor for
 * subclasses and an obsolete public constructor.
 */
using System;



namespace Ixdalin.Omneo.NeighborDiscovery
{
	using Ixdalin.Omneo.DataTypes.NeighborDiscovery;
	using Ixdalin.Omneo.NeighborDiscovery.Events;
	using Oca;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Ocf.Interfaces;
	using Oca.Occ.Proxies.Agents;
	using Oca.Occ.ControlClasses.Agents;
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.DataTypes.Helpers;

	public partial class OmneoNeighborDiscoveryAgentProxy : OcaAgentProxy
	{
		/// <summary>
		/// Constructor - required for inheritance only
		/// </summary>
		/// <param name="controller">A controller instance</param>
		protected OmneoNeighborDiscoveryAgentProxy(IOcaCommandHandlerController controller)
			:base(controller)
		{
		}

		/// <summary>
		/// Routes the session and the target object number, together with the global director's
		/// command handler controller, to the constructor that takes an explicit controller.
		/// </summary>
		[Obsolete("Use the constructor version that accepts a controller instance.")]
		public OmneoNeighborDiscoveryAgentProxy(OcaSessionID sessionID, OcaONo targetONo)
			:this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}
	}
}
