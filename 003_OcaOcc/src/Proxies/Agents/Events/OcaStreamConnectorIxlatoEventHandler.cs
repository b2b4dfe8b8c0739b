/*
 * Adds no events or members to the stream connector event handler it derives from; its obsolete
 * public constructor chains, via the static host interface and director, to a constructor that
 * takes them explicitly.
 */
using System;
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;
	public partial class OcaStreamConnectorIxlatoEventHandler : OcaStreamConnectorEventHandler
	{
		protected OcaStreamConnectorIxlatoEventHandler()
		{
		}
		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaStreamConnectorIxlatoEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(HostInterface.Interfaces.OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
		{
		}
	}

}
