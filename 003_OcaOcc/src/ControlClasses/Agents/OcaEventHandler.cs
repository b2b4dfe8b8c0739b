using Oca.Occ.DataTypes.Agent;
namespace Oca.Occ.ControlClasses.Agents {
	/// <summary>
	/// Managed wrapper over a native event handler agent; it adds no members beyond passing the
	/// native pointer up to OcaAgent.
	/// </summary>
	public abstract class OcaEventHandler: OcaAgent {
		unsafe protected OcaEventHandler(global::OcaEventHandler * native): base((global::OcaAgent*) native) {}
		protected OcaEventHandler(): base() {}
	}
}
