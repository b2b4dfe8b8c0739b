#region Using directives

using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

#endregion

namespace Oca.Ocf
{
    using Oca.Occ.DataTypes;
    using Oca.Ocf.Interfaces;

	public abstract partial class OcaBuilder : IOcaBuilder
	{
        #region Constructors and destructors

		/// <summary>
		/// Only marks the builder disposed. The native builder is released separately, through Free.
		/// </summary>
		private void Destruct()
		{
            m_bDisposed = true;  
		}
        private protected unsafe OcaBuilder(global::OcaBuilder* native)
		{
            m_bDisposed = false;
			m_native = native;
		}

        #endregion

        #region Properties

		private bool m_bDisposed;
        /// <summary>
        /// Gets a value indicating whether this object has been disposed
        /// </summary>
		protected bool IsDisposed 
		{
			get
			{
				return m_bDisposed;
			}
		}

        #endregion

        #region Non-overridable methods

		[SecurityCritical]
		private unsafe global::OcaBuilder* m_native;
        /// <summary>
        /// Called when this object needs to dispose of its resources and when the finalizer is called
        /// </summary>
        /// <param name="disposing">Specifies if the dispose needs to be processed, or the finalizer (dtor)</param>
		[HandleProcessCorruptedStateExceptions]
		protected virtual  void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				Free();
				Destruct();
			}
			else
			{
				Free();
			}
		}
		/// <summary>
		/// Disposes of the object, cleaning up all it's resources
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}

        #endregion
	};

	

}
