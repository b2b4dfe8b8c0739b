/*
 * Sends clock availability, current rate and offset to a native media clock through its pointer,
 * returning the native status cast to the managed status type. Each method keeps the wrapper, and
 * any reference argument, alive until the native call has returned.
 */
using System;
namespace Oca.Occ.ControlClasses.Agents {
    using Oca.Occ.DataTypes.Clocking;
	public abstract unsafe class OcaMediaClock3: OcaAgent {
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetAvailability(Oca.Occ.DataTypes.Clocking.OcaMediaClockAvailability availability) {
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaMediaClock3_SetAvailability((global::OcaMediaClock3*) this.Native, availability);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetCurrentRate(Oca.Occ.DataTypes.Clocking.OcaMediaClockRate rate, Oca.Occ.DataTypes.Framework.OcaONo timeSourceONo) {
			if (Object.ReferenceEquals(null, rate)) {
				throw new ArgumentNullException("rate");
			}
			// The rate goes in native form, paired with the object number of the time source cast
			// to uint.
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaMediaClock3_SetCurrentRate((global::OcaMediaClock3*) this.Native, rate.op_Implicit(), (uint) timeSourceONo);
			GC.KeepAlive(rate);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetOffset(Oca.Occ.DataTypes.Clocking.OcaTimeOffset offset) {
			// The offset is handed over as a 64-bit unsigned value.
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaMediaClock3_SetOffset((global::OcaMediaClock3*) this.Native, (ulong) offset);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		private protected unsafe OcaMediaClock3(global::OcaMediaClock3 * native): base((global::OcaAgent*) native) {}
		protected OcaMediaClock3(): base() {}
	}
}
