/*
 * Base managed proxy holding a native proxy pointer, a native async delegate created from this
 * instance, the controller and a disposed flag. The public constructor validates its arguments and
 * creates both native objects. The protected one creates only the async delegate, leaving Native
 * for derived constructors. Commands pass Native to a native function and cast its status to
 * OcaStatus, and Dispose() goes through PerformDispose, then suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using static Oca.Occ.Proxies.Methods;
using static Oca.Occ.Proxies.Methods.Methods1;
using UnmanagedStatusCode = global::OcaStatus;

#region Generated Code

namespace Oca.Occ.Proxies
{
	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Ocf.Interfaces;

	public unsafe partial class OcaRootProxy : IDisposable
	{
		#region Construction / Destruction

		/// <summary>
		/// Leaves m_native null; derived constructors assign Native afterwards, and every getter
		/// and command hands Native to native code as it stands.
		/// </summary>
		protected OcaRootProxy (IOcaCommandHandlerController controller)
		{
			m_controller = controller;
			m_native = null;
			m_isDisposed = false;
			m_asyncDelegate = null;
			m_asyncDelegate = (global::IAsyncDelegate*)global::OcaRootProxyAsyncDelegate.new_(this);
		}

		public OcaRootProxy (IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
		{
			m_controller = controller;
			m_native = null;
			m_isDisposed = false;
			m_asyncDelegate = null;
			// Fields are set before the checks, so a failing check leaves a null native pointer,
			// no async delegate, and a controller reference already stored.
			if (null == controller) { throw new ArgumentNullException("controller"); }
			if (OcaSessionID.Invalid == sessionID) { throw new ArgumentException("The session ID should not be invalid", "sessionID"); }
			if (OcaONo.Invalid == targetONo) { throw new ArgumentException("The target object number should not be invalid", "targetONo"); }

			Native = global::OcaRootProxy.new_(controller.op_Implicit(), (ushort)sessionID,
				(uint)targetONo);
			GC.KeepAlive(controller);
			m_asyncDelegate = (global::IAsyncDelegate*)global::OcaRootProxyAsyncDelegate.new_(this);
		}

		[Obsolete("Use the constructor version that accepts a controller instance.")]
		public OcaRootProxy(OcaSessionID sessionID, OcaONo targetONo) : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
		{
			// do nothing - use the correct constructor version
		}

		/// <summary>
		/// The flag makes InternalDispose run at most once on this path; the controller is dropped
		/// and the flag set even on repeated calls.
		/// </summary>
		private void PerformDispose()
		{
			if (false == m_isDisposed)
			{
				InternalDispose();
			}
			m_controller = null;
			m_isDisposed = true;
		}
		#endregion
		#region Help / Bindable Public Methods

		public event EventHandler<ResponseReceivedEventArgs> ResponseReceived;

		protected void raise_ResponseReceived(object sender, ResponseReceivedEventArgs e)
			{
			var handler = ResponseReceived;
			if (handler != null)
			{
				handler(sender, e);
			}
			}

		/// <summary>
		/// Read from the native proxy on every access rather than cached; the native value is
		/// narrowed to ushort, then converted to OcaSessionID.
		/// </summary>
		public OcaSessionID SessionID
		{
			get
			{
				var retVal = 	OcaRootProxy_getSessionID(
					Native
					);
				var result = (OcaSessionID)((ushort)(retVal));
				GC.KeepAlive(this);
				return result;
			}
		}

		public OcaONo TargetONo
		{
			get
			{
				var retVal = 	OcaRootProxy_getTargetONo(
					Native
					);
				var result = (OcaONo)((uint)(retVal));
				GC.KeepAlive(this);
				return result;
			}
		}


		/// <summary>
		/// Lock, Unlock and LockReadonly each have an End counterpart taking an OcaUint32 handle,
		/// and all convert the native status the same way.
		/// </summary>
		public OcaStatus Lock()
		{
			var retVal = 	OcaRootProxy_lock(
				(global::OcaRootProxy*)Native
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		public OcaStatus EndLock(OcaUint32 handle)
		{
			var retVal = 	OcaRootProxy_endLock(
				(global::OcaRootProxy*)Native,
				(uint)handle
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		public OcaStatus Unlock()
		{
			var retVal = 	OcaRootProxy_unlock(
				(global::OcaRootProxy*)Native
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		public OcaStatus EndUnlock(OcaUint32 handle)
		{
			var retVal = 	OcaRootProxy_endUnlock(
				(global::OcaRootProxy*)Native,
				(uint)handle
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		public OcaStatus LockReadonly()
		{
			var retVal = 	OcaRootProxy_lockReadonly(
				(global::OcaRootProxy*)Native
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		public OcaStatus EndLockReadonly(OcaUint32 handle)
		{
			var retVal = 	OcaRootProxy_endLockReadonly(
				(global::OcaRootProxy*)Native,
				(uint)handle
				);
			GC.KeepAlive(this);
			return (OcaStatus)((UnmanagedStatusCode)retVal);
		}


		#endregion
		#region Delegate override methods

		protected IOcaCommandHandlerController CommandHandlerController
		{
			get { return m_controller; }
		}

		/// <summary>
		/// private protected: visible only to derived classes in this assembly, which set it in
		/// their constructors.
		/// </summary>
		private protected global::OcaRootProxy* Native
		{
			get { return m_native; }
			set { m_native = value; }
		}

		protected bool IsDisposed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return m_isDisposed; }
		}

		private protected global::IAsyncDelegate* AsyncDelegate
		{
			get { return m_asyncDelegate; }
		}
		#endregion
		#region Variables

		private IOcaCommandHandlerController m_controller;

		[System.Security.SecurityCritical]
		private global::OcaRootProxy* m_native;

		private bool m_isDisposed;

		[System.Security.SecurityCritical]
		private global::IAsyncDelegate* m_asyncDelegate;

		#endregion		
		#region Callback handling


		/// <summary>
		/// Wraps the native handle as OcaUint32 and the context pointer as IntPtr, then raises
		/// ResponseReceived with this proxy as sender. With no subscribers the callback is dropped
		/// and no arguments are allocated.
		/// </summary>
		internal void CommandCallback(uint handle, void* context)
		{
			var result = (OcaUint32)handle;
			var handler = ResponseReceived;
			if(handler != null)
			{
				var args = new ResponseReceivedEventArgs(result, (IntPtr)context);
				handler(this, args);
			}
		}

		#endregion
		#region Finalizers / IDispose

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool fromUserCode)
		{
			// Only the user path checks the disposed flag and clears the controller; the false
			// path calls InternalDispose directly.
			if (fromUserCode)
			{
				PerformDispose();
			}
			else
			{
				InternalDispose();
			}
		}

		public void Dispose()
		{
			Dispose(true); 
			// Suppressing finalization after explicit disposal keeps the finalizer-driven
			// Dispose(false) path from running for this object.
			GC.SuppressFinalize(this); 
			GC.KeepAlive(this);
		}

		#endregion
	}
}

#endregion
