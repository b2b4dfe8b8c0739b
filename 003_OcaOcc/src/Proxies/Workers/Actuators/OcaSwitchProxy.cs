using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.EventSubscription;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;

namespace Oca.Occ.Proxies.Workers.Actuators
{
	/// <summary>
	/// The OCP.04 - OCA signal processor for switches proxy. This is a standard component of OCA.
	/// </summary>
	public class OcaSwitchProxy : OcaActuatorProxy
	{
		#region Construction

		// //////////////////////////////////
		// Construction 
		// //////////////////////////////////

		/// <summary>
		/// Constructor used when creating the object via reflection.
		/// </summary>
		/// <param name="controller">Command channel for sending commands to the object.</param>
		/// <remarks>
		/// You should never subclass the constructors. New versions will most likely have different signatures. 
		/// </remarks>
		protected OcaSwitchProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
		{
		}

		/// <summary>
		/// Initializes an instance of <see cref="OcaSwitchProxy"/>.
		/// </summary>
		/// <remarks>
		/// You should never subclass the constructors. New versions will most likely have different signatures. 
		/// </remarks>
		public OcaSwitchProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
		{
			// Any failure disposes the base part before the exception leaves the constructor.
			try
			{
				// A null controller would otherwise be cast and passed to native code.
				if (null == controller)
				{
					throw new System.ArgumentNullException("controller");
				}
				// Identifiers are checked before any native allocation.
				if (OcaSessionID.Invalid == sessionID)
				{
					throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
				}
				if (OcaONo.Invalid == targetONo)
				{
					throw new System.ArgumentException("The target object number should not be invalid", "targetONo");
				}

				unsafe
				{
					// Keep this size equal to the size passed to delete below.
					global::OcaSwitchProxy* nativeBuffer = (global::OcaSwitchProxy*)Module1.@new(24ul);
					global::OcaSwitchProxy* nativeProxy;
					try
					{
						// A null buffer skips construction and leaves Native null.
						nativeProxy = (nativeBuffer != null) ? Module1.ConstructSwitchProxy(nativeBuffer, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo) : null;
					}
					catch
					{
						// native cleanup
						Module1.delete((void*)nativeBuffer, 24ul);
						// Only the native buffer is freed here; the outer catch handles managed
						// state.
						throw;
					}
					// The switch proxy takes ownership of the native object.
					Native = (global::OcaRootProxy*)nativeProxy;
					System.GC.KeepAlive(controller);
					// Keeps this alive until the native constructor has finished using it.
					System.GC.KeepAlive(this);
				}
			}
			catch
			{
				// managed cleanup
				base.Dispose(true);
				// The original exception reaches the caller.
				throw;
			}
		}

		/// <summary>
		/// Obsolete path through the global director's controller.
		/// </summary>
		[System.Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaSwitchProxy(OcaSessionID sessionID, OcaONo targetONo) : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}
		#endregion

		#region Methods

		/// <summary>
		/// Sets the Position of an <see cref="OcaSwitchProxy"/>.
		/// </summary>
		/// <param name="position">The new Position of the <see cref="OcaSwitchProxy"/></param>
		/// <returns>
		/// <see cref="Oca.Occ.DataTypes.Framework.OcaStatus.OK"/> if the position was changed.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.DeviceError"/> if the position couldn’t be changed for some reason.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError"/> if a position is out of range.
		/// </returns>
		public Oca.Occ.DataTypes.Framework.OcaStatus SetPosition(OcaUint16 position)
		{
			// The range of position is not checked here; an out-of-range value is left to the
			// device, which reports ParameterError.
			unsafe
			{
				global::OcaStatus nativeReturnValue;
				// Sent as a 16-bit value; Native is used without a null check.
				nativeReturnValue = Module1.SwitchSetPosition((global::OcaSwitchProxy*)(Native), (ushort)position);
				System.GC.KeepAlive(this);
				// The byte narrowing requires the managed and native status enums to share values.
				return (Oca.Occ.DataTypes.Framework.OcaStatus)(System.Byte)(nativeReturnValue);
			}
		}

		/// <summary>
		/// Ends setting the Position of an <see cref="OcaSwitchProxy"/>.
		/// </summary>
		/// <param name="handle">The command handle.</param>
		/// <returns>
		/// <see cref="Oca.Occ.DataTypes.Framework.OcaStatus.OK"/> if the position was changed.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.DeviceError"/> if the position couldn’t be changed for some reason.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError"/> if a position is out of range.
		/// </returns>
		public Oca.Occ.DataTypes.Framework.OcaStatus EndSetPosition(OcaUint32 handle)
		{
			// The handle is passed through unvalidated.
			unsafe
			{
				global::OcaStatus nativeReturnValue;
				// Completes an earlier position change identified by handle.
				nativeReturnValue = Module1.SwitchEndSetPosition((global::OcaSwitchProxy*)(Native), (uint)handle);
				System.GC.KeepAlive(this);
				return (Oca.Occ.DataTypes.Framework.OcaStatus)(System.Byte)(nativeReturnValue);
			}
		}

		/// <summary>
		/// Sets the name of a position of an <see cref="OcaSwitchProxy"/>.
		/// </summary>
		/// <param name="index">The index of the position</param>
		/// <param name="name">The new name</param>
		/// <returns>
		/// <see cref="Oca.Occ.DataTypes.Framework.OcaStatus.OK"/> if the position name was changed.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.DeviceError"/> if the position name couldn’t be changed for some reason.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError"/> if the index is out of range.
		/// </returns>
		/// <exception cref="System.ArgumentNullException"> is thrown if name is a null-reference.</exception>
		public Oca.Occ.DataTypes.Framework.OcaStatus SetPositionName(OcaUint16 index, Oca.Occ.DataTypes.OcaString name)
		{
			// The name must not be null, but the index is left to the device to range-check.
			if (null == name)
			{
				throw new System.ArgumentNullException("name");
			}

			unsafe
			{
				global::OcaStatus nativeReturnValue;
				// The managed string is cast to a native pointer, so it must stay reachable for
				// the whole call.
				nativeReturnValue = Module1.SwitchSetPositionName((global::OcaSwitchProxy*)(Native), (ushort)index, (global::OcaString*)name.op_Implicit());
				// Stops name from being collected while native code may still read it.
				System.GC.KeepAlive(name);
				System.GC.KeepAlive(this);
				return (Oca.Occ.DataTypes.Framework.OcaStatus)(System.Byte)(nativeReturnValue);
			}
		}

		/// <summary>
		/// Ends setting the name of a position of an <see cref="OcaSwitchProxy"/>.
		/// </summary>
		/// <param name="handle">The command handle.</param>
		/// <returns>
		/// <see cref="Oca.Occ.DataTypes.Framework.OcaStatus.OK"/> if the position name was changed.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.DeviceError"/> if the position name couldn’t be changed for some reason.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError"/> if index is out of range.
		/// </returns>
		public Oca.Occ.DataTypes.Framework.OcaStatus EndSetPositionName(OcaUint32 handle)
		{
			// The handle is passed unchanged; any range error comes back as a status.
			unsafe
			{
				global::OcaStatus nativeReturnValue;
				// Completes a single position-name change identified by the handle.
				nativeReturnValue = Module1.SwitchEndSetPositionName((global::OcaSwitchProxy*)(Native), (uint)handle);
				System.GC.KeepAlive(this);
				return (Oca.Occ.DataTypes.Framework.OcaStatus)(System.Byte)(nativeReturnValue);
			}
		}

		/// <summary>
		/// Ends setting the position names of an <see cref="OcaSwitchProxy"/>.
		/// </summary>
		/// <param name="handle">The command handle</param>
		/// <returns>
		/// <see cref="Oca.Occ.DataTypes.Framework.OcaStatus.OK"/> if the position names were changed.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.DeviceError"/> if the position names couldn’t be changed for some reason.
		/// </returns>
		public Oca.Occ.DataTypes.Framework.OcaStatus EndSetPositionNames(OcaUint32 handle)
		{
			// Unlike EndSetPositionName, this ends a change of the whole name list.
			unsafe
			{
				global::OcaStatus nativeReturnValue;
				// Only OK or DeviceError is documented for this call.
				nativeReturnValue = Module1.SwitchEndSetPositionNames((global::OcaSwitchProxy*)(Native), (uint)handle);
				System.GC.KeepAlive(this);
				return (Oca.Occ.DataTypes.Framework.OcaStatus)(System.Byte)(nativeReturnValue);
			}
		}

		/// <summary>
		/// Enables/disables a position of the switch.
		/// </summary>
		/// <param name="index">The index of the position.</param>
		/// <param name="enabled">Whether the position is to be enabled or disabled.</param>
		/// <returns>
		/// <see cref="Oca.Occ.DataTypes.Framework.OcaStatus.OK"/> if the position was changed.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.DeviceError"/> if the position couldn’t be changed for some reason.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError"/> if the index is out of range.
		/// </returns>
		public Oca.Occ.DataTypes.Framework.OcaStatus SetPositionEnabled(OcaUint16 index, OcaBoolean enabled)
		{
			// An out-of-range index is not caught locally; the device reports ParameterError.
			unsafe
			{
				global::OcaStatus nativeReturnValue;
				// The flag is passed without conversion, unlike the index, which is cast to 16
				// bits.
				nativeReturnValue = Module1.SwitchSetPositionEnabled((global::OcaSwitchProxy*)(Native), (ushort)index, enabled);
				System.GC.KeepAlive(this);
				return (Oca.Occ.DataTypes.Framework.OcaStatus)(System.Byte)(nativeReturnValue);
			}
		}

		/// <summary>
		/// Ends enabling/disabling a position of an <see cref="OcaSwitchProxy"/>.
		/// </summary>
		/// <param name="handle">The command handle.</param>
		/// <returns>
		/// <see cref="Oca.Occ.DataTypes.Framework.OcaStatus.OK"/> if the position was changed.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.DeviceError"/> if the position couldn’t be changed for some reason.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError"/> if index is out of range.
		/// </returns>
		public Oca.Occ.DataTypes.Framework.OcaStatus EndSetPositionEnabled(OcaUint32 handle)
		{
			// Completes a single enable change identified by handle.
			unsafe
			{
				global::OcaStatus nativeReturnValue;
				// Returns the device status for that pending change.
				nativeReturnValue = Module1.SwitchEndSetPositionEnabled((global::OcaSwitchProxy*)(Native), (uint)handle);
				System.GC.KeepAlive(this);
				return (Oca.Occ.DataTypes.Framework.OcaStatus)(System.Byte)(nativeReturnValue);
			}
		}

		/// <summary>
		/// Ends setting the enabled flags of the positions of an <see cref="OcaSwitchProxy"/>.
		/// </summary>
		/// <param name="handle">The command handle</param>
		/// <returns>
		/// <see cref="Oca.Occ.DataTypes.Framework.OcaStatus.OK"/> if the enabled flags were changed.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.DeviceError"/> if the enabled flags couldn’t be changed for some reason.
		/// </returns>
		public Oca.Occ.DataTypes.Framework.OcaStatus EndSetPositionEnableds(OcaUint32 handle)
		{
			// Ends a change of the whole enabled-flag list rather than one position.
			unsafe
			{
				global::OcaStatus nativeReturnValue;
				// Status is converted through a byte like the other switch calls.
				nativeReturnValue = Module1.SwitchEndSetPositionEnableds((global::OcaSwitchProxy*)(Native), (uint)handle);
				System.GC.KeepAlive(this);
				return (Oca.Occ.DataTypes.Framework.OcaStatus)(System.Byte)(nativeReturnValue);
			}
		}
		#endregion
	}
}
