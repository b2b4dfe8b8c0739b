using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Worker;
	/// <summary>
	/// Actuator that holds a boolean setting.
	/// </summary>
	public abstract unsafe partial class OcaBooleanActuator : OcaBasicActuator
	{
		/// <summary>
		/// Sets the state of the boolean actuator
		/// </summary>
		/// <param name="setting">The new state.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetSetting(OcaBoolean setting)
		{
			// Only the raw pointer reaches native code, so this must be kept alive afterwards.
			OcaStatus result = OcaBooleanActuator_SetSetting(Native, setting);
			// Prevents collection of this wrapper before the native call returns.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// The native OcaBooleanActuator must start with the OcaBasicActuator layout for this cast.
		/// </summary>
		private protected unsafe OcaBooleanActuator(global::OcaBooleanActuator* native)
			: base((global::OcaBasicActuator*)native)
		{
		}

		/// <summary>
		/// Leaves native binding to the deriving class.
		/// </summary>
		protected OcaBooleanActuator()
		{
		}
	}
}
