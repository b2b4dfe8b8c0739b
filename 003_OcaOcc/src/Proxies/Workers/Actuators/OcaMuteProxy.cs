
/*
 * Wraps a native mute proxy for one target object in one session and lets callers set its mute
 * state. The public constructor validates its arguments and stores the created native object in
 * Native. SetState and EndSetState cast their arguments, call straight through that pointer and
 * return the native OcaStatus unchanged.
 */
namespace Oca.Occ.Proxies.Workers.Actuators
{
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;
using Oca.Ocf.Interfaces;
using OcaMuteProxy_Native = global::OcaMuteProxy;
using IOcaCommandHandlerController_Native = global::IOcaCommandHandlerController;
using OcaMuteState_Native = Oca.Occ.DataTypes.Worker.OcaMuteState;
	public partial class OcaMuteProxy : OcaActuatorProxy
	{
		protected OcaMuteProxy(IOcaCommandHandlerController controller)
			: base(controller)
		{
		}

		public unsafe OcaMuteProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
			: base(controller)
		{
			// Checks run in the order controller, session ID, object number. They sit inside the
			// try so that any of them, or a failure in native creation, disposes the partly built
			// proxy before the exception is rethrown with its stack intact.
			try
			{
				if (null == controller)
				{
					throw new System.ArgumentNullException("controller");
				}
				if (OcaSessionID.Invalid == sessionID)
				{
					throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
				}
				if (OcaONo.Invalid == targetONo)
				{
					throw new System.ArgumentException("The target object number should not be invalid", "targetONo");
				}
				Native = OcaMuteProxy_Native.New((IOcaCommandHandlerController_Native*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
				System.GC.KeepAlive(controller);
				System.GC.KeepAlive(this);
			}
			catch (System.Exception)
			{
				Dispose(true);
				throw;
			}
		}

		[System.Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaMuteProxy(OcaSessionID sessionID, OcaONo targetONo)
			: this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}

		public unsafe OcaStatus SetState(OcaMuteState state)
		{
			OcaStatus __retVal;
			// OcaMuteState_Native is an alias of the same managed enum, so this cast leaves the
			// value as it is.
			__retVal = ((OcaMuteProxy_Native*)Native)->SetState((OcaMuteState_Native)state);
			System.GC.KeepAlive(this);
			return __retVal;
		}

		public unsafe OcaStatus EndSetState(Oca.Occ.DataTypes.OcaUint32 handle)
		{
			OcaStatus __retVal;
			__retVal = ((OcaMuteProxy_Native*)Native)->EndSetState((uint)handle);
			System.GC.KeepAlive(this);
			return __retVal;
		}

	}
}
