using System;
using System.Runtime;
using System.Security;
using NativeType = global::OcaRootProxy;


namespace Oca.Occ.Proxies.Workers.Actuators
{
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;
using Oca.Occ.DataTypes;
	public partial class OcaDynamicsCurveProxy : OcaActuatorProxy
	{
		/// <summary>
		/// Leaves Native unset for derived proxies to assign.
		/// </summary>
		protected OcaDynamicsCurveProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
		{
		}

		public OcaDynamicsCurveProxy(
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
				// Checked inside the try so an argument failure also disposes what the base
				// constructor set up.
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
				// Unwraps the controller, session and object number into the native types the
				// native constructor takes.
				unsafe
				{
					// Call the native constructor.
					Native = (NativeType*)new_OcaDynamicsCurveProxy(
                        (global::IOcaCommandHandlerController*)controller.op_Implicit(),
                        (ushort)sessionID,
                        (uint)targetONo);
				}
    			// Keeps controller and this reachable until the native constructor returns.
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
		/// Uses the process-wide director's controller.
		/// </summary>
		[Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaDynamicsCurveProxy(
			OcaSessionID sessionID,
			OcaONo targetONo)
				: this (Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController,
						sessionID, targetONo)
		{
		}

    // SetNSegments implements the OCA Set method for the OcaDynamicsCurve Property 'OcaNSegments'
		public OcaStatus SetNSegments(OcaUint8 n)
		{
            unsafe
			{
	        	// The segment count is narrowed to a byte, matching OcaUint8.
	        	OcaStatus status = new_OcaDynamicsCurveProxy_SetNSegments(
			                    (NativeType*) Native,
                                           (byte)n);
            	// Prevents collection of the proxy while native code still uses Native.
            	GC.KeepAlive(this);
				return status;
			}
		}


    // EndSetNSegments implements finishing of asynchronous call that was started with BeginSetNSegments
		public OcaStatus EndSetNSegments(OcaUint32 handle)
		{
            unsafe
			{
	        	// The handle must come from the matching BeginSetNSegments call.
	        	OcaStatus status = new_OcaDynamicsCurveProxy_EndSetNSegments(
			                    (NativeType*) Native,
                                           (uint)handle);
            	GC.KeepAlive(this);
				return status;
			}
		}


    // EndSetThreshold implements finishing of asynchronous call that was started with BeginSetThreshold
		public OcaStatus EndSetThreshold(OcaUint32 handle)
		{
            unsafe
			{
	        	// Only the finishing call for threshold exists on this proxy; the handle must come
	        	// from BeginSetThreshold.
	        	OcaStatus status = new_OcaDynamicsCurveProxy_EndSetThreshold(
			                    (NativeType*) Native,
                                           (uint)handle);
            	GC.KeepAlive(this);
				return status;
			}
		}


    // EndSetSlope implements finishing of asynchronous call that was started with BeginSetSlope
		public OcaStatus EndSetSlope(OcaUint32 handle)
		{
            unsafe
			{
	        	// The handle must come from BeginSetSlope.
	        	OcaStatus status = new_OcaDynamicsCurveProxy_EndSetSlope(
			                    (NativeType*) Native,
                                           (uint)handle);
            	GC.KeepAlive(this);
				return status;
			}
		}


    // EndSetKneeParameter implements finishing of asynchronous call that was started with BeginSetKneeParameter
		public OcaStatus EndSetKneeParameter(OcaUint32 handle)
		{
            unsafe
			{
	        	// The handle must come from BeginSetKneeParameter.
	        	OcaStatus status = new_OcaDynamicsCurveProxy_EndSetKneeParameter(
			                    (NativeType*) Native,
                                           (uint)handle);
            	GC.KeepAlive(this);
				return status;
			}
		}


    // SetDynamicGainCeiling implements the OCA Set method for the OcaDynamicsCurve Property 'DynamicGainCeiling'
		public OcaStatus SetDynamicGainCeiling(OcaDB limit)
		{
            unsafe
			{
	        	// The decibel limit crosses to native code as a float.
	        	OcaStatus status = new_OcaDynamicsCurveProxy_SetDynamicGainCeiling(
			                    (NativeType*) Native,
                                           (float)limit);
            	GC.KeepAlive(this);
				return status;
			}
		}


    // EndSetDynamicGainCeiling implements finishing of asynchronous call that was started with BeginSetDynamicGainCeiling
		public OcaStatus EndSetDynamicGainCeiling(OcaUint32 handle)
		{
            unsafe
			{
	        	// The handle must come from BeginSetDynamicGainCeiling.
	        	OcaStatus status = new_OcaDynamicsCurveProxy_EndSetDynamicGainCeiling(
			                    (NativeType*) Native,
                                           (uint)handle);
            	GC.KeepAlive(this);
				return status;
			}
		}


    // SetDynamicGainFloor implements the OCA Set method for the OcaDynamicsCurve Property 'DynamicGainFloor'
		public OcaStatus SetDynamicGainFloor(OcaDB limit)
		{
            unsafe
			{
	        	// The decibel limit crosses to native code as a float.
	        	OcaStatus status = new_OcaDynamicsCurveProxy_SetDynamicGainFloor(
			                    (NativeType*) Native,
                                           (float)limit);
            	GC.KeepAlive(this);
				return status;
			}
		}


    // EndSetDynamicGainFloor implements finishing of asynchronous call that was started with BeginSetDynamicGainFloor
		public OcaStatus EndSetDynamicGainFloor(OcaUint32 handle)
		{
            unsafe
			{
	        	// The handle must come from BeginSetDynamicGainFloor.
	        	OcaStatus status = new_OcaDynamicsCurveProxy_EndSetDynamicGainFloor(
			                    (NativeType*) Native,
                                           (uint)handle);
            	GC.KeepAlive(this);
				return status;
			}
		}


    // EndSetMultiple implements finishing of asynchronous call that was started with BeginSetMultiple
		public OcaStatus EndSetMultiple(OcaUint32 handle)
		{
            unsafe
			{
	        	// The handle must come from BeginSetMultiple.
	        	OcaStatus status = new_OcaDynamicsCurveProxy_EndSetMultiple(
			                    (NativeType*) Native,
                                           (uint)handle);
            	GC.KeepAlive(this);
				return status;
			}
		}

	}
	// /ProxyClass

}
