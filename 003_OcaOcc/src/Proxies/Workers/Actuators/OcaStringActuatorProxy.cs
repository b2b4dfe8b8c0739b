using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.EventSubscription;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;

namespace Oca.Occ.Proxies.Workers.Actuators
{
	/// <summary>
	/// The OCP.06 - OCA string wrapper actuator proxy. This is a standard component of OCA.
	/// </summary>
	public class OcaStringActuatorProxy : OcaBasicActuatorProxy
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
		protected OcaStringActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
		{
		}

		/// <summary>
		/// Initializes an instance of <see cref="OcaStringActuatorProxy"/>.
		/// </summary>
		/// <remarks>
		/// You should never subclass the constructors. New versions will most likely have different signatures. 
		/// </remarks>
		public OcaStringActuatorProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
		{
			// Construction failures of any kind dispose the base part and are rethrown.
			try
			{
				// The controller goes to native code as a raw pointer, so null is rejected up
				// front.
				if (null == controller)
				{
					throw new System.ArgumentNullException("controller");
				}
				// Invalid identifiers are refused before any native memory is taken.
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
					// The allocation size must stay equal to the size freed in the catch below.
					global::OcaStringActuatorProxy* nativeBuffer = (global::OcaStringActuatorProxy*)Module1.@new(24ul);
					global::OcaStringActuatorProxy* nativeProxy;
					try
					{
						// If allocation returned null, construction is skipped and Native stays
						// null.
						nativeProxy = (nativeBuffer != null) ? Module1.ConstructStringActuatorProxy(nativeBuffer, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo) : null;
					}
					catch
					{
						// native cleanup
						Module1.delete((void*)nativeBuffer, 24ul);
						// Only the native buffer is released here; managed cleanup happens in the
						// outer catch.
						throw;
					}
					// Ownership of the native string actuator passes to this proxy.
					Native = (global::OcaRootProxy*)nativeProxy;
					// Keeps both objects alive across the native constructor call.
					System.GC.KeepAlive(controller);
					System.GC.KeepAlive(this);
				}
			}
			catch
			{
				// managed cleanup
				base.Dispose(true);
				// Rethrows so the caller gets the original failure.
				throw;
			}
		}

		/// <summary>
		/// Obsolete path through the global director's controller; the argument checks still apply.
		/// </summary>
		[System.Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaStringActuatorProxy(OcaSessionID sessionID, OcaONo targetONo) : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}
		#endregion

		#region Methods

		/// <summary>
		/// Sets the wrapped string.
		/// </summary>
		/// <param name="setting">The new string (may not be null, but may be the empty string).</param>
		/// <returns>
		/// <see cref="Oca.Occ.DataTypes.Framework.OcaStatus.OK"/> if the string was changed.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.DeviceError"/> if the string couldn’t be changed for some reason.
		/// </returns>
		/// <exception cref="System.ArgumentNullException"> is thrown if setting is a null-reference.</exception>
		public Oca.Occ.DataTypes.Framework.OcaStatus SetSetting(Oca.Occ.DataTypes.OcaString setting)
		{
			// Null is refused, but an empty string is passed through unchanged.
			if (null == setting)
			{
				throw new System.ArgumentNullException("setting");
			}

			unsafe
			{
				global::OcaStatus nativeReturnValue;
				// The managed string is cast and handed to native code, so it must stay reachable
				// until the call returns.
				nativeReturnValue = Module1.StringActuatorSetSetting((global::OcaStringActuatorProxy*)(Native), (global::OcaString*)setting.op_Implicit());
				// Without this, setting could be collected while native code still reads it.
				System.GC.KeepAlive(setting);
				System.GC.KeepAlive(this);
				// The native status is narrowed to a byte before conversion, so the two enums must
				// share byte values.
				return (Oca.Occ.DataTypes.Framework.OcaStatus)(System.Byte)(nativeReturnValue);
			}
		}

		/// <summary>
		/// Ends setting the value of the wrapped string. 
		/// </summary>
		/// <param name="handle">The command handle.</param>
		/// <returns>
		/// <see cref="Oca.Occ.DataTypes.Framework.OcaStatus.OK"/> if the string was changed.
		/// <br/><see cref="Oca.Occ.DataTypes.Framework.OcaStatus.DeviceError"/> if the string couldn’t be changed for some reason.
		/// </returns>
		public Oca.Occ.DataTypes.Framework.OcaStatus EndSetSetting(OcaUint32 handle)
		{
			// No argument check here; the handle is passed to native code as is.
			unsafe
			{
				global::OcaStatus nativeReturnValue;
				// The handle is sent unchanged as a 32-bit value.
				nativeReturnValue = Module1.StringActuatorEndSetSetting((global::OcaStringActuatorProxy*)(Native), (uint)handle);
				System.GC.KeepAlive(this);
				// Same byte-based status mapping as SetSetting.
				return (Oca.Occ.DataTypes.Framework.OcaStatus)(System.Byte)(nativeReturnValue);
			}
		}
		#endregion
	}
}
