/*
 * Wraps a native control network proxy for one session and target object. It calls the base
 * class's protected constructor, which allocates nothing, so this class alone allocates native
 * memory and sets Native.
 */
namespace Oca.Occ.Proxies.Networks
{
	using System;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Ocf.Interfaces;

	public class OcaControlNetworkProxy : OcaApplicationNetworkProxy
	{
		public OcaControlNetworkProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
			: base(controller)
		{
			// If any later step throws, the finally block disposes the partly built proxy.
			bool constructed = false;
			try
			{
				// The argument checks sit inside the try, so a rejected argument still runs
				// base.Dispose(true).
				if (null == controller)
					throw new global::System.ArgumentNullException("controller");
				if (OcaSessionID.Invalid == sessionID)
					throw new global::System.ArgumentException("The session ID should not be invalid", "sessionID");
				if (OcaONo.Invalid == targetONo)
					throw new global::System.ArgumentException("The target object number should not be invalid", "targetONo");

				unsafe
				{
					// Allocates 24 bytes through Module1.@new; if Module1.aijl throws, initialized
					// stays false and the block is freed.
					global::OcaControlNetworkProxy* nativeProxy = (global::OcaControlNetworkProxy*)Module1.@new(24ul);
					global::OcaControlNetworkProxy* initializedProxy = null;
					bool initialized = false;
					try
					{
						// A null allocation skips Module1.aijl and leaves Native null.
						if (null != nativeProxy)
						{
							initializedProxy = Module1.aijl(nativeProxy, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (System.UInt16)sessionID, (System.UInt32)targetONo);
						}
						initialized = true;
					}
					finally
					{
						if (!initialized)
							Module1.delete(nativeProxy, 24ul);
					}
					Native = (global::OcaRootProxy*)initializedProxy;
				}
				// Keeps the controller reachable until its native pointer has been used.
				GC.KeepAlive(controller);
				// Mark the end of the constructor as a point where 'this' is used in
				// order to prevent early finalization of this instance.
				GC.KeepAlive(this);
				constructed = true;
			}
			finally
			{
				if (!constructed)
					base.Dispose(true);
			}
		}

		[global::System.Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaControlNetworkProxy(OcaSessionID sessionID, OcaONo targetONo)
			: this(global::Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}

		protected OcaControlNetworkProxy(IOcaCommandHandlerController controller)
			: base(controller)
		{
		}
	}
}
