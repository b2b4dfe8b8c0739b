namespace Oca.Occ.Proxies.Networks
{
	using System;
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.DataTypes.Network;
	using Oca.Ocf.Interfaces;

	/// <summary>
	/// Managed wrapper over a native proxy; every call goes through Native, which the public
	/// constructor sets and the protected one leaves to a derived class.
	/// </summary>
	public class OcaApplicationNetworkProxy : OcaRootProxy
	{
		public OcaApplicationNetworkProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
			: base(controller)
		{
			// Stays false until every step succeeds, so any throw below, including the argument
			// checks, disposes the base part already built.
			bool constructed = false;
			try
			{
				if (null == controller)
					throw new global::System.ArgumentNullException("controller");
				if (OcaSessionID.Invalid == sessionID)
					throw new global::System.ArgumentException("The session ID should not be invalid", "sessionID");
				if (OcaONo.Invalid == targetONo)
					throw new global::System.ArgumentException("The target object number should not be invalid", "targetONo");

				unsafe
				{
					// The native object is 24 bytes; the same size must be passed to delete, so
					// both numbers change together.
					global::OcaApplicationNetworkProxy* nativeProxy = (global::OcaApplicationNetworkProxy*)Module1.@new(24ul);
					global::OcaApplicationNetworkProxy* initializedProxy = null;
					bool initialized = false;
					try
					{
						if (null != nativeProxy)
						{
							// If allocation returned null, initializedProxy stays null and Native
							// ends up null without an exception.
							initializedProxy = Module1.aiid(nativeProxy, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (System.UInt16)sessionID, (System.UInt32)targetONo);
						}
						initialized = true;
					}
					finally
					{
						// Frees the raw allocation only when the native initializer throws; once
						// initialized, the proxy owns it.
						if (!initialized)
							Module1.delete(nativeProxy, 24ul);
					}
					Native = (global::OcaRootProxy*)initializedProxy;
				}
				// Keeps the controller reachable until the native proxy holding a pointer to it is
				// fully set up.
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

		/// <summary>
		/// Takes the controller from the global director; ends in the same argument checks as the
		/// main constructor.
		/// </summary>
		[global::System.Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaApplicationNetworkProxy(OcaSessionID sessionID, OcaONo targetONo)
			: this(global::Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}

		/// <summary>
		/// For derived proxies that allocate their own native object; Native is not set here.
		/// </summary>
		protected OcaApplicationNetworkProxy(IOcaCommandHandlerController controller)
			: base(controller)
		{
		}

		/// <summary>
		/// Null is rejected before reaching native code; the returned status comes from the native
		/// call.
		/// </summary>
		public OcaStatus SetLabel(OcaString label)
		{
			if (null == label)
				throw new global::System.ArgumentNullException("label");

			unsafe
			{
				OcaStatus test__retVal = (OcaStatus)Module1.aiih((global::OcaApplicationNetworkProxy*)Native, (global::OcaString*)label.op_Implicit());
				// Keeps the label alive until the native call that received a pointer to it has
				// returned.
				GC.KeepAlive(label);
				// Mark the end of the operation as a point where 'this' is used in
				// order to prevent early finalization of this instance.
				GC.KeepAlive(this);
				return test__retVal;
			}
		}

		/// <summary>
		/// The handle is passed to the native layer as a plain uint; what it identifies is decided
		/// there.
		/// </summary>
		public OcaStatus EndSetLabel(OcaUint32 handle)
		{
			unsafe
			{
				OcaStatus test__retVal = (OcaStatus)Module1.aiij((global::OcaApplicationNetworkProxy*)Native, (uint)handle);
				// Mark the end of the operation as a point where 'this' is used in
				// order to prevent early finalization of this instance.
				GC.KeepAlive(this);
				return test__retVal;
			}
		}

		public OcaStatus SetServiceID(OcaApplicationNetworkServiceID name)
		{
			if (null == name)
				throw new global::System.ArgumentNullException("name");

			unsafe
			{
				OcaStatus test__retVal = (OcaStatus)Module1.aiiq((global::OcaApplicationNetworkProxy*)Native, (global::OcaApplicationNetworkServiceID*)name.op_Implicit());
				GC.KeepAlive(name);
				// Mark the end of the operation as a point where 'this' is used in
				// order to prevent early finalization of this instance.
				GC.KeepAlive(this);
				return test__retVal;
			}
		}

		public OcaStatus EndSetServiceID(OcaUint32 handle)
		{
			unsafe
			{
				OcaStatus test__retVal = (OcaStatus)Module1.aiis((global::OcaApplicationNetworkProxy*)Native, (uint)handle);
				// Mark the end of the operation as a point where 'this' is used in
				// order to prevent early finalization of this instance.
				GC.KeepAlive(this);
				return test__retVal;
			}
		}

		/// <summary>
		/// The command is passed by value, so unlike SetLabel there is no null check or KeepAlive
		/// for it.
		/// </summary>
		public OcaStatus Control(OcaApplicationNetworkCommand command)
		{
			unsafe
			{
				OcaStatus test__retVal = (OcaStatus)Module1.aijc((global::OcaApplicationNetworkProxy*)Native, command);
				// Mark the end of the operation as a point where 'this' is used in
				// order to prevent early finalization of this instance.
				GC.KeepAlive(this);
				return test__retVal;
			}
		}

		public OcaStatus EndControl(OcaUint32 handle)
		{
			unsafe
			{
				OcaStatus test__retVal = (OcaStatus)Module1.aije((global::OcaApplicationNetworkProxy*)Native, (uint)handle);
				// Mark the end of the operation as a point where 'this' is used in
				// order to prevent early finalization of this instance.
				GC.KeepAlive(this);
				return test__retVal;
			}
		}
	}
}
