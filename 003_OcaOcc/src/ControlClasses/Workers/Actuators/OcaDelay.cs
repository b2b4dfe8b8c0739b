using System;


namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
	/// <summary>
	/// Base class for OcaDelay and its subclasses.
	/// </summary>
	public abstract unsafe partial class OcaDelay : OcaActuator
	{
		/// <summary>
		/// Sets the delay time. The <b>Status</b> returned
		/// should be "BadSetting" if the time is outside the range
		/// specified by OcaDelayLowerLimit and OcaDelayUpperLimit.
		/// </summary>
		/// <param name="time">The new delay time.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetDelayTime(OcaTimeInterval time)
		{
			// The time is narrowed to float; range checking against the delay limits happens on
			// the device, not here.
			OcaStatus result = OcaDelay_SetDelayTime(Native, (float)time);
			// Keeps this wrapper alive until the native call completes.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Casts to the native actuator base, mirroring the managed hierarchy.
		/// </summary>
		private protected unsafe OcaDelay(global::OcaDelay* native)
			: base((global::OcaActuator*)native)
		{
		}

		/// <summary>
		/// Leaves native binding to the deriving class.
		/// </summary>
		protected OcaDelay()
		{
		}
	}
}
