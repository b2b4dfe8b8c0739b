using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Helpers;
	/// <summary>
	/// OcaFilterFIR.
	/// For a desription of this class, consult the Base Class description.
	/// </summary>
	public abstract unsafe partial class OcaFilterFIR : OcaActuator
	{
		/// <summary>
		/// Sets the SampleRate parameter of the OcaFilterFIR object.
		/// </summary>
		/// <param name="rate">The new sample rate.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetSampleRate(OcaFrequency rate)
		{
			// Narrowed to float for the native call.
			OcaStatus result = OcaFilterFIR_SetSampleRate(Native, (float)rate);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Casts to the native actuator base, mirroring the managed hierarchy.
		/// </summary>
		private protected unsafe OcaFilterFIR(global::OcaFilterFIR* native)
			: base((global::OcaActuator*)native)
		{
		}

		/// <summary>
		/// Leaves native binding to the deriving class.
		/// </summary>
		protected OcaFilterFIR()
		{
		}
	}
}
