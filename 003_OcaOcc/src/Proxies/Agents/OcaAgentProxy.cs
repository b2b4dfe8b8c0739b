/*
 * Wraps a native agent proxy so managed code can issue agent commands. The constructor creates the
 * native object and stores it in the inherited Native pointer. SetLabel and EndSetLabel each pass
 * that pointer, cast back to the agent type, to a native function, then convert the returned
 * native status to OcaStatus.
 */
using System;
using static Oca.Occ.Proxies.Methods;
using static Oca.Occ.Proxies.Methods.Methods1;
using UnmanagedStatusCode = global::OcaStatus;

#region Generated Code

namespace Oca.Occ.Proxies.Agents
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Ocf.Interfaces;

	public unsafe class OcaAgentProxy : OcaRootProxy
	{
		#region Construction / Destruction

		protected OcaAgentProxy(IOcaCommandHandlerController controller) : base(controller)
		{
		}

		public OcaAgentProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
		{
			// Any failure, including the argument checks, lands in the catch. It disposes the
			// partly built object through OcaRootProxy.Dispose(true) and rethrows the original
			// exception.
			try
			{
				if (null == controller) { throw new ArgumentNullException("controller"); }
				if (OcaSessionID.Invalid == sessionID) { throw new ArgumentException("The session ID should not be invalid", "sessionID"); }
				if (OcaONo.Invalid == targetONo) { throw new ArgumentException("The target object number should not be invalid", "targetONo"); }

				Native = (global::OcaRootProxy*)global::OcaAgentProxy.new_(controller.op_Implicit(), (ushort)sessionID,
					(uint)targetONo);
				// KeepAlive keeps the controller and this proxy reachable until the native
				// constructor has returned, so the GC cannot collect them mid-call.
				GC.KeepAlive(controller);
				GC.KeepAlive(this);
			}
			catch (Exception)
			{
				base.Dispose(true);
				throw;
			}
		}

		#endregion
		#region Help / Bindable Public Methods


		[Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaAgentProxy(OcaSessionID sessionID, OcaONo targetONo) : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
			// do nothing - use the correct constructor version
		}
			
		public OcaStatus SetLabel(OcaString label)
		{
			if (null == label) { throw new ArgumentNullException("label"); }

			var retVal = 	OcaAgentProxy_setLabel(
				(global::OcaAgentProxy*)Native,
				label.op_Implicit()
				);
			GC.KeepAlive(label);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		public OcaStatus EndSetLabel(OcaUint32 handle)
		{
			var retVal = 	OcaAgentProxy_endSetLabel(
				(global::OcaAgentProxy*)this.Native,
				(uint)handle
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		#endregion
	}
}

#endregion
