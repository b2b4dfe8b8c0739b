/*
 * Forwards clock settings from an obsolete media clock wrapper to native functions on its pointer,
 * returning the native status as the managed status type. The wrapper is kept alive past each
 * native call so its pointer stays valid.
 */
using System;
using System.Runtime.CompilerServices;
namespace Oca.Occ.ControlClasses.Agents {
	/// <summary>
	/// Marks the class obsolete so the compiler warns wherever it is used, while its members still
	/// work.
	/// </summary>
	[Obsolete("This control class is no longer used since AES70-2018. It is retained for backwards compatibility.")]
	public abstract unsafe class OcaMediaClock: OcaAgent {
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetType(Oca.Occ.DataTypes.Sampling.OcaMediaClockType type) {
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaMediaClock_SetType((global::OcaMediaClock*) this.Native, type);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetDomainID(Oca.Occ.DataTypes.OcaUint16 id) {
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaMediaClock_SetDomainID((global::OcaMediaClock*) this.Native, (ushort) id);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetRate(Oca.Occ.DataTypes.Clocking.OcaMediaClockRate rate) {
			// A null rate would have no native form, so it is rejected before any native call.
			if (Object.ReferenceEquals(null, rate)) {
				throw new ArgumentNullException("rate");
			}
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaMediaClock_SetRate((global::OcaMediaClock*) this.Native, rate.op_Implicit());
			GC.KeepAlive(rate);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		private protected unsafe OcaMediaClock(global::OcaMediaClock * native): base((global::OcaAgent*) native) {}
		protected OcaMediaClock(): base() {}
	}
}
