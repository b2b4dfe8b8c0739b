/*
 * Configures a native numeric observer list through its pointer: threshold, relational operator,
 * two-way flag, hysteresis and period. The setters match those of OcaNumericObserver, but no
 * observed-property setter is defined here. Each one converts its argument, calls the native
 * function, keeps the wrapper alive until that returns and gives back the native status as the
 * managed status type.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.ControlClasses.Agents {
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Helpers;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.Agent;
	public abstract unsafe class OcaNumericObserverList: OcaAgent {
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetThreshold(Oca.Occ.DataTypes.OcaFloat64 threshold) {
			// The threshold goes to native code as a double.
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaNumericObserverList_SetThreshold((global::OcaNumericObserverList*) this.Native, (double) threshold);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetOperator(Oca.Occ.DataTypes.Agent.OcaRelationalOperator oper) {
			// The operator enum is passed without a cast.
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaNumericObserverList_SetOperator((global::OcaNumericObserverList*) this.Native, oper);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetTwoWay(Oca.Occ.DataTypes.OcaBoolean twoWay) {
			// The managed boolean is cast to bool for the native call.
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaNumericObserverList_SetTwoWay((global::OcaNumericObserverList*) this.Native, (bool) twoWay);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetHysteresis(Oca.Occ.DataTypes.OcaFloat64 hysteresis) {
			// Hysteresis goes as a double, like the threshold.
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaNumericObserverList_SetHysteresis((global::OcaNumericObserverList*) this.Native, (double) hysteresis);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetPeriod(Oca.Occ.DataTypes.Worker.OcaTimeInterval period) {
			// The period interval is narrowed to float.
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaNumericObserverList_SetPeriod((global::OcaNumericObserverList*) this.Native, (float) period);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		private protected unsafe OcaNumericObserverList(global::OcaNumericObserverList * native): base((global::OcaAgent*) native) {}
		protected OcaNumericObserverList(): base() {}
	}
}
