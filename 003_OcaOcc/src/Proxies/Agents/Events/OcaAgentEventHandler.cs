/*
 * Forwards agent property-change notifications into managed events. InternalOnLabelChanged and
 * InternalOnOwnerChanged receive the raw native session, context, emitter and value arguments and
 * hand them unchanged to OnLabelChanged and OnOwnerChanged. LabelChanged and OwnerChanged are
 * published through the raise_ helpers.
 */
using System;

namespace Oca.Occ.Proxies.Agents.Events
{
	using Oca.HostInterface.Interfaces;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.Proxies.Events;

	public partial class OcaAgentEventHandler : OcaRootEventHandler
	{
		#region Construction

		protected OcaAgentEventHandler() { }

		/// <summary>
		/// Uses the global OCF host interface and director instance in place of explicit arguments,
		/// then runs the five-argument constructor.
		/// </summary>
		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaAgentEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
		{
		}

		#endregion
		#region Externally visible Methods

		internal unsafe void InternalOnLabelChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* label, global::OcaPropertyChangeType changeType)
		{
			this.OnLabelChanged(sessionID,context,emitterONo,label,changeType);
		}

		internal unsafe void InternalOnOwnerChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint owner, global::OcaPropertyChangeType changeType)
		{
			this.OnOwnerChanged(sessionID,context,emitterONo,owner,changeType);
		}

		public event EventHandler<OcaAgentLabelChangedEventArgs> LabelChanged;

		protected void raise_LabelChanged(object sender, OcaAgentLabelChangedEventArgs e)
			{
		         // Copying the delegate to a local first means a subscriber removed on another
		         // thread between the null check and the call cannot cause a null invocation.
		         var __handler = LabelChanged;
		         if(__handler != null)
		         __handler(sender, e);
			}

		public event EventHandler<OcaAgentOwnerChangedEventArgs> OwnerChanged;

		protected void raise_OwnerChanged(object sender, OcaAgentOwnerChangedEventArgs e)
			{
		         var __handler = OwnerChanged;
		         if(__handler != null)
		         __handler(sender, e);
			}

		#endregion

	}
}
