namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
	/// <summary>
	/// Base class for basic actuators that hold a single setting.
	/// </summary>
	public abstract unsafe class OcaBasicActuator : OcaActuator
	{
		/// <summary>
		/// The pointer is cast up the native hierarchy, which must mirror the managed one.
		/// </summary>
		private protected unsafe OcaBasicActuator(global::OcaBasicActuator* native)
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
