using System;

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Helpers;
	/// <summary>
	/// Base class for OcaFilterClassical.
	/// </summary>
	public abstract unsafe partial class OcaFilterClassical : OcaActuator
	{
		/// <summary>
		/// Sets the Frequency parameter of the OcaFilterClassical object.
		/// </summary>
		/// <param name="frequency">The new frequency.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetFrequency(OcaFrequency frequency)
		{
			// Narrowed to float for the native call.
			OcaStatus result = OcaFilterClassical_SetFrequency(Native, (float)frequency);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the passband parameter of the OcaFilterClassical object.
		/// </summary>
		/// <param name="passband">The new pass band.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetPassband(OcaFilterPassband passband)
		{
			// Passes the passband through unchanged.
			OcaStatus result = OcaFilterClassical_SetPassband(Native, passband);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the Shape parameter of the OcaFilterClassical object.
		/// </summary>
		/// <param name="shape">The new shape.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetShape(OcaClassicalFilterShape shape)
		{
			// Passes the shape through unchanged.
			OcaStatus result = OcaFilterClassical_SetShape(Native, shape);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the order parameter of the OcaFilterClassical object.
		/// </summary>
		/// <param name="order">The new order.</param>
		/// <returns>See the status codes listed in the method definition.</returns>
		public OcaStatus SetOrder(OcaUint16 order)
		{
			// Order is passed as an unsigned 16-bit value.
			OcaStatus result = OcaFilterClassical_SetOrder(Native, (ushort)order);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Sets the Parameter parameter.
		/// </summary>
		/// <param name="parameter">The new parameter value.</param>
		/// <returns>The status of the operation.</returns>
		public OcaStatus SetParameter(OcaFloat32 parameter)
		{
			// Narrowed to float for the native call.
			OcaStatus result = OcaFilterClassical_SetParameter(Native, (float)parameter);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// This message can be used to write multiple parameters at the same time. Note that even when the mask fields are zero the filter makes sure it is able to work. This may mean that when the shape is changed the chained order is reset to order = 1 and the parameter is set to its default.
		/// </summary>
		/// <param name="mask">The parameter mask.</param>
		/// <param name="frequency">The new frequency.</param>
		/// <param name="passband">The new pass band.</param>
		/// <param name="shape">The new shape.</param>
		/// <param name="order">The new order.</param>
		/// <param name="parameter">The new parameter value.</param>
		/// <returns>The status of the operation.</returns>
		public OcaStatus SetMultiple(OcaParameterMask mask, OcaFrequency frequency, OcaFilterPassband passband, OcaClassicalFilterShape shape, OcaUint16 order, OcaFloat32 parameter)
		{
			// All values are always sent; the mask picks which the device applies. Argument order
			// must match the native signature.
			OcaStatus result = OcaFilterClassical_SetMultiple(Native, mask, (float)frequency, passband, shape, (ushort)order, (float)parameter);
			// Keeps this wrapper alive through the native call.
			GC.KeepAlive(this);

			return result;
		}

		/// <summary>
		/// Casts to the native actuator base, mirroring the managed hierarchy.
		/// </summary>
		private protected unsafe OcaFilterClassical(global::OcaFilterClassical* native)
			: base((global::OcaActuator*)native)
		{
		}

		/// <summary>
		/// Leaves native binding to the deriving class.
		/// </summary>
		protected OcaFilterClassical()
		{
		}
	}
}
