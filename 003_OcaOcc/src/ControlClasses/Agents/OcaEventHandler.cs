/*
 * Managed base for a native event handler, passing the native pointer up to the agent base.
 */
namespace Oca.Occ.ControlClasses.Agents {
    using Oca.Occ.DataTypes.Agent;
	public abstract unsafe partial class OcaEventHandler: OcaAgent {
		unsafe private protected OcaEventHandler(global::OcaEventHandler * native): base((global::OcaAgent*) native) {}
		protected OcaEventHandler(): base() {}
	}
}
