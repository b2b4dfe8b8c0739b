/*
 * Forwards an advertised node identifier to a native network object through its pointer, after
 * rejecting a null identifier. The identifier and the wrapper are kept alive until the native call
 * returns, and the native status comes back as the managed status type.
 */
using System;
using System.Runtime.CompilerServices;
namespace Oca.Occ.ControlClasses.Agents {
	[Obsolete("This control class is no longer used since AES70-2018. It is retained for backwards compatibility.")]
	public abstract unsafe partial class OcaNetwork: OcaAgent {
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetIDAdvertised(Oca.Occ.DataTypes.Network.OcaNetworkNodeID name) {
			if (Object.ReferenceEquals(null, name)) {
				throw new ArgumentNullException("name");
			}
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaNetwork_SetIDAdvertised((global::OcaNetwork*) this.Native, name.op_Implicit());
			GC.KeepAlive(name);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		private protected unsafe OcaNetwork(global::OcaNetwork * native): base((global::OcaAgent*) native) {}
		protected OcaNetwork(): base() {}
	}
}
