/*
 * Exposes grouper operations by forwarding each call to a native function on the wrapped object's
 * pointer. Every method converts its managed arguments to native values and calls the native side.
 * It then keeps the wrapper alive until that call has returned and hands back the native status
 * cast to the managed status type. No state is kept here beyond the pointer held by the agent
 * base.
 */
using System;
using System.Runtime.CompilerServices;
namespace Oca.Occ.ControlClasses.Agents {
	public abstract unsafe class OcaGrouper: OcaAgent {
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus DeleteGroup(Oca.Occ.DataTypes.OcaUint16 idx) {
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaGrouper_DeleteGroup((global::OcaGrouper*) this.Native, (ushort) idx);
			// Keeps this wrapper reachable until the native call is done, so it cannot be
			// collected while its pointer is still in use.
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus DeleteCitizen(Oca.Occ.DataTypes.OcaUint16 idx) {
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaGrouper_DeleteCitizen((global::OcaGrouper*) this.Native, (ushort) idx);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetEnrollment(Oca.Occ.DataTypes.Agent.OcaGrouperEnrollment enrollment, Oca.Occ.DataTypes.OcaBoolean isMember) {
			if (Object.ReferenceEquals(null, enrollment)) {
				throw new ArgumentNullException("enrollment");
			}
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaGrouper_SetEnrollment((global::OcaGrouper*) this.Native, enrollment.op_Implicit(), (bool) isMember);
			GC.KeepAlive(enrollment);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetActuatorOrSensor(Oca.Occ.DataTypes.OcaBoolean actuatorOrSensor) {
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaGrouper_SetActuatorOrSensor((global::OcaGrouper*) this.Native, (bool) actuatorOrSensor);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		private protected unsafe OcaGrouper(global::OcaGrouper * native): base((global::OcaAgent*) native) {}
		protected OcaGrouper(): base() {}
	}
}
