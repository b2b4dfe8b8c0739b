/*
 * Managed wrapper for a native stream network proxy, addressed by session ID and target object
 * number. The public constructor validates its arguments, allocates and constructs the native
 * object, and stores it in Native. Every command method then reinterprets Native as the native
 * stream network proxy, calls the method of the same name, and casts the returned native status to
 * the managed OcaStatus. The End methods take a caller-supplied handle converted to UInt32. Each
 * call ends with GC.KeepAlive, so the wrapper stays reachable until the native call has returned.
 */
using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Network;
using Oca.Ocf.Interfaces;
namespace Oca.Occ.Proxies.Agents
{
	public class OcaStreamNetworkProxy : OcaAgentProxy
	{
		/// <summary>
		/// Creates no native object; only the public constructor below assigns Native.
		/// </summary>
		protected OcaStreamNetworkProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
		{
		}
		/// <summary>
		/// If validation, allocation or the native constructor fails, base.Dispose(true) runs in
		/// the finally block before the exception propagates.
		/// </summary>
		public unsafe OcaStreamNetworkProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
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
				global::OcaStreamNetworkProxy* nativePointer_ = (global::OcaStreamNetworkProxy*)OcaWrapper.@new(24);
				bool newSucceeded = false;
				global::OcaStreamNetworkProxy* native_;
				try
				{
					if (null != nativePointer_)
					{
						// The controller's native handle comes from op_Implicit, while the session
						// ID and object number are cast to their raw UInt16 and UInt32 values.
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
					// Frees the 24-byte block only when the native constructor threw.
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
				if (!constructed)
					base.Dispose(true);
			}
		}
		/// <summary>
		/// Obsolete; takes the command handler controller from the static
		/// DirectorInstance.Director.
		/// </summary>
		[Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaStreamNetworkProxy(OcaSessionID sessionID, OcaONo targetONo) : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
		}
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetIDAdvertised(Oca.Occ.DataTypes.Network.OcaNetworkNodeID name)
		{
			// A null name is rejected before Native is touched.
			if (null == name)
				throw new ArgumentNullException("name");
			global::OcaStatus returnValue_ = ((global::OcaStreamNetworkProxy*)Native)->SetIDAdvertised((global::OcaNetworkNodeID*)name.op_Implicit());
			// Keeps name reachable until the native call, which uses a pointer obtained from it,
			// has returned.
			GC.KeepAlive(name);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)returnValue_;
		}
		/// <summary>
		/// Converts the handle to UInt32 and returns the native status with only an enum cast; the
		/// End methods below work the same way for their own operations.
		/// </summary>
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetIDAdvertised(OcaUint32 handle)
		{
			global::OcaStatus returnValue_ = ((global::OcaStreamNetworkProxy*)Native)->EndSetIDAdvertised((UInt32)handle);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)returnValue_;
		}
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ResetStatistics()
		{
			global::OcaStatus returnValue_ = ((global::OcaStreamNetworkProxy*)Native)->ResetStatistics();
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)returnValue_;
		}
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndResetStatistics(OcaUint32 handle)
		{
			global::OcaStatus returnValue_ = ((global::OcaStreamNetworkProxy*)Native)->EndResetStatistics((UInt32)handle);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)returnValue_;
		}
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetSystemInterfaces(OcaUint32 handle)
		{
			global::OcaStatus returnValue_ = ((global::OcaStreamNetworkProxy*)Native)->EndSetSystemInterfaces((UInt32)handle);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)returnValue_;
		}
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetStreamConnectorsSource(OcaUint32 handle)
		{
			global::OcaStatus returnValue_ = ((global::OcaStreamNetworkProxy*)Native)->EndSetStreamConnectorsSource((UInt32)handle);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)returnValue_;
		}
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetStreamConnectorsSink(OcaUint32 handle)
		{
			global::OcaStatus returnValue_ = ((global::OcaStreamNetworkProxy*)Native)->EndSetStreamConnectorsSink((UInt32)handle);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)returnValue_;
		}
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetSignalChannelsSource(OcaUint32 handle)
		{
			global::OcaStatus returnValue_ = ((global::OcaStreamNetworkProxy*)Native)->EndSetSignalChannelsSource((UInt32)handle);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)returnValue_;
		}
		public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetSignalChannelsSink(OcaUint32 handle)
		{
			global::OcaStatus returnValue_ = ((global::OcaStreamNetworkProxy*)Native)->EndSetSignalChannelsSink((UInt32)handle);
			GC.KeepAlive(this);
			return (Oca.Occ.DataTypes.Framework.OcaStatus)returnValue_;
		}
	}
}
