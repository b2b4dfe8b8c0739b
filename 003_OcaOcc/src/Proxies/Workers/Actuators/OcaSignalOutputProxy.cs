using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.EventSubscription;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;

namespace Oca.Occ.Proxies.Workers.Actuators
{
	/// <summary>
	/// The OCP.03 - OCA signal processor for digital outputs proxy. This is a standard component of OCA.
	/// </summary>
	public class OcaSignalOutputProxy : OcaActuatorProxy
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
		protected OcaSignalOutputProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
		{
		}

		/// <summary>
		/// Initializes an instance of <see cref="OcaSignalOutputProxy"/>.
		/// </summary>
		/// <remarks>
		/// You should never subclass the constructors. New versions will most likely have different signatures. 
		/// </remarks>
		public OcaSignalOutputProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
		{
			// Any failure below disposes the partly built proxy before the exception leaves, so no
			// managed state outlives a failed construction.
			try
			{
				// The controller is cast and passed to native code, so null must be stopped here.
				if (null == controller)
				{
					throw new System.ArgumentNullException("controller");
				}
				// Both identifiers are validated before allocation, so invalid input costs no
				// native memory.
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
					// This size must match the one given to delete in the catch below.
					global::OcaSignalOutputProxy* nativeBuffer = (global::OcaSignalOutputProxy*)Module1.@new(24ul);
					global::OcaSignalOutputProxy* nativeProxy;
					try
					{
						// A null buffer skips construction and leaves Native null instead of
						// throwing.
						nativeProxy = (nativeBuffer != null) ? Module1.ConstructSignalOutputProxy(nativeBuffer, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo) : null;
					}
					catch
					{
						// native cleanup
						Module1.delete((void*)nativeBuffer, 24ul);
						// Frees only the raw native buffer; the outer catch still runs managed
						// disposal.
						throw;
					}
					// The proxy now owns the native object and releases it when disposed.
					Native = (global::OcaRootProxy*)nativeProxy;
					// Prevents collection of controller and this until after native construction
					// has completed.
					System.GC.KeepAlive(controller);
					System.GC.KeepAlive(this);
				}
			}
			catch
			{
				// managed cleanup
				base.Dispose(true);
				// The original exception is preserved for the caller.
				throw;
			}
		}

		/// <summary>
		/// Uses the global director's controller; validation is the same as the main constructor.
		/// </summary>
		[System.Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaSignalOutputProxy(OcaSessionID sessionID, OcaONo targetONo) : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}
		#endregion
	}
}
