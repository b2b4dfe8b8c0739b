/*
 * Builds a managed proxy for a remote 8-bit unsigned sensor object. After the argument checks, the
 * public constructor allocates 24 bytes through NativeModule and constructs the native proxy there
 * with the controller, session ID and target object number. It then assigns the result to the base
 * Native pointer. The obsolete overload takes its controller from the global director.
 */
using System;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;

namespace Oca.Occ.Proxies.Workers.Sensors;

public class OcaUint8SensorProxy : OcaBasicSensorProxy
{
	protected OcaUint8SensorProxy(global::Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
		: base(controller)
	{
	}

	public unsafe OcaUint8SensorProxy(global::Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
		: base(controller)
	{
		bool flag = false;
		try
		{
			if (null == controller)
			{
				throw new ArgumentNullException("controller");
			}
			if (OcaSessionID.Invalid == sessionID)
			{
				throw new ArgumentException("The session ID should not be invalid", "sessionID");
			}
			if (OcaONo.Invalid == targetONo)
			{
				throw new ArgumentException("The target object number should not be invalid", "targetONo");
			}
			global::OcaUint8SensorProxy* ptr = (global::OcaUint8SensorProxy*)NativeModule.@new(24uL);
			bool flag2 = false;
			global::OcaUint8SensorProxy* ptr2;
			try
			{
				if (ptr != null)
				{
					// The session ID and object number are cast to ushort and uint for the native
					// constructor.
					ptr2 = NativeModule.ConstructOcaUint8SensorProxy(ptr, (IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
					flag2 = true;
				}
				else
				{
					ptr2 = null;
					flag2 = true;
				}
			}
			finally
			{
				if (!flag2)
				{
					// Returns the raw block only when the native constructor threw; a successful
					// construction keeps it alive as Native.
					NativeModule.delete((void*)ptr, 24uL);
				}
			}
			base.Native = (global::OcaRootProxy*)ptr2;
			GC.KeepAlive(controller);
			// Keeping the controller and this reachable until here means neither can be collected
			// while native code is still using them during construction.
			GC.KeepAlive(this);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				// On any failure the base Dispose(true) path cleans up the partly built object
				// before the exception leaves the constructor.
				base.Dispose(true);
			}
		}
	}

	[Obsolete("Use the constructor version that accepts a controller instance.")]
	public OcaUint8SensorProxy(OcaSessionID sessionID, OcaONo targetONo)
		: this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
	{
	}
}
