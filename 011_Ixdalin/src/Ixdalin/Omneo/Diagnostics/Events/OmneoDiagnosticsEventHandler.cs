using System;



namespace Ixdalin.Omneo.Diagnostics.Events
{
	using Ixdalin.Omneo.Diagnostics.Events;
	using Oca;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Agents.Events;
	using Oca.Occ.ControlClasses.Agents;
	using Oca.Ocf.Interfaces;
	using Oca.HostInterface.Interfaces;

	/// <summary>
	/// Defines an event handler class for every event defined within this class definition.
	/// </summary>
	public partial class OmneoDiagnosticsEventHandler : OcaAgentEventHandler
	{
		/// <summary>
		/// For derived handlers only; the public constructor builds its host and director from
		/// global instances.
		/// </summary>
		protected OmneoDiagnosticsEventHandler()
		{
		}

		/// <summary>
		/// Constructs a new event handler for an OmneoDiagnosticsProxy (or derived) instance.
		/// </summary>
		/// <param name="objectNumber">The object number of the event emitter.</param>
		/// <param name="lockable">The lockable flag of the event emitter.</param>
		/// <param name="role">The role of the event emitter.</param>
		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OmneoDiagnosticsEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
			: this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
		{
		}
	}
}
