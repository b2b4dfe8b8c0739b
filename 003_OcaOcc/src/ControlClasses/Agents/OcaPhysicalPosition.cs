/*
 * Sends a position descriptor to a native physical position object through its pointer, rejecting
 * null first. The descriptor and the wrapper are kept alive until the native call returns, and the
 * native status is handed back as the managed status type.
 */
using System;
using System.Runtime.CompilerServices;
namespace Oca.Occ.ControlClasses.Agents {
	public abstract unsafe class OcaPhysicalPosition: OcaAgent {
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetPositionDescriptor(Oca.Occ.DataTypes.Framework.OcaPositionDescriptor positionDescriptor) {
			if (Object.ReferenceEquals(null, positionDescriptor)) {
				throw new ArgumentNullException("positionDescriptor");
			}
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaPhysicalPosition_SetPositionDescriptor((global::OcaPhysicalPosition*) this.Native, positionDescriptor.op_Implicit());
			GC.KeepAlive(positionDescriptor);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		private protected unsafe OcaPhysicalPosition(global::OcaPhysicalPosition * native): base((global::OcaAgent*) native) {}
		protected OcaPhysicalPosition(): base() {}
	}
}
