/*
 * Configures a native numeric observer through its pointer: the property to watch, the threshold
 * and relational operator, the two-way flag, hysteresis and period. Each setter converts its
 * argument to the native type, calls the native function, keeps the wrapper alive until it returns
 * and gives back the native status as the managed status type. The setters do not depend on one
 * another and may be called in any order by this code.
 */
using System;
namespace Oca.Occ.ControlClasses.Agents {
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.Agent;
	public abstract unsafe class OcaNumericObserver: OcaAgent {
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetObservedProperty(Oca.Occ.DataTypes.Framework.OcaProperty property) {
			// The property must be non-null because its native form is taken for the call.
			if (Object.ReferenceEquals(null, property)) {
				throw new ArgumentNullException("property");
			}
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaNumericObserver_SetObservedProperty((global::OcaNumericObserver*) this.Native, property.op_Implicit());
			// The property object is also kept alive, since its native form is in use during the
			// call.
			GC.KeepAlive(property);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetThreshold(Oca.Occ.DataTypes.OcaFloat64 threshold) {
			// Threshold and hysteresis are passed as double; the period below goes as float.
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaNumericObserver_SetThreshold((global::OcaNumericObserver*) this.Native, (double) threshold);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetOperator(Oca.Occ.DataTypes.Agent.OcaRelationalOperator oper) {
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaNumericObserver_SetOperator((global::OcaNumericObserver*) this.Native, oper);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetTwoWay(Oca.Occ.DataTypes.OcaBoolean twoWay) {
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaNumericObserver_SetTwoWay((global::OcaNumericObserver*) this.Native, (bool) twoWay);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetHysteresis(Oca.Occ.DataTypes.OcaFloat64 hysteresis) {
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaNumericObserver_SetHysteresis((global::OcaNumericObserver*) this.Native, (double) hysteresis);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		unsafe public Oca.Occ.DataTypes.Framework.OcaStatus SetPeriod(Oca.Occ.DataTypes.Worker.OcaTimeInterval period) {
			// The time interval is converted to float for the native side.
			DataTypes.Framework.OcaStatus func_retval = (DataTypes.Framework.OcaStatus) global::Module1.OcaNumericObserver_SetPeriod((global::OcaNumericObserver*) this.Native, (float) period);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus) func_retval;
		}
		private protected unsafe OcaNumericObserver(global::OcaNumericObserver * native): base((global::OcaAgent*) native) {}
		protected OcaNumericObserver(): base() {}
	}
}
