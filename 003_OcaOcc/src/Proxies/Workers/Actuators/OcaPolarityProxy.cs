
/*
 * Wraps a native polarity proxy for one session and target object and lets callers set its
 * polarity state. The public constructor rejects a null controller and invalid session or object
 * numbers before creating the native object. SetState and EndSetState call through the Native
 * pointer and hand back the native OcaStatus.
 */
namespace Oca.Occ.Proxies.Workers.Actuators
{
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;
using Oca.Ocf.Interfaces;
using OcaPolarityProxy_Native = global::OcaPolarityProxy;
using IOcaCommandHandlerController_Native = global::IOcaCommandHandlerController;
using OcaPolarityState_Native = Oca.Occ.DataTypes.Worker.OcaPolarityState;
	public partial class OcaPolarityProxy : OcaActuatorProxy
	{
		protected OcaPolarityProxy(IOcaCommandHandlerController controller)
			: base(controller)
		{
		}

		public unsafe OcaPolarityProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
			: base(controller)
		{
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
				Native = OcaPolarityProxy_Native.New((IOcaCommandHandlerController_Native*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
				System.GC.KeepAlive(controller);
				System.GC.KeepAlive(this);
			}
			catch (System.Exception)
			{
				Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// This obsolete overload reads the controller from
		/// DirectorInstance.Director.CommandHandlerController and then runs the same checks.
		/// </summary>
		[System.Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaPolarityProxy(OcaSessionID sessionID, OcaONo targetONo)
			: this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}

		public unsafe OcaStatus SetState(OcaPolarityState state)
		{
			OcaStatus __retVal;
			__retVal = ((OcaPolarityProxy_Native*)Native)->SetState((OcaPolarityState_Native)state);
			// KeepAlive keeps this proxy reachable until the native call through its pointer has
			// returned.
			System.GC.KeepAlive(this);
			return __retVal;
		}

		public unsafe OcaStatus EndSetState(Oca.Occ.DataTypes.OcaUint32 handle)
		{
			OcaStatus __retVal;
			// The handle is passed on as a plain uint, and the result is whatever status the
			// native EndSetState reports.
			__retVal = ((OcaPolarityProxy_Native*)Native)->EndSetState((uint)handle);
			System.GC.KeepAlive(this);
			return __retVal;
		}

	}
}
