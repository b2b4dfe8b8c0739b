using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
	/// <summary>
	/// Base class for dynamics level detectors.
	/// </summary>
	public abstract unsafe partial class OcaDynamicsDetector : OcaActuator
	{
		/// <summary>
		/// Sets the law parameter.
		/// </summary>
		/// <param name="law">The new law parameter.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetLaw(OcaLevelDetectionLaw law)
		{
			// Passes the detection law through unchanged.
			OcaStatus result = OcaDynamicsDetector_SetLaw(Native, law);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the attack time parameter.
		/// </summary>
		/// <param name="time">The new attack time.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetAttackTime(OcaTimeInterval time)
		{
			// Narrowed to float for the native call.
			OcaStatus result = OcaDynamicsDetector_SetAttackTime(Native, (float)time);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the release time parameter.
		/// </summary>
		/// <param name="time">The new release time.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetReleaseTime(OcaTimeInterval time)
		{
			// Narrowed to float for the native call.
			OcaStatus result = OcaDynamicsDetector_SetReleaseTime(Native, (float)time);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the hold time parameter.
		/// </summary>
		/// <param name="time">The new hold time.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetHoldTime(OcaTimeInterval time)
		{
			// Narrowed to float for the native call.
			OcaStatus result = OcaDynamicsDetector_SetHoldTime(Native, (float)time);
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
		/// <param name="law">Specifies the manner in which the module should compute levels.</param>
		/// <param name="attackTime">The time the level should rise or fall before responding.</param>
		/// <param name="releaseTime">How many seconds the level needs to fall before responding.</param>
		/// <param name="holdTime">How many seconds after the level falls the module should wait before responding.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetMultiple(OcaParameterMask mask, OcaLevelDetectionLaw law, OcaTimeInterval attackTime, OcaTimeInterval releaseTime, OcaTimeInterval holdTime)
		{
			// Every value is sent regardless of the mask, which selects what the device applies;
			// argument order must match the native signature.
			OcaStatus result = OcaDynamicsDetector_SetMultiple(Native, mask, law, (float)attackTime, (float)releaseTime, (float)holdTime);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Casts to the native actuator base, mirroring the managed hierarchy.
		/// </summary>
		private protected unsafe OcaDynamicsDetector(global::OcaDynamicsDetector* native)
			: base((global::OcaActuator*)native)
		{
		}

		/// <summary>
		/// Leaves native binding to the deriving class.
		/// </summary>
		protected OcaDynamicsDetector()
		{
		}
	}
}
