using Oca.Occ.DataTypes.Worker;
using Oca.Occ.DataTypes;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
	/// <summary>
	/// Base class for all actuator workers.
	/// </summary>
	public abstract class OcaActuator : OcaWorker
	{
		/// <summary>
		/// The native OcaActuator must be usable as an OcaWorker for this cast to hold.
		/// </summary>
		protected unsafe OcaActuator(global::OcaActuator* native)
			: base((global::OcaWorker*)native)
		{
		}

		/// <summary>
		/// Leaves native binding to the deriving class.
		/// </summary>
		protected OcaActuator()
		{
		}
	}
}
