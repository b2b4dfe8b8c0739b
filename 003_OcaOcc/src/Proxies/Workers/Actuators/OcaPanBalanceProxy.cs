
/*
 * Wraps a native pan/balance proxy bound to one session and target object number, and exposes
 * setters for position and midpoint gain. Construction validates the controller, session ID and
 * object number before storing the created native object in Native. Each Set and EndSet method
 * then converts its argument to a plain float or uint, calls the matching native method through
 * that pointer and returns its OcaStatus.
 */
namespace Oca.Occ.Proxies.Workers.Actuators
{
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;
using Oca.Ocf.Interfaces;
using OcaPanBalanceProxy_Native = global::OcaPanBalanceProxy;
using IOcaCommandHandlerController_Native = global::IOcaCommandHandlerController;
	public partial class OcaPanBalanceProxy : OcaActuatorProxy
	{
		protected OcaPanBalanceProxy(IOcaCommandHandlerController controller)
			: base(controller)
		{
		}

		public unsafe OcaPanBalanceProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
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
				// The session ID is narrowed to ushort and the object number to uint for the
				// native call, and the controller's native pointer comes from its op_Implicit.
				Native = OcaPanBalanceProxy_Native.New((IOcaCommandHandlerController_Native*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
				// KeepAlive keeps the controller and this proxy reachable until this point, so the
				// garbage collector cannot treat either as unreachable while New is still running.
				System.GC.KeepAlive(controller);
				System.GC.KeepAlive(this);
			}
			catch (System.Exception)
			{
				// Dispose(true) releases whatever was set up before the failure, and the bare
				// throw rethrows the original exception.
				Dispose(true);
				throw;
			}
		}

		[System.Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaPanBalanceProxy(OcaSessionID sessionID, OcaONo targetONo)
			: this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}

		public unsafe OcaStatus SetPosition(OcaFloat32 position)
		{
			OcaStatus __retVal;
			__retVal = ((OcaPanBalanceProxy_Native*)Native)->SetPosition((float)position);
			System.GC.KeepAlive(this);
			return __retVal;
		}

		public unsafe OcaStatus EndSetPosition(Oca.Occ.DataTypes.OcaUint32 handle)
		{
			OcaStatus __retVal;
			__retVal = ((OcaPanBalanceProxy_Native*)Native)->EndSetPosition((uint)handle);
			System.GC.KeepAlive(this);
			return __retVal;
		}

		public unsafe OcaStatus SetMidpointGain(Oca.Occ.DataTypes.Worker.OcaDB midpointGain)
		{
			OcaStatus __retVal;
			__retVal = ((OcaPanBalanceProxy_Native*)Native)->SetMidpointGain((float)midpointGain);
			System.GC.KeepAlive(this);
			return __retVal;
		}

		public unsafe OcaStatus EndSetMidpointGain(Oca.Occ.DataTypes.OcaUint32 handle)
		{
			OcaStatus __retVal;
			__retVal = ((OcaPanBalanceProxy_Native*)Native)->EndSetMidpointGain((uint)handle);
			System.GC.KeepAlive(this);
			return __retVal;
		}
	}
}
