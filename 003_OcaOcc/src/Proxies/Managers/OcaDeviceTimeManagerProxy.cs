/*
 * Wraps a native device-time-manager proxy so managed code can set the device time and choose its
 * time source. The constructor allocates and builds the native object bound to a controller and
 * session, stores it in Native, and disposes the base on any failure. Each method then casts
 * Native back to the native type, calls the matching native implementation, and narrows the
 * returned status through a byte to the managed OcaStatus. Each Set call has an End counterpart
 * that takes a uint handle.
 */
using System;

namespace Oca.Occ.Proxies.Managers {
public class OcaDeviceTimeManagerProxy : OcaManagerProxy {
/// <summary>
/// Only derived classes can call this constructor; it creates no native object and does not set
/// Native.
/// </summary>
protected unsafe OcaDeviceTimeManagerProxy(global::Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
	: base(controller)
{
}

public unsafe OcaDeviceTimeManagerProxy(global::Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID)
	: base(controller)
{
	// Stays false until Native is assigned, so any exception before that point, including the two
	// argument checks, makes the finally block dispose the base.
	bool flag = false;
	try
	{
		if (null == controller)
		{
			throw new ArgumentNullException("controller");
		}
		if (global::Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid == sessionID)
		{
			throw new ArgumentException("The session ID should not be invalid", "sessionID");
		}
		// The native object is built in place inside this raw 24-byte block.
		global::OcaDeviceTimeManagerProxy* ptr = (global::OcaDeviceTimeManagerProxy*)Module1.@new(24uL);
		// If the native constructor throws, this stays false and the finally block frees the 24
		// bytes, so the block is not leaked.
		bool flag2 = false;
		global::OcaDeviceTimeManagerProxy* native;
		try
		{
			if (ptr != null)
			{
				native = Module1.ocaDeviceTimeManagerProxy(ptr, (IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID);
				flag2 = true;
			}
			else
			{
				// A null allocation skips construction, and Native is then set to null.
				native = null;
				flag2 = true;
			}
		}
		finally
		{
			if (!flag2)
			{
				Module1.delete((void*)ptr, 24uL);
			}
		}
		Native = (global::OcaRootProxy*)native;
		// Keeps the controller and this object reachable until after the native constructor has
		// used the controller pointer.
		GC.KeepAlive(controller);
		GC.KeepAlive(this);
		flag = true;
	}
	finally
	{
		if (!flag)
		{
			base.Dispose(true);
		}
	}
}

[Obsolete("Use the constructor version that accepts a controller instance.")]
public OcaDeviceTimeManagerProxy(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID)
	: this(global::Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID)
{
}

public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus SetDeviceTimeNTP(global::Oca.Occ.DataTypes.Worker.OcaTimeNTP deviceTime)
{
	// The NTP time is passed to native code as a 64-bit value; the native status is cut to its low
	// byte before it becomes the managed OcaStatus.
	OcaStatus result = Module1.setDeviceTimeNTPImpl((global::OcaDeviceTimeManagerProxy*)(void*)Native, (ulong)deviceTime);
	GC.KeepAlive(this);
	return (global::Oca.Occ.DataTypes.Framework.OcaStatus)(byte)result;
}

public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus EndSetDeviceTimeNTP(global::Oca.Occ.DataTypes.OcaUint32 handle)
{
	OcaStatus result = Module1.endSetDeviceTimeNTPImpl((global::OcaDeviceTimeManagerProxy*)(void*)Native, (uint)handle);
	GC.KeepAlive(this);
	return (global::Oca.Occ.DataTypes.Framework.OcaStatus)(byte)result;
}

public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus SetCurrentDeviceTimeSource(global::Oca.Occ.DataTypes.Framework.OcaONo timeSource)
{
	OcaStatus result = Module1.setCurrentDeviceTimeSourceImpl((global::OcaDeviceTimeManagerProxy*)(void*)Native, (uint)timeSource);
	GC.KeepAlive(this);
	return (global::Oca.Occ.DataTypes.Framework.OcaStatus)(byte)result;
}

public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus EndSetCurrentDeviceTimeSource(global::Oca.Occ.DataTypes.OcaUint32 handle)
{
	OcaStatus result = Module1.endSetCurrentDeviceTimeSourceImpl((global::OcaDeviceTimeManagerProxy*)(void*)Native, (uint)handle);
	GC.KeepAlive(this);
	return (global::Oca.Occ.DataTypes.Framework.OcaStatus)(byte)result;
}

public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus SetDeviceTimePTP(global::Oca.Occ.DataTypes.Clocking.OcaTimePTP deviceTime)
{
	// Unlike the NTP variant, the PTP time is an object, so null is rejected here, and the
	// KeepAlive below holds it until the native call has returned.
	if (null == deviceTime)
	{
		throw new ArgumentNullException("deviceTime");
	}
	OcaStatus result = Module1.setDeviceTimePTPImpl((global::OcaDeviceTimeManagerProxy*)(void*)Native, deviceTime);
	GC.KeepAlive(deviceTime);
	GC.KeepAlive(this);
	return (global::Oca.Occ.DataTypes.Framework.OcaStatus)(byte)result;
}

public unsafe global::Oca.Occ.DataTypes.Framework.OcaStatus EndSetDeviceTimePTP(global::Oca.Occ.DataTypes.OcaUint32 handle)
{
	OcaStatus result = Module1.endSetDeviceTimePTPImpl((global::OcaDeviceTimeManagerProxy*)(void*)Native, (uint)handle);
	GC.KeepAlive(this);
	return (global::Oca.Occ.DataTypes.Framework.OcaStatus)(byte)result;
}
}
}
