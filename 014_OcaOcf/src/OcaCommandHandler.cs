/*
 * Wraps a native command handler and turns its keep-alive, connection-established and
 * connection-lost notifications into .NET events. The constructor builds three native delegate
 * objects, each handed this instance. The internal On* methods convert the raw ushort session id
 * into an OcaSessionID and fire the matching event. A background thread named
 * OcaCommandHandlerRunThread is started with RunCommandHandler after m_bRunning is set. StopThread
 * clears that flag and waits up to five times RunTimeout before aborting. Explicit disposal stops
 * that thread and frees once, while finalization only calls Free.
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
	using System.Threading;

	using Oca.Occ.DataTypes;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Ocf.Interfaces;

	public partial class OcaCommandHandler : IOcaCommandHandler, IDisposable
	{
		/// <summary>
		/// Native command handler passed to the constructor; internal visibility lets other types
		/// in this assembly read it.
		/// </summary>
		[SecurityCritical]
		internal unsafe global::OcaCommandHandler* m_native;

		/// <summary>
		/// Converts the raw session id and raises KeepAliveReceived with this handler as sender;
		/// with no subscribers only the args object is created.
		/// </summary>
		internal void OnKeepAliveReceived (ushort sessionID)
		{
		    KeepAliveReceivedEventArgs args = new KeepAliveReceivedEventArgs((OcaSessionID)sessionID);
		    RaiseKeepAliveReceived(this, args);
		}

		/// <summary>
		/// Same conversion as the keep-alive path, then raises ConnectionEstablished.
		/// </summary>
		internal void OnConnectionEstablished(ushort sessionID)
		{
			ConnectionEstablishedEventArgs args = new ConnectionEstablishedEventArgs((OcaSessionID)sessionID);
			RaiseConnectionEstablished(this, args);
		}

		/// <summary>
		/// Same conversion again, then raises ConnectionLost.
		/// </summary>
		internal void OnConnectionLost(ushort sessionID)
		{
			ConnectionLostEventArgs args = new ConnectionLostEventArgs((OcaSessionID)sessionID);
			RaiseConnectionLost(this, args);
		}
	
        /// <summary>
        /// Subscribers live in m_keepAliveReceivedHandler. Delegate.Combine appends to the
        /// invocation list and Delegate.Remove drops the last matching entry, so a handler added
        /// twice needs two removes.
        /// </summary>
        public event EventHandler<KeepAliveReceivedEventArgs> KeepAliveReceived
	    {
	        add
	        {
	            m_keepAliveReceivedHandler = (EventHandler<KeepAliveReceivedEventArgs>)Delegate.Combine(m_keepAliveReceivedHandler, value);
	            // Keeps this object reachable until the field update has completed.
	            GC.KeepAlive(this);
	        }
	        remove
	        {
	            m_keepAliveReceivedHandler = (EventHandler<KeepAliveReceivedEventArgs>)Delegate.Remove(m_keepAliveReceivedHandler, value);
	            GC.KeepAlive(this);
	        }
	    }

	    /// <summary>
	    /// Reads the field into a local first, so an unsubscribe between the null check and the
	    /// call cannot leave a null delegate to invoke. Handlers run synchronously on the calling
	    /// thread, and their exceptions propagate to the caller.
	    /// </summary>
	    private void RaiseKeepAliveReceived(object sender, KeepAliveReceivedEventArgs args)
	    {
	        EventHandler<KeepAliveReceivedEventArgs> handler = m_keepAliveReceivedHandler;
	        if (null != handler)
	        {
	            handler(sender, args);
	        }
	        GC.KeepAlive(this);
	    }

        /// <summary>
        /// Same combine/remove accessor pattern as KeepAliveReceived, backed by
        /// m_connectionEstablishedHandler.
        /// </summary>
        public event EventHandler<ConnectionEstablishedEventArgs> ConnectionEstablished
	    {
	        add
	        {
	            m_connectionEstablishedHandler = (EventHandler<ConnectionEstablishedEventArgs>)Delegate.Combine(m_connectionEstablishedHandler, value);
	            GC.KeepAlive(this);
	        }
	        remove
	        {
	            m_connectionEstablishedHandler = (EventHandler<ConnectionEstablishedEventArgs>)Delegate.Remove(m_connectionEstablishedHandler, value);
	            GC.KeepAlive(this);
	        }
	    }

	    /// <summary>
	    /// Same local-copy-then-invoke pattern as RaiseKeepAliveReceived.
	    /// </summary>
	    private void RaiseConnectionEstablished(object sender, ConnectionEstablishedEventArgs args)
	    {
	        EventHandler<ConnectionEstablishedEventArgs> handler = m_connectionEstablishedHandler;
	        if (null != handler)
	        {
	            handler(sender, args);
	        }
	        GC.KeepAlive(this);
	    }

        /// <summary>
        /// Same accessor pattern, backed by m_connectionLostHandler.
        /// </summary>
        public event EventHandler<ConnectionLostEventArgs> ConnectionLost
	    {
	        add
	        {
	            m_connectionLostHandler = (EventHandler<ConnectionLostEventArgs>)Delegate.Combine(m_connectionLostHandler, value);
	            GC.KeepAlive(this);
	        }
	        remove
	        {
	            m_connectionLostHandler = (EventHandler<ConnectionLostEventArgs>)Delegate.Remove(m_connectionLostHandler, value);
	            GC.KeepAlive(this);
	        }
        }

	    /// <summary>
	    /// Same local-copy-then-invoke pattern as the other raise methods.
	    /// </summary>
	    private void RaiseConnectionLost(object sender, ConnectionLostEventArgs args)
	    {
	        EventHandler<ConnectionLostEventArgs> handler = m_connectionLostHandler;
	        if (null != handler)
	        {
	            handler(sender, args);
	        }
	        GC.KeepAlive(this);
	    }

        /// <summary>
        /// Finds the handler through the director registered in DirectorInstance and throws
        /// InvalidOperationException when none is registered. The as cast yields null if that
        /// director's CommandHandler is not an OcaCommandHandler.
        /// </summary>
        [Obsolete("Use the OcaDirector to retrieve the command handler instance")]
        public static OcaCommandHandler Instance 
        { 
          	get
        	{
        		var director = DirectorInstance.Director;
                if (null == director)
                    throw new InvalidOperationException("An instance should first be created via an OcaDirector");
                    
                var handler = director.CommandHandler as OcaCommandHandler;
                return handler;
        	}
        }

        /// <summary>
        /// Defaults to 500 and is read by StopThread as the base of its join wait; setting it only
        /// changes the stored value.
        /// </summary>
        public OcaUint32 RunTimeout 
        {
        	get
        	{
        		return m_runTimeout;
        	}
        	set
        	{
        		m_runTimeout = value;
        	}
        } 
		/// <summary>
		/// Set by Destruct, so a second explicit Dispose skips stopping the thread and freeing
		/// again.
		/// </summary>
		private bool m_bDisposed;
		private OcaUint32 m_runTimeout;
	    /// <summary>
	    /// Null until StartThread runs, and reset to null by StopThread.
	    /// </summary>
	    private Thread m_runThread;
	    /// <summary>
	    /// Set by StartThread before the thread starts and cleared by StopThread before the join.
	    /// </summary>
	    private bool m_bRunning;

	    /// <summary>
	    /// Managed subscriber lists for the three events; null means no subscribers.
	    /// </summary>
	    private EventHandler<KeepAliveReceivedEventArgs> m_keepAliveReceivedHandler;
	    private EventHandler<ConnectionEstablishedEventArgs> m_connectionEstablishedHandler;
	    private EventHandler<ConnectionLostEventArgs> m_connectionLostHandler;

	    /// <summary>
	    /// Native callback objects created in the constructor; each stays null if its allocation
	    /// returned null.
	    /// </summary>
	    [SecurityCritical]
	    private unsafe global::OcaCommandHandlerKeepAliveDelegate* m_keepAliveReceivedDelegate;
	    [SecurityCritical]
	    private unsafe global::OcaCommandHandlerConnectionEstablishedDelegate* m_connectionEstablishedDelegate;
		[SecurityCritical]
		private unsafe global::OcaCommandHandlerConnectionLostDelegate* m_connectionLostDelegate;

        /// <summary>
        /// SuppressFinalize stops the finalizer from later running the Free-only path again.
        /// </summary>
        public void Dispose()
    	{
    		Dispose(true);
        	GC.SuppressFinalize(this);
        	GC.KeepAlive(this);
    	}

        /// <summary>
        /// The explicit path goes through Destruct, which stops the thread and frees. The finalizer
        /// path only calls Free, because other managed objects such as the thread may already be
        /// gone.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        	if (disposing)
				Destruct();
			else
				Free();
        }

        /// <summary>
        /// The m_bDisposed guard makes repeated calls harmless. The thread is stopped before Free,
        /// so it is no longer running when the native side is released.
        /// </summary>
        private void Destruct()
    	{
    		if (!m_bDisposed)
    		{
    			StopThread();
    			Free();
    		}
    
    		m_bDisposed = true;
    	}

		protected bool IsDisposed { get { return m_bDisposed; } }

        /// <summary>
        /// Starts with no thread, no subscribers and a 500 timeout, then builds the three native
        /// delegate objects in turn.
        /// </summary>
        internal unsafe OcaCommandHandler(global::OcaCommandHandler* native)
		{
			m_native = native;
			m_bDisposed = false;
			m_runTimeout = (OcaUint32)500u;
			m_runThread = null;
			m_bRunning = false;
			m_keepAliveReceivedDelegate = null;
			m_connectionEstablishedDelegate = null;
			m_connectionLostDelegate = null;

			m_keepAliveReceivedHandler = null;
			m_connectionEstablishedHandler = null;
			m_connectionLostHandler = null;

			// Reserves a 16-byte native block through Module1.@new and constructs the keep-alive
			// delegate object in it, bound to this handler.
			global::OcaCommandHandlerKeepAliveDelegate* pKeepAliveDelegate = (global::OcaCommandHandlerKeepAliveDelegate*)Module1.@new(16ul);
			global::OcaCommandHandlerKeepAliveDelegate* keepAliveDelegate;
			// The flag turns true only after construction returns. If ConstructKeepAliveDelegate
			// throws, the finally block deletes the raw block rather than leaking it. On success,
			// the constructed object is stored in the field.
			bool keepAliveConstructed = false;
            try
            {
            	if (null != pKeepAliveDelegate)
            	{
            	    keepAliveDelegate = Module1.ConstructKeepAliveDelegate(pKeepAliveDelegate, this);
            	}
                else
                {
                    keepAliveDelegate = null;
                }
                keepAliveConstructed = true;
            }
            finally
            {
                if (!keepAliveConstructed)
                {
                    Module1.delete(pKeepAliveDelegate, 16ul);
                }
            }
            m_keepAliveReceivedDelegate = keepAliveDelegate;

			// Same allocate, construct and delete-on-throw pattern, for the connection-established
			// delegate object.
			global::OcaCommandHandlerConnectionEstablishedDelegate* pConnectionEstablishedDelegate = (global::OcaCommandHandlerConnectionEstablishedDelegate*)Module1.@new(16ul);
			global::OcaCommandHandlerConnectionEstablishedDelegate* connectionEstablishedDelegate;
			bool connectionEstablishedConstructed = false;
            try
            {
            	if (null != pConnectionEstablishedDelegate)
            	{
            	    connectionEstablishedDelegate = Module1.ConstructConnectionEstablishedDelegate(pConnectionEstablishedDelegate, this);
            	}
                else
                {
                    connectionEstablishedDelegate = null;
                }
                connectionEstablishedConstructed = true;
            }
            finally
            {
                if (!connectionEstablishedConstructed)
                {
                    Module1.delete(pConnectionEstablishedDelegate, 16ul);
                }
            }
            m_connectionEstablishedDelegate = connectionEstablishedDelegate;

			// Same pattern again, for the connection-lost delegate object.
			global::OcaCommandHandlerConnectionLostDelegate* pConnectionLostDelegate = (global::OcaCommandHandlerConnectionLostDelegate*)Module1.@new(16ul);
			global::OcaCommandHandlerConnectionLostDelegate* connectionLostDelegate;
			bool connectionLostConstructed = false;
            try
            {
            	if (null != pConnectionLostDelegate)
            	{
            	    connectionLostDelegate = Module1.ConstructConnectionLostDelegate(pConnectionLostDelegate, this);
            	}
                else
                {
                    connectionLostDelegate = null;
                }
                connectionLostConstructed = true;
            }
            finally
            {
                if (!connectionLostConstructed)
                {
                    Module1.delete(pConnectionLostDelegate, 16ul);
                }
            }
            m_connectionLostDelegate = connectionLostDelegate;
        }

	    /// <summary>
	    /// The flag is set before the thread is created, so it is already true when
	    /// RunCommandHandler begins. The thread receives this handler as its start argument.
	    /// </summary>
	    private void StartThread ()
	    {
	        bool tmp_bRunning = true;
	        m_bRunning = tmp_bRunning;
	        
	        ParameterizedThreadStart run = new ParameterizedThreadStart(RunCommandHandler);
	        Thread t = new Thread(run);
	        m_runThread = t;
	        m_runThread.Name = "OcaCommandHandlerRunThread";
	        m_runThread.Start(this);
	        return;
	    }

	    /// <summary>
	    /// Does nothing unless a run is active. Otherwise it clears the flag and waits RunTimeout *
	    /// 5 milliseconds for the thread to exit; with the default 500, that is 2500 ms. It aborts
	    /// the thread if it is still alive, then nulls the field so later calls do nothing.
	    /// </summary>
	    private void StopThread ()
	    {
	        if (m_bRunning && null != m_runThread)
	        {
	            bool tmp_bRunning = false;
	            m_bRunning = tmp_bRunning;
	            if (!m_runThread.Join((int)(uint)m_runTimeout * 5))
	            {
	                m_runThread.Abort();
	            }
	            m_runThread = null;
	        }
	        return;
	    }
	}
}
