
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Ocf.Interfaces;
	/// <summary>
	/// The OCP.03 - OCA signal processor for digital outputs event handler. This is a standard component of OCA.
	/// </summary>
	public partial class OcaSignalOutputEventHandler : OcaActuatorEventHandler
	{
		#region Construction

		// //////////////////////////////////
		// Construction 
		// //////////////////////////////////

		/// <summary>
		/// Constructor used when creating the object via reflection.
		/// </summary>
		/// <remarks>
		/// You should never subclass the constructors. New versions will most likely have different signatures. 
		/// </remarks>
		protected OcaSignalOutputEventHandler()
		{
		}

		/// <summary>
		/// Forwards to the main constructor with the shared host interface and director singletons.
		/// </summary>
		[System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaSignalOutputEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role) : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
		{
		}
		#endregion
	}
}
