using System;
using System.Runtime;
using System.Security;
using NativeType = global::OcaRootProxy;


namespace Oca.Occ.Proxies.Workers.Actuators
{
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;
using Oca.Occ.DataTypes;
	public partial class OcaDelayProxy : OcaActuatorProxy
	{
		/// <summary>
		/// Leaves Native unset; only derived proxies use this, assigning Native in their own
		/// constructors.
		/// </summary>
		protected OcaDelayProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
		{
		}

		public OcaDelayProxy(
			Oca.Ocf.Interfaces.IOcaCommandHandlerController controller,
			OcaSessionID sessionID,
			OcaONo targetONo)
				: base(controller)
		{
			// Stays false until the native object exists, so any throw below triggers the cleanup
			// in finally.
			bool createSuccess = false;
			try
			{
				// Arguments are checked inside the try so a rejected argument also runs Dispose on
				// what the base constructor set up.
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
				// The casts unwrap the managed values into the native types the native constructor
				// takes.
				unsafe
				{
					// Call the native constructor.
					Native = (NativeType*)new_OcaDelayProxy(
                        (global::IOcaCommandHandlerController*)controller.op_Implicit(),
                        (ushort)sessionID,
                        (uint)targetONo);
				}
    			// Keeps controller and this reachable until the native call returns, so neither is
    			// finalized while native code still uses it.
    			GC.KeepAlive(controller);
	            GC.KeepAlive(this);
				createSuccess = true;
			}
			finally
			{
				if (!createSuccess)
				{
					try
					{
						// If we fail to instantiate the proxy, clean up anything we have allocated.
						Dispose(true);
					}
					catch
					{
						// Swallow any exceptions from clean up. We want to preserve the original failure.
					}
				}
			}
		}

		/// <summary>
		/// Uses the process-wide director's controller, so the proxy is tied to that global
		/// instance.
		/// </summary>
		[Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaDelayProxy(
			OcaSessionID sessionID,
			OcaONo targetONo)
				: this (Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController,
						sessionID, targetONo)
		{
		}

    // SetDelayTime implements the OCA Set method for the OcaDelay Property 'OcaDelayTime'
		public OcaStatus SetDelayTime(OcaTimeInterval time)
		{
            unsafe
			{
	        	// The time interval crosses to native code as a single float.
	        	OcaStatus status = new_OcaDelayProxy_SetDelayTime(
			                    (NativeType*) Native,
                                           (float)time);
            	// Without this the proxy could be collected mid-call, releasing Native while
            	// native code still runs.
            	GC.KeepAlive(this);
				return status;
			}
		}


    // EndSetDelayTime implements finishing of asynchronous call that was started with BeginSetDelayTime
		public OcaStatus EndSetDelayTime(OcaUint32 handle)
		{
            unsafe
			{
	        	// The handle must come from the matching BeginSetDelayTime call.
	        	OcaStatus status = new_OcaDelayProxy_EndSetDelayTime(
			                    (NativeType*) Native,
                                           (uint)handle);
            	GC.KeepAlive(this);
				return status;
			}
		}

	}
	// /ProxyClass

}
