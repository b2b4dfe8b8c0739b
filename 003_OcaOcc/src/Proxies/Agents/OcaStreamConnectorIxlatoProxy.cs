/*
 * Builds the managed side of an Ixlato stream connector proxy by allocating and constructing a
 * native object and storing it in Native; the obsolete overload supplies the director's command
 * handler controller.
 */
using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;
namespace Oca.Occ.Proxies.Agents
{
	/// <summary>
	/// Wrapper that owns a native Ixlato stream connector proxy; commands are inherited from the
	/// stream connector proxy.
	/// </summary>
	public class OcaStreamConnectorIxlatoProxy : OcaStreamConnectorProxy
	{
		protected OcaStreamConnectorIxlatoProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
		{
		}
		/// <summary>
		/// Validates controller, session ID and target object number before any native memory is
		/// allocated, so invalid input throws without allocating.
		/// </summary>
		public unsafe OcaStreamConnectorIxlatoProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
		{
			bool constructed = false;
			try
			{
				if (null == controller)
					throw new ArgumentNullException("controller");
				if (OcaSessionID.Invalid == sessionID)
					throw new ArgumentException("The session ID should not be invalid", "sessionID");
				if (OcaONo.Invalid == targetONo)
					throw new ArgumentException("The target object number should not be invalid", "targetONo");
				global::OcaStreamConnectorIxlatoProxy* nativePointer_ = (global::OcaStreamConnectorIxlatoProxy*)OcaWrapper.@new(24);
				bool newSucceeded = false;
				global::OcaStreamConnectorIxlatoProxy* native_;
				try
				{
					if (null != nativePointer_)
					{
						native_ = nativePointer_->constructor(controller.op_Implicit(), (UInt16)sessionID, (UInt32)targetONo);
						newSucceeded = true;
					}
					else
					{
						native_ = null;
						newSucceeded = true;
					}
				}
				finally
				{
					// newSucceeded stays false only when the native constructor throws; the raw
					// block is then freed with the same size it was allocated with.
					if (!newSucceeded)
						OcaWrapper.delete(nativePointer_, 24);
				}
				Native = (global::OcaRootProxy*)native_;
				GC.KeepAlive(controller);
				GC.KeepAlive(this);
				constructed = true;
			}
			finally
			{
				// Any exception, including those from the argument checks above, leads to
				// base.Dispose(true) before it propagates.
				if (!constructed)
					base.Dispose(true);
			}
		}
		[Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaStreamConnectorIxlatoProxy(OcaSessionID sessionID, OcaONo targetONo) : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}
	}
}
