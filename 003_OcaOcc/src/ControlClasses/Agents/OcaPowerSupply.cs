/*
 * Passes a power supply state to the native object through the wrapper's pointer and returns the
 * native status as the managed status type, keeping the wrapper alive during the call.
 */
using System;
namespace Oca.Occ.ControlClasses.Agents {
    using Oca.Occ.DataTypes.Management;
	public abstract unsafe class OcaPowerSupply: OcaAgent {
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetState(Oca.Occ.DataTypes.Management.OcaPowerSupplyState state) {
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaPowerSupply_SetState((global::OcaPowerSupply*) this.Native, state);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		private protected unsafe OcaPowerSupply(global::OcaPowerSupply * native): base((global::OcaAgent*) native) {}
		protected OcaPowerSupply(): base() {}
	}
}
