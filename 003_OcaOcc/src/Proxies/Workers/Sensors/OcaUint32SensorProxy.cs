/*
 * Creates a managed proxy that addresses a 32-bit unsigned sensor object over a given session. The
 * public constructor validates its arguments and allocates a native proxy. It builds that proxy in
 * place through NativeModule and stores it as the base Native pointer. The protected constructor
 * only passes the controller to the base. The obsolete overload takes its controller from the
 * global director.
 */
using System;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;

namespace Oca.Occ.Proxies.Workers.Sensors;

public class OcaUint32SensorProxy : OcaBasicSensorProxy
{
	protected OcaUint32SensorProxy(global::Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
		: base(controller)
	{
	}

	public unsafe OcaUint32SensorProxy(global::Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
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
			// NativeModule.@new and the matching delete both use 24 bytes; the two sizes must stay
			// equal for the memory to be returned correctly.
			global::OcaUint32SensorProxy* ptr = (global::OcaUint32SensorProxy*)NativeModule.@new(24uL);
			bool flag2 = false;
			global::OcaUint32SensorProxy* ptr2;
			try
			{
				if (ptr != null)
				{
					ptr2 = NativeModule.ConstructOcaUint32SensorProxy(ptr, (IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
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
					// Only runs if in-place construction threw, so a failed constructor does not
					// leak the raw block.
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
				// Any exception after the base constructor, including a failed argument check,
				// disposes the partly built proxy before the exception propagates.
				base.Dispose(true);
			}
		}
	}

	[Obsolete("Use the constructor version that accepts a controller instance.")]
	public OcaUint32SensorProxy(OcaSessionID sessionID, OcaONo targetONo)
		: this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
	{
	}
}
