using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.EventSubscription;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;

namespace Oca.Occ.Proxies.Workers.Actuators
{
	/// <summary>
	/// The OCP.02 - OCA signal processor for digital inputs proxy. This is a standard component of OCA.
	/// </summary>
	public class OcaSignalInputProxy : OcaActuatorProxy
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
		protected OcaSignalInputProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
		{
		}

		/// <summary>
		/// Initializes an instance of <see cref="OcaSignalInputProxy"/>.
		/// </summary>
		/// <remarks>
		/// You should never subclass the constructors. New versions will most likely have different signatures. 
		/// </remarks>
		public OcaSignalInputProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
		{
			// The whole body is wrapped so any failure, from argument checks or native
			// construction, releases the base state before the exception leaves the constructor.
			try
			{
				// Checked here rather than left to the base constructor, because the controller
				// pointer is later cast and handed to native code.
				if (null == controller)
				{
					throw new System.ArgumentNullException("controller");
				}
				// An invalid session or object number is rejected before any native memory is
				// allocated, so a bad argument never leaves a half-built native proxy.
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
					// The same size must be passed to the matching delete below; change both
					// together.
					global::OcaSignalInputProxy* nativeBuffer = (global::OcaSignalInputProxy*)Module1.@new(24ul);
					global::OcaSignalInputProxy* nativeProxy;
					try
					{
						// If allocation returned null, no construction is attempted and Native
						// ends up null rather than the constructor throwing.
						nativeProxy = (nativeBuffer != null) ? Module1.ConstructSignalInputProxy(nativeBuffer, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo) : null;
					}
					catch
					{
						// native cleanup
						Module1.delete((void*)nativeBuffer, 24ul);
						// Only the raw buffer is freed here; the outer catch still disposes the
						// managed part before the exception propagates.
						throw;
					}
					// From this point the native object belongs to this proxy and is released
					// through its disposal.
					Native = (global::OcaRootProxy*)nativeProxy;
					// Keeps controller and this reachable until the native constructor has
					// returned, so neither can be collected while native code still uses them.
					System.GC.KeepAlive(controller);
					System.GC.KeepAlive(this);
				}
			}
			catch
			{
				// managed cleanup
				base.Dispose(true);
				// Rethrown unchanged so callers see the original argument or native exception, not
				// a disposal error.
				throw;
			}
		}

		/// <summary>
		/// Falls back to the global director's controller, so it carries the same argument checks
		/// as the main constructor.
		/// </summary>
		[System.Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaSignalInputProxy(OcaSessionID sessionID, OcaONo targetONo) : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}
		#endregion
	}
}
