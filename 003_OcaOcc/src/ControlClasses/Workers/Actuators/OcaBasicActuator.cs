using Oca.Occ.DataTypes.Worker;
using Oca.Occ.DataTypes;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
	/// <summary>
	/// Base class for basic actuators that hold a single setting.
	/// </summary>
	public abstract class OcaBasicActuator : OcaActuator
	{
		/// <summary>
		/// The pointer is cast up the native hierarchy, which must mirror the managed one.
		/// </summary>
		protected unsafe OcaBasicActuator(global::OcaBasicActuator* native)
			: base((global::OcaActuator*)native)
		{
		}

		/// <summary>
		/// Leaves native binding to the deriving class.
		/// </summary>
		protected OcaBasicActuator()
		{
		}
	}
}
