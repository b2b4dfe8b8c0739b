/*
 * Wraps a native Ixlato stream network proxy bound to one session and one target object, so
 * managed callers can issue DeleteFlow and SetRxLatency and their End... counterparts. The public
 * constructor validates its arguments, allocates and constructs the native object, and stores it
 * in the inherited Native pointer. Every command method casts Native back to the Ixlato type,
 * calls the native function, and returns its result cast to OcaStatus.
 */
using System;

namespace Oca.Occ.Proxies.Agents
{
using Oca.Occ.DataTypes.EventSubscription;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Worker;
using Oca.Ocf.Interfaces;

    public class OcaStreamNetworkIxlatoProxy : OcaStreamNetworkProxy
    {
		
		/// <summary>
		/// Protected constructor that only passes the controller to the base and leaves Native
		/// unset, for subclasses that build their own native object.
		/// </summary>
		protected OcaStreamNetworkIxlatoProxy(IOcaCommandHandlerController controller) : base(controller)
		{
		}


		/// <summary>
		/// Any exception, including a failed argument check, reaches the outer finally with
		/// constructed still false, and the base is then disposed. The inner finally frees the
		/// 24-byte block only if the native constructor threw. If allocation returns null, Native
		/// is set to null without an exception.
		/// </summary>
		public unsafe OcaStreamNetworkIxlatoProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
		{
			bool constructed = false;
			try {
				if (null == (object) controller) {
					throw new ArgumentNullException ("controller");
				}

				if (OcaSessionID.Invalid == sessionID) {
					throw new System.ArgumentException ("The session ID should not be invalid", "sessionID");
				}

				if (OcaONo.Invalid == targetONo) {
					throw new System.ArgumentException ("The target object number should not be invalid", "targetONo");
				}
				global::OcaStreamNetworkIxlatoProxy* nativeMemory = (global::OcaStreamNetworkIxlatoProxy*) Module1.@new (24ul);
				bool nativeConstructed = false;
				global::OcaStreamNetworkIxlatoProxy* nativeProxy;
				try {
					if (nativeMemory != null) {
						nativeProxy = Module1.OcaStreamNetworkIxlatoProxy_Construct (nativeMemory, (global::IOcaCommandHandlerController*) controller.op_Implicit (), (ushort) sessionID, (uint) targetONo);
					} else {
						nativeProxy = null;
					}
					nativeConstructed = true;
				} finally {
					if (!nativeConstructed) {
						Module1.delete ((void*) nativeMemory, 24ul);
					}
				}
				Native = (global::OcaRootProxy*) nativeProxy;
				// Keeps the controller and this object reachable until after the native
				// constructor has used the controller's native pointer.
				GC.KeepAlive (controller);
				GC.KeepAlive (this);
				constructed = true;
			} finally {
				if (!constructed) {
					base.Dispose (true);
				}
			}
		}
		[System.Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaStreamNetworkIxlatoProxy(OcaSessionID sessionID, OcaONo targetONo) : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}


		/// <summary>
		/// streamConnector is passed as its uint object number. KeepAlive stops this object from
		/// being collected while the native call still uses Native.
		/// </summary>
		public unsafe OcaStatus DeleteFlow(OcaONo streamConnector)
		{
			var result = Module1.OcaStreamNetworkIxlatoProxy_DeleteFlow((global::OcaStreamNetworkIxlatoProxy*) Native, (uint) streamConnector);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}


		/// <summary>
		/// Passes the handle to native code as a uint and returns the native status for it.
		/// </summary>
		public unsafe OcaStatus EndDeleteFlow(OcaUint32 handle)
		{
			var result = Module1.OcaStreamNetworkIxlatoProxy_EndDeleteFlow((global::OcaStreamNetworkIxlatoProxy*) Native, (uint) handle);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}


		public unsafe OcaStatus SetRxLatency(OcaTimeInterval rxLatency)
		{
			// The OcaTimeInterval is converted to float for the native call.
			var result = Module1.OcaStreamNetworkIxlatoProxy_SetRxLatency((global::OcaStreamNetworkIxlatoProxy*) Native, (float) rxLatency);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}


		public unsafe OcaStatus EndSetRxLatency(OcaUint32 handle)
		{
			var result = Module1.OcaStreamNetworkIxlatoProxy_EndSetRxLatency((global::OcaStreamNetworkIxlatoProxy*) Native, (uint) handle);
			GC.KeepAlive (this);
			return (OcaStatus) result;
		}
    }
}
