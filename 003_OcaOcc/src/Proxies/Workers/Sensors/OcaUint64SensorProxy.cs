/*
 * Wraps a remote 64-bit unsigned sensor object in a managed proxy tied to a session and target
 * object number. The public constructor rejects a null controller and invalid session or object
 * numbers. It then allocates and constructs the native proxy and hands it to the base class as
 * Native. If any step fails, it disposes itself.
 */
using System;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;

namespace Oca.Occ.Proxies.Workers.Sensors;

public class OcaUint64SensorProxy : OcaBasicSensorProxy
{
	protected OcaUint64SensorProxy(global::Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
		: base(controller)
	{
	}

	public unsafe OcaUint64SensorProxy(global::Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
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
			// The block is 24 bytes; the same size is passed to delete below, so a change to one
			// must be made to both.
			global::OcaUint64SensorProxy* ptr = (global::OcaUint64SensorProxy*)NativeModule.@new(24uL);
			bool flag2 = false;
			global::OcaUint64SensorProxy* ptr2;
			try
			{
				if (ptr != null)
				{
					ptr2 = NativeModule.ConstructOcaUint64SensorProxy(ptr, (IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
					flag2 = true;
				}
				else
				{
					// When allocation returns null, no native constructor runs and Native ends up
					// null rather than an exception being raised here.
					ptr2 = null;
					flag2 = true;
				}
			}
			finally
			{
				if (!flag2)
				{
					NativeModule.delete((void*)ptr, 24uL);
				}
			}
			base.Native = (global::OcaRootProxy*)ptr2;
			GC.KeepAlive(controller);
			GC.KeepAlive(this);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				// flag is set only after Native is assigned, so any earlier throw leads here and
				// releases what the base constructor set up.
				base.Dispose(true);
			}
		}
	}

	[Obsolete("Use the constructor version that accepts a controller instance.")]
	public OcaUint64SensorProxy(OcaSessionID sessionID, OcaONo targetONo)
		: this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
	{
	}
}
