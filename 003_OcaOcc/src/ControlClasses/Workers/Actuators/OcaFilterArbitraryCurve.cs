using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Helpers;
	/// <summary>
	/// OcaFilterArbitraryCurve.
	/// For a desription of this class, consult the Base Class description.
	/// </summary>
	public abstract unsafe partial class OcaFilterArbitraryCurve : OcaActuator
	{
		/// <summary>
		/// Sets the TransferFunction parameter of the filter object.
		/// </summary>
		/// <param name="transferFunction">The new transfer function.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetTransferFunction(OcaTransferFunction transferFunction)
		{
			// Rejected here because conversion needs an instance.
			if (null == transferFunction)
				throw new ArgumentNullException("transferFunction");

			// The curve is converted to its native form and passed by value.
			OcaStatus result = OcaFilterArbitraryCurve_SetTransferFunction(Native, transferFunction.op_Implicit());
			// Keeps transferFunction reachable until the native call returns.
			GC.KeepAlive(transferFunction);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the SampleRate parameter of the arbitrary filter curve object.
		/// </summary>
		/// <param name="rate">The new sample rate</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetSampleRate(OcaFrequency rate)
		{
			// Narrowed to float for the native call.
			OcaStatus result = OcaFilterArbitraryCurve_SetSampleRate(Native, (float)rate);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Casts to the native actuator base, mirroring the managed hierarchy.
		/// </summary>
		private protected unsafe OcaFilterArbitraryCurve(global::OcaFilterArbitraryCurve* native)
			: base((global::OcaActuator*)native)
		{
		}

		/// <summary>
		/// Leaves native binding to the deriving class.
		/// </summary>
		protected OcaFilterArbitraryCurve()
		{
		}
	}
}
