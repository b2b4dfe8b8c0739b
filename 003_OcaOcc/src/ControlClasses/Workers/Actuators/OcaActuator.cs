namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
	/// <summary>
	/// Base class for all actuator workers.
	/// </summary>
	public abstract unsafe class OcaActuator : OcaWorker
	{
		/// <summary>
		/// The native OcaActuator must be usable as an OcaWorker for this cast to hold.
		/// </summary>
		private protected unsafe OcaActuator(global::OcaActuator* native)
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
