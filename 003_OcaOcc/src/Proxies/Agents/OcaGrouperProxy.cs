/*
 * Wraps a native grouper proxy, building on the agent proxy's label commands. Group and citizen
 * deletion, enrollment and the actuator-or-sensor flag each come as a start method and an End
 * method taking an OcaUint32 handle. Every method casts the root-typed Native pointer to the
 * grouper type, calls the matching native function and converts the native status to OcaStatus.
 */
using System;
using static Oca.Occ.Proxies.Methods;
using static Oca.Occ.Proxies.Methods.Methods1;
using UnmanagedStatusCode = global::OcaStatus;

#region Generated Code

namespace Oca.Occ.Proxies.Agents
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Agent;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Ocf.Interfaces;

	public unsafe class OcaGrouperProxy : OcaAgentProxy
	{
		#region Construction / Destruction

		protected OcaGrouperProxy(IOcaCommandHandlerController controller) : base(controller)
		{
		}

		/// <summary>
		/// Follows the same pattern as the agent proxy. It checks the arguments and creates a
		/// native grouper proxy, storing it as the root-typed Native. On failure it disposes and
		/// rethrows.
		/// </summary>
		public OcaGrouperProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
		{
			try
			{
				if (null == controller) { throw new ArgumentNullException("controller"); }
				if (OcaSessionID.Invalid == sessionID) { throw new ArgumentException("The session ID should not be invalid", "sessionID"); }
				if (OcaONo.Invalid == targetONo) { throw new ArgumentException("The target object number should not be invalid", "targetONo"); }

				Native = (global::OcaRootProxy*)global::OcaGrouperProxy.new_(controller.op_Implicit(), (ushort)sessionID,
					(uint)targetONo);
				GC.KeepAlive(controller);
				GC.KeepAlive(this);
			}
			catch (Exception)
			{
				base.Dispose(true);
				throw;
			}
		}

		#endregion
		#region Help / Bindable Public Methods


		/// <summary>
		/// Takes the controller from the global director instance, then runs the full constructor
		/// and its checks.
		/// </summary>
		[Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaGrouperProxy(OcaSessionID sessionID, OcaONo targetONo) : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
			// do nothing - use the correct constructor version
		}
			
		/// <summary>
		/// Sends the group index as a ushort with no range check here; the native result is cast
		/// through the unmanaged status type to OcaStatus.
		/// </summary>
		public OcaStatus DeleteGroup(OcaUint16 idx)
		{
			var retVal = 	OcaGrouperProxy_deleteGroup(
				(global::OcaGrouperProxy*)Native,
				(ushort)idx
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		public OcaStatus EndDeleteGroup(OcaUint32 handle)
		{
			var retVal = 	OcaGrouperProxy_endDeleteGroup(
				(global::OcaGrouperProxy*)this.Native,
				(uint)handle
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		/// <summary>
		/// Like DeleteGroup, but the index addresses a citizen.
		/// </summary>
		public OcaStatus DeleteCitizen(OcaUint16 idx)
		{
			var retVal = 	OcaGrouperProxy_deleteCitizen(
				(global::OcaGrouperProxy*)Native,
				(ushort)idx
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		public OcaStatus EndDeleteCitizen(OcaUint32 handle)
		{
			var retVal = 	OcaGrouperProxy_endDeleteCitizen(
				(global::OcaGrouperProxy*)this.Native,
				(uint)handle
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		public OcaStatus SetEnrollment(OcaGrouperEnrollment enrollment, OcaBoolean isMember)
		{
			// Only enrollment is null-checked; it is converted to native form with op_Implicit and
			// kept alive until the native call returns.
			if (null == enrollment) { throw new ArgumentNullException("enrollment"); }

			var retVal = 	OcaGrouperProxy_setEnrollment(
				(global::OcaGrouperProxy*)Native,
				enrollment.op_Implicit(),
				isMember
				);
			GC.KeepAlive(enrollment);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		public OcaStatus EndSetEnrollment(OcaUint32 handle)
		{
			var retVal = 	OcaGrouperProxy_endSetEnrollment(
				(global::OcaGrouperProxy*)this.Native,
				(uint)handle
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		/// <summary>
		/// The flag is handed over directly, with no conversion call or null check, unlike the
		/// enrollment in SetEnrollment.
		/// </summary>
		public OcaStatus SetActuatorOrSensor(OcaBoolean actuatorOrSensor)
		{
			var retVal = 	OcaGrouperProxy_setActuatorOrSensor(
				(global::OcaGrouperProxy*)Native,
				actuatorOrSensor
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		/// <summary>
		/// Each End method passes the handle as a uint and only keeps this alive, since no other
		/// managed object is handed to native code.
		/// </summary>
		public OcaStatus EndSetActuatorOrSensor(OcaUint32 handle)
		{
			var retVal = 	OcaGrouperProxy_endSetActuatorOrSensor(
				(global::OcaGrouperProxy*)this.Native,
				(uint)handle
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		#endregion
	}
}

#endregion
