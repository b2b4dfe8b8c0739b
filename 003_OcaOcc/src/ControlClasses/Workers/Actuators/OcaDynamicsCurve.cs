using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Helpers;
    /// <summary>
    /// Base class for OcaDynamicsCurve.
    /// </summary>
    public abstract unsafe partial class OcaDynamicsCurve : OcaActuator
	{
		/// <summary>
		/// Sets the value of the NSegments parameter.
		/// </summary>
		/// <param name="n">New value for the number of segments.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetNSegments(OcaUint8 n)
		{
			// The segment count fits in a byte, so at most 255 can be requested; validity is
			// checked by the device.
			OcaStatus result = OcaDynamicsCurve_SetNSegments(Native, n);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the DynamicGainCeiling parameter of the dynamics function.
		/// </summary>
		/// <param name="limit">DynamicGainCeiling parameter.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetDynamicGainCeiling(OcaDB limit)
		{
			// Narrowed to float for the native call.
			OcaStatus result = OcaDynamicsCurve_SetDynamicGainCeiling(Native, (float)limit);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the DynamicGainFloor parameter of the Dynamics function.
		/// </summary>
		/// <param name="limit">New floor limit for dynamics processing.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetDynamicGainFloor(OcaDB limit)
		{
			// Narrowed to float for the native call.
			OcaStatus result = OcaDynamicsCurve_SetDynamicGainFloor(Native, (float)limit);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Casts to the native actuator base, mirroring the managed hierarchy.
		/// </summary>
		private protected unsafe OcaDynamicsCurve(global::OcaDynamicsCurve* native)
			: base((global::OcaActuator*)native)
		{
		}

		/// <summary>
		/// Leaves native binding to the deriving class.
		/// </summary>
		protected OcaDynamicsCurve()
		{
		}
	}
}
