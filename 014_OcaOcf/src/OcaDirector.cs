/*
 * Wraps a native director, builds it from a managed IOcaBuilder, and registers itself with
 * DirectorInstance, where the obsolete static Instance properties look it up. Both public
 * constructors reject a null builder and construct the native director in a 24-byte block,
 * deleting that block if construction throws. Explicit disposal tears down the command handler or
 * controller and unregisters the director; finalization only calls Free.
 */
namespace Oca.Ocf
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Versioning;
	using System.Security;
	using System.Security.Permissions;

	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Ocf.Interfaces;


	public partial class OcaDirector : IOcaDirector
	{
		/// <summary>
		/// Destruct disposes the controller when present and otherwise the plain handler, clearing
		/// the fields in both cases.
		/// </summary>
		private OcaCommandHandler m_commandHandler;
		private OcaCommandHandlerController m_commandHandlerController;
		private bool m_bDisposed;
	    
	    [SecurityCritical]
	    private unsafe global::OcaDirector* m_native;

        /// <summary>
        /// Wraps an already-built native director without a builder and registers it; the command
        /// handler fields keep their default null.
        /// </summary>
        private protected unsafe OcaDirector(global::OcaDirector* native)
	    {
        	m_bDisposed = false; 
            m_native = native;
            DirectorInstance.RegisterDirector(this);  
		}

        /// <summary>
        /// The null check comes before allocation, so a null builder throws without touching native
        /// memory. If Module1.@new returns null, m_native stays null, but the director is still
        /// registered.
        /// </summary>
        public unsafe OcaDirector(IOcaBuilder concreteBuilder, OcaUint16 nrEvents, OcaUint16 nrEventAddressDestinations, OcaBoolean canCreateLibraries, OcaBoolean allowSecureControlData)
        {
            m_bDisposed = false;
            m_native = null;

            if (null == concreteBuilder)
                throw new ArgumentNullException("concreteBuilder");

        	global::OcaDirector* pNative = (global::OcaDirector*)Module1.@new(24ul);
        	global::OcaDirector* native;
        	bool constructed = false;
        	try
        	{
        		if (null != pNative)
        		{
        			native = Module1.ConstructDirector(pNative, (global::IOcaBuilder*)concreteBuilder.op_Implicit(), (ushort)nrEvents, (ushort)nrEventAddressDestinations, (bool)canCreateLibraries, (bool)allowSecureControlData);
        		}
        		else
        		{
        			native = null;
        		}
        		constructed = true;
        	}
        	finally
        	{
        		if (!constructed)
        		{
        			Module1.delete(pNative, 24ul);
        		}
        	}
            m_native = native;
            // Keeps the builder reachable until native construction, which received a pointer
            // converted from it, has returned.
            GC.KeepAlive(concreteBuilder);

            DirectorInstance.RegisterDirector(this);
        }

        /// <summary>
        /// Same as the other public constructor without nrEventAddressDestinations, using the
        /// native overload that takes only the event count.
        /// </summary>
        public unsafe OcaDirector(IOcaBuilder concreteBuilder, OcaUint16 nrEvents, OcaBoolean canCreateLibraries, OcaBoolean allowSecureControlData)
        {
            m_commandHandler = null;
            m_commandHandlerController = null;
            m_bDisposed = false;
            m_native = null;

            if (null == concreteBuilder)
                throw new ArgumentNullException("concreteBuilder");

        	global::OcaDirector* pNative = (global::OcaDirector*)Module1.@new(24ul);
        	global::OcaDirector* native;
        	bool constructed = false;
        	try
        	{
        		if (null != pNative)
        		{
        			native = Module1.ConstructDirector(pNative, (global::IOcaBuilder*)concreteBuilder.op_Implicit(), (ushort)nrEvents, (bool)canCreateLibraries, (bool)allowSecureControlData);
        		}
        		else
        		{
        			native = null;
        		}
        		constructed = true;
        	}
        	finally
        	{
        		if (!constructed)
        		{
        			Module1.delete(pNative, 24ul);
        		}
        	}
            m_native = native;
            GC.KeepAlive(concreteBuilder);

            DirectorInstance.RegisterDirector(this);
        }

		/// <summary>
		/// Guarded by m_bDisposed, so a second explicit Dispose neither disposes the handlers again
		/// nor unregisters twice.
		/// </summary>
		private void Destruct()
		{
			if (!m_bDisposed)
			{
				OcaCommandHandlerController con = m_commandHandlerController;
				if (null != con)
				{
					OcaCommandHandlerController that = con;
					that.Dispose();
					m_commandHandlerController = null;
					m_commandHandler = null;
				}
				else
				{
					OcaCommandHandler chdl = m_commandHandler;
					if (null != chdl)
					{
						OcaCommandHandler chandle = chdl;
						chandle.Dispose();
					}
					m_commandHandler = null;
				}
				
				// Unregistering happens only on this explicit path; Dispose(false) does not remove
				// the director from DirectorInstance.
				DirectorInstance.UnregisterDirector(this);
			}
			
			m_bDisposed = true;  
		}

        /// <summary>
        /// Both manager properties return null in this class; they are virtual so derived directors
        /// can supply instances.
        /// </summary>
        public virtual  IOcaTaskManager TaskManager
        {
            get 
            {
                return null;
            }
        }
        public virtual  IOcaDiagnosticManager DiagnosticManager
        {
        	get 
        	{
        		return null;
        	}
		}
		
        protected bool IsDisposed 
        {
        	get 
        	{
        		return m_bDisposed;
        	}
        }
        /// <summary>
        /// The explicit path disposes the owned handlers and unregisters; the finalizer path only
        /// calls Free.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual  void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destruct();
            }
            else
            {
                Free();
            }
        }

        /// <summary>
        /// SuppressFinalize prevents a later finalizer call from running the Free-only path again
        /// after explicit disposal.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(((Object)this));
            GC.KeepAlive(((Object)this));
        }
    };

}
