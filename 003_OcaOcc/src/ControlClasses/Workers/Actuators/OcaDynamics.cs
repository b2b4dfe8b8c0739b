using System;
using System.Linq;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Helpers;
	/// <summary>
	/// Base class for OcaDynamics processing.
	/// </summary>
	public abstract unsafe partial class OcaDynamics : OcaActuator
	{
		/// <summary>
		/// Sets the Function parameter of the Dynamics processor.
		/// </summary>
		/// <param name="dynamicsFunction">The new dynamics processing function.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetFunction(OcaDynamicsFunction dynamicsFunction)
		{
			// Passes the enum straight through; an unsupported function is reported by the
			// returned status.
			OcaStatus result = OcaDynamics_SetFunction(Native, dynamicsFunction);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// This method is no longer used since AES70-2018. It is retained for backwards compatibility.
		/// </summary>
		/// <param name="ratio">The new Gain Ratio.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		[Obsolete("This method is no longer used since AES70-2018. It is retained for backwards compatibility.")]
		public OcaStatus SetRatio(OcaFloat32 ratio)
		{
			// Marked obsolete but still forwarded, so devices that accept the ratio keep working.
			OcaStatus result = OcaDynamics_SetRatio(Native, (float)ratio);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the Threshold parameter of the Dynamics processor
		/// </summary>
		/// <param name="threshold">The new Threshold value.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetThreshold(OcaDBr threshold)
		{
			// Only the threshold is a reference value, so it alone needs a null check.
			if (null == threshold)
				throw new ArgumentNullException("threshold");

			// The threshold is converted to its native form before the call.
			OcaStatus result = OcaDynamics_SetThreshold(Native, threshold.op_Implicit());
			// Keeps threshold reachable until the native call returns, as its converted form may
			// refer to memory it holds.
			GC.KeepAlive(threshold);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets thresholdPresentationUnits parameter of the Dynamics processor.
		/// </summary>
		/// <param name="units">The new presentation units value.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetThresholdPresentationUnits(OcaPresentationUnit units)
		{
			// Only changes how the threshold is presented, not its value.
			OcaStatus result = OcaDynamics_SetThresholdPresentationUnits(Native, units);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the DetectorLaw parameter of the Dynamics processor.
		/// </summary>
		/// <param name="law">The new detector law.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetDetectorLaw(OcaLevelDetectionLaw law)
		{
			// Passes the detection law through unchanged.
			OcaStatus result = OcaDynamics_SetDetectorLaw(Native, law);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the AttackTime parameter of the Dynamics processor.
		/// </summary>
		/// <param name="time">The new attack time.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetAttackTime(OcaTimeInterval time)
		{
			// Narrowed to float for the native call.
			OcaStatus result = OcaDynamics_SetAttackTime(Native, (float)time);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the ReleaseTime of the Dynamics processor.
		/// </summary>
		/// <param name="time">The new release time.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetReleaseTime(OcaTimeInterval time)
		{
			// Narrowed to float for the native call.
			OcaStatus result = OcaDynamics_SetReleaseTime(Native, (float)time);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the HoldTime of the Dynamics processor.
		/// </summary>
		/// <param name="time">The new hold time.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetHoldTime(OcaTimeInterval time)
		{
			// Narrowed to float for the native call.
			OcaStatus result = OcaDynamics_SetHoldTime(Native, (float)time);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the DynamicGainFloor parameter of the Dynamics processor.
		/// </summary>
		/// <param name="limit">The new floor parameter.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetDynamicGainFloor(OcaDB limit)
		{
			// Narrowed to float; whether floor and ceiling are consistent is left to the device.
			OcaStatus result = OcaDynamics_SetDynamicGainFloor(Native, (float)limit);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the DynamicGainCeiling parameter of the dynamics processor.
		/// </summary>
		/// <param name="limit">The new ceiling limit.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetDynamicGainCeiling(OcaDB limit)
		{
			// Narrowed to float; consistency with the floor is left to the device.
			OcaStatus result = OcaDynamics_SetDynamicGainCeiling(Native, (float)limit);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the KneeParameter parameter of the dynamics processor.
		/// </summary>
		/// <param name="parameter">The new knee parameter.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetKneeParameter(OcaFloat32 parameter)
		{
			// Narrowed to float for the native call.
			OcaStatus result = OcaDynamics_SetKneeParameter(Native, (float)parameter);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// This method is no longer used since AES70-2018. It is retained for backwards compatibility.
		/// </summary>
		/// <param name="slope">The new slope parameter.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		[Obsolete("This method is no longer used since AES70-2018. It is retained for backwards compatibility.")]
		public OcaStatus SetSlope(OcaFloat32 slope)
		{
			// Marked obsolete but still forwarded for devices that accept slope.
			OcaStatus result = OcaDynamics_SetSlope(Native, (float)slope);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// <para>Set more than one parameter at the same time.</para>
		/// <para>This method does not use the 'Status.ParameterOutOfRange' and 'Status.OnlyOneParameterSet' status codes.</para>
		/// <para>'Status.ParameterError' is used instead.</para>
		/// </summary>
		/// <param name="mask">The parameter mask.</param>
		/// <param name="function">Specifies whether the action should be upward, downward, or compression only.</param>
		/// <param name="threshold">The new Threshold value.</param>
		/// <param name="thresholdPresentationUnits">The units the implementation should use when presenting Threshold to the user.</param>
		/// <param name="detectorLaw">Specifies the manner in which the level should be computed.</param>
		/// <param name="attackTime">The time the level needs to rise before responding.</param>
		/// <param name="releaseTime">How many seconds the level needs to fall before responding.</param>
		/// <param name="holdTime">How many seconds after the level falls the implementation should wait before responding.</param>
		/// <param name="dynamicGainCeiling">The new ceiling limit.</param>
		/// <param name="dynamicGainFloor">The new floor limit.</param>
		/// <param name="kneeParameter">Knee-ness (or curvature) of the Dynamics processing transition from no action to action.</param>
		/// <param name="slope">The slope of the gain reduction curve above the threshold in Cascade mode.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetMultiple(OcaParameterMask mask, OcaDynamicsFunction function, OcaDBr threshold, OcaPresentationUnit thresholdPresentationUnits, OcaLevelDetectionLaw detectorLaw,
			OcaTimeInterval attackTime, OcaTimeInterval releaseTime, OcaTimeInterval holdTime, OcaDB dynamicGainCeiling, OcaDB dynamicGainFloor, OcaFloat32 kneeParameter, OcaFloat32 slope)
		{
			// Threshold must be non-null even when the mask leaves it unset, since it is converted
			// unconditionally.
			if (null == threshold)
				throw new ArgumentNullException("threshold");

			// All values are always sent; the mask decides which ones the device applies.
			// Parameter order must match the native signature exactly.
			OcaStatus result = OcaDynamics_SetMultiple(Native, mask, function, threshold.op_Implicit(), thresholdPresentationUnits, detectorLaw, (float)attackTime,
				(float)releaseTime, (float)holdTime, (float)dynamicGainCeiling, (float)dynamicGainFloor, (float)kneeParameter, (float)slope);
			// Keeps threshold reachable until the native call returns.
			GC.KeepAlive(threshold);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Casts to the native actuator base, mirroring the managed hierarchy.
		/// </summary>
		private protected unsafe OcaDynamics(global::OcaDynamics* native)
			: base((global::OcaActuator*)native)
		{
		}

		/// <summary>
		/// Leaves native binding to the deriving class.
		/// </summary>
		protected OcaDynamics()
		{
		}
	}
}
