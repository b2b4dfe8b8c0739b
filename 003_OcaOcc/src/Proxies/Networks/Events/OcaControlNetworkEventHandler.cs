/*
 * Extends the application network event handler without adding events, so it exposes the same six
 * property-change events; only constructors are declared here.
 */
namespace Oca.Occ.Proxies.Networks.Events
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;

	public partial class OcaControlNetworkEventHandler : OcaApplicationNetworkEventHandler
	{
		/// <summary>
		/// Supplies the global host interface and director.
		/// </summary>
		[global::System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaControlNetworkEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
			: this(global::Oca.HostInterface.Interfaces.OcfHostInterface.Instance,
			      global::Oca.Ocf.Interfaces.DirectorInstance.Director,
			      objectNumber,
			      lockable,
			      role)
		{
		}

		protected OcaControlNetworkEventHandler()
		{
		}
	}
}
