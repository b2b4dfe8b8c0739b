/*
 * Root of the event handler chain beneath OcaEventHandler. The protected constructor does no
 * setup, and the obsolete one supplies the global host interface and director to the five-argument
 * constructor.
 */
using System;

namespace Oca.Occ.Proxies.Events
{
	using Oca.HostInterface.Interfaces;
	using Oca.Occ.ControlClasses.Agents;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;

	public partial class OcaRootEventHandler : OcaEventHandler
	{
		#region Construction

		protected OcaRootEventHandler() { }

		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaRootEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
		{
		}

		#endregion
	}
}
