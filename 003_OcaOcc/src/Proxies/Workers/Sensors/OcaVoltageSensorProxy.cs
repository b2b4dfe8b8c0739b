/*
 * Produces a managed proxy for a remote voltage sensor object, derived from OcaSensorProxy rather
 * than the basic sensor proxy. The public constructor validates the controller, session ID and
 * target object number. It then allocates and builds the native proxy in place and stores it as
 * the base Native pointer. Failures dispose the partial object. The obsolete overload uses the
 * director's controller.
 */
using System;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;

namespace Oca.Occ.Proxies.Workers.Sensors;

public class OcaVoltageSensorProxy : OcaSensorProxy
{
	protected OcaVoltageSensorProxy(global::Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
		: base(controller)
	{
	}

	public unsafe OcaVoltageSensorProxy(global::Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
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
			// The allocation size of 24 bytes must match the size passed to delete in the finally
			// block below.
			global::OcaVoltageSensorProxy* ptr = (global::OcaVoltageSensorProxy*)NativeModule.@new(24uL);
			bool flag2 = false;
			global::OcaVoltageSensorProxy* ptr2;
			try
			{
				if (ptr != null)
				{
					ptr2 = NativeModule.ConstructOcaVoltageSensorProxy(ptr, (IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
					flag2 = true;
				}
				else
				{
					// A null allocation is not treated as an error here: flag2 is still set and
					// Native becomes null.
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
				// Reached whenever flag is still false, that is, after a failed check, allocation
				// or construction, so the base resources are released before the exception
				// propagates.
				base.Dispose(true);
			}
		}
	}

	[Obsolete("Use the constructor version that accepts a controller instance.")]
	public OcaVoltageSensorProxy(OcaSessionID sessionID, OcaONo targetONo)
		: this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
	{
	}
}
