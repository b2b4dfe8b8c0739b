/*
 * This proxy forwards delay-value settings for one remote object to a native proxy object through
 * unsafe calls. The public constructor checks its inputs, builds the native object, and stores the
 * returned pointer in Native, which later calls pass back to the native side. If anything throws
 * during construction, the proxy is disposed and the first exception is kept. The setter and the
 * End method return the native OcaStatus unchanged, and GC.KeepAlive keeps the managed wrappers
 * reachable until each native call has returned.
 */
using System;
using System.Runtime;
using System.Security;
using NativeType = global::OcaRootProxy;


namespace Oca.Occ.Proxies.Workers.Actuators
{
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;
using Oca.Occ.DataTypes;
	public partial class OcaDelayExtendedProxy : OcaDelayProxy
	{
		/// <summary>
		/// Only the base constructor runs here, and no native object is created by this class.
		/// </summary>
		protected OcaDelayExtendedProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
		{
		}

		public OcaDelayExtendedProxy(
			Oca.Ocf.Interfaces.IOcaCommandHandlerController controller,
			OcaSessionID sessionID,
			OcaONo targetONo)
				: base(controller)
		{
			// This flag stays false until the native pointer is stored, so the finally block
			// disposes after any throw from the checks or from native creation.
			bool createSuccess = false;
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
				unsafe
				{
					// Call the native constructor.
					Native = (NativeType*)new_OcaDelayExtendedProxy(
                        (global::IOcaCommandHandlerController*)controller.op_Implicit(),
                        (ushort)sessionID,
                        (uint)targetONo);
				}
    			// Only raw pointers reached native code, so this keeps controller and this alive
    			// until that call is over.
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
		/// This constructor takes its controller from the global director and then follows the same
		/// path as the main constructor.
		/// </summary>
		[Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaDelayExtendedProxy(
			OcaSessionID sessionID,
			OcaONo targetONo)
				: this (Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController,
						sessionID, targetONo)
		{
		}

    // SetDelayValue implements the OCA Set method for the OcaDelayExtended Property 'OcaDelayValue'
		public OcaStatus SetDelayValue(OcaDelayValue value)
		{
			// A null value is rejected before op_Implicit would be called on it.
			if (null == value)
			{
				throw new ArgumentNullException("value");
			}
            unsafe
			{
	        	OcaStatus status = new_OcaDelayExtendedProxy_SetDelayValue(
			                    (NativeType*) Native,
                                            (global::OcaDelayValue*) value.op_Implicit());
            	// The native call received only value's pointer, so the wrapper is kept alive
            	// until the call has returned.
            	GC.KeepAlive(value);
            	GC.KeepAlive(this);
				return status;
			}
		}


    // EndSetDelayValue implements finishing of asynchronous call that was started with BeginSetDelayValue
		public OcaStatus EndSetDelayValue(OcaUint32 handle)
		{
            unsafe
			{
	        	// The handle identifies an asynchronous set that was begun earlier, and the native
	        	// status is returned unchanged.
	        	OcaStatus status = new_OcaDelayExtendedProxy_EndSetDelayValue(
			                    (NativeType*) Native,
                                           (uint)handle);
            	GC.KeepAlive(this);
				return status;
			}
		}

	}
	// /ProxyClass

}
