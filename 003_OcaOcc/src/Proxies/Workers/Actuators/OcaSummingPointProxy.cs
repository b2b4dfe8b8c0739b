using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.EventSubscription;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;

namespace Oca.Occ.Proxies.Workers.Actuators
{
	/// <summary>
	/// The OCP.05 - Summing point proxy. A summing point proxy receives different signals and adds them (with weightings). This is a
	/// standard component of OCA.
	/// </summary>
	public class OcaSummingPointProxy : OcaActuatorProxy
	{
		#region Construction

		// //////////////////////////////////
		// Construction 
		// //////////////////////////////////

		/// <summary>
		/// Constructor used when creating the object via reflection.
		/// </summary>
		/// <param name="controller">Command channel for sending commands to the object.</param>
		/// <remarks>
		/// You should never subclass the constructors. New versions will most likely have different signatures. 
		/// </remarks>
		protected OcaSummingPointProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
		{
		}

		/// <summary>
		/// Initializes an instance of <see cref="OcaSummingPointProxy"/>.
		/// </summary>
		/// <remarks>
		/// You should never subclass the constructors. New versions will most likely have different signatures. 
		/// </remarks>
		public OcaSummingPointProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
		{
			// Construction failures dispose the base part and are rethrown unchanged.
			try
			{
				// The controller is cast to a native pointer below, so null must be rejected
				// first.
				if (null == controller)
				{
					throw new System.ArgumentNullException("controller");
				}
				// Invalid session or object numbers fail before any allocation.
				if (OcaSessionID.Invalid == sessionID)
				{
					throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
				}
				if (OcaONo.Invalid == targetONo)
				{
					throw new System.ArgumentException("The target object number should not be invalid", "targetONo");
				}

				unsafe
				{
					// The size here must match the size used by delete in the catch.
					global::OcaSummingPointProxy* nativeBuffer = (global::OcaSummingPointProxy*)Module1.@new(24ul);
					global::OcaSummingPointProxy* nativeProxy;
					try
					{
						// A null buffer leaves Native null instead of throwing.
						nativeProxy = (nativeBuffer != null) ? Module1.ConstructSummingPointProxy(nativeBuffer, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo) : null;
					}
					catch
					{
						// native cleanup
						Module1.delete((void*)nativeBuffer, 24ul);
						// Releases only the native buffer; the outer catch does managed cleanup.
						throw;
					}
					// The summing point proxy now owns the native object.
					Native = (global::OcaRootProxy*)nativeProxy;
					// Keeps controller and this reachable until native construction returns.
					System.GC.KeepAlive(controller);
					System.GC.KeepAlive(this);
				}
			}
			catch
			{
				// managed cleanup
				base.Dispose(true);
				// Rethrown so callers see the original exception.
				throw;
			}
		}

		/// <summary>
		/// Uses the global director's controller with the same validation.
		/// </summary>
		[System.Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaSummingPointProxy(OcaSessionID sessionID, OcaONo targetONo) : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}
		#endregion
	}
}
