namespace Oca.Occ.Proxies.Managers.Events {
    
    
    /// <summary>
    /// Definition of the OcaPowerManagerEventHandler class.
    /// 
    /// Class OcaPowerManagerEventHandler implements the event handling mechanism for class OcaPowerManager. This class is able
    /// to handle all events of class OcaPowerManager.
    /// </summary>
    public partial class OcaPowerManagerEventHandler : OcaManagerEventHandler {
        
        #region Public Events
        
        /// <summary>
        /// Backing delegate for StateChanged; it stays null until the first handler is added and
        /// goes back to null once the last one is removed.
        /// </summary>
        private System.EventHandler<OcaPowerManagerStateChangedEventArgs> m_stateChanged;
        
        /// <summary>
        /// <para>State of the power.</para>
        /// </summary>
        public event System.EventHandler<OcaPowerManagerStateChangedEventArgs> StateChanged {
            // The Synchronized attribute locks on this instance, so concurrent add and remove
            // calls cannot lose each other's read-combine-write of the delegate field.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Delegate.Combine returns a new delegate rather than changing the old one, so a
                // copy already taken by a raise method is not affected by this add.
                m_stateChanged = ((System.EventHandler<OcaPowerManagerStateChangedEventArgs>)(System.Delegate.Combine(m_stateChanged, value)));
                // Keeps this wrapper reachable until the field assignment has completed, so it
                // cannot be finalized in the middle of the update.
                System.GC.KeepAlive(this);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Delegate.Remove takes out only the last matching occurrence of the handler, so a
                // handler added twice must also be removed twice.
                m_stateChanged = ((System.EventHandler<OcaPowerManagerStateChangedEventArgs>)(System.Delegate.Remove(m_stateChanged, value)));
                System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the StateChanged event.
        /// </summary>
        /// <param name="sender">
        /// <para>The event source.</para>
        /// </param>
        /// <param name="e">
        /// <para>The event arguments.</para>
        /// </param>
        [System.Runtime.CompilerServices.SpecialName()]
        protected void raise_StateChanged(object sender, OcaPowerManagerStateChangedEventArgs e) {
            // The raise method reads the field into a local, so one consistent invocation list is
            // used even if another thread adds or removes a handler at the same time.
            System.EventHandler<OcaPowerManagerStateChangedEventArgs> handler;
            handler = m_stateChanged;
            // When no handler is subscribed, the event is dropped without any error.
            if ((handler != null)) {
                // Handlers run one after another on the calling thread; if one throws, the
                // remaining handlers are skipped and the exception reaches the caller.
                handler(sender, e);
            }
        }
        
        /// <summary>
        /// Backing delegate for PowerSuppliesChanged; it follows the same null-when-empty rule as
        /// the other event fields.
        /// </summary>
        private System.EventHandler<OcaPowerManagerPowerSuppliesChangedEventArgs> m_powerSuppliesChanged;
        
        /// <summary>
        /// <para> List of power supplies available on the event emitter.</para>
        /// </summary>
        public event System.EventHandler<OcaPowerManagerPowerSuppliesChangedEventArgs> PowerSuppliesChanged {
            // Uses the same per-instance lock as the other accessors, so all five events in this
            // class share one monitor.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine builds a new invocation list, so a list that is being raised at this
                // moment does not change.
                m_powerSuppliesChanged = ((System.EventHandler<OcaPowerManagerPowerSuppliesChangedEventArgs>)(System.Delegate.Combine(m_powerSuppliesChanged, value)));
                System.GC.KeepAlive(this);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                m_powerSuppliesChanged = ((System.EventHandler<OcaPowerManagerPowerSuppliesChangedEventArgs>)(System.Delegate.Remove(m_powerSuppliesChanged, value)));
                System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the PowerSuppliesChanged event.
        /// </summary>
        /// <param name="sender">
        /// <para>The event source.</para>
        /// </param>
        /// <param name="e">
        /// <para>The event arguments.</para>
        /// </param>
        [System.Runtime.CompilerServices.SpecialName()]
        protected void raise_PowerSuppliesChanged(object sender, OcaPowerManagerPowerSuppliesChangedEventArgs e) {
            System.EventHandler<OcaPowerManagerPowerSuppliesChangedEventArgs> handler;
            handler = m_powerSuppliesChanged;
            if ((handler != null)) {
                handler(sender, e);
            }
        }
        
        /// <summary>
        /// Backing delegate for ActivePowerSuppliesChanged.
        /// </summary>
        private System.EventHandler<OcaPowerManagerActivePowerSuppliesChangedEventArgs> m_activePowerSuppliesChanged;
        
        /// <summary>
        /// <para> List of active power supplies for this device.</para>
        /// </summary>
        public event System.EventHandler<OcaPowerManagerActivePowerSuppliesChangedEventArgs> ActivePowerSuppliesChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                m_activePowerSuppliesChanged = ((System.EventHandler<OcaPowerManagerActivePowerSuppliesChangedEventArgs>)(System.Delegate.Combine(m_activePowerSuppliesChanged, value)));
                System.GC.KeepAlive(this);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                m_activePowerSuppliesChanged = ((System.EventHandler<OcaPowerManagerActivePowerSuppliesChangedEventArgs>)(System.Delegate.Remove(m_activePowerSuppliesChanged, value)));
                System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the ActivePowerSuppliesChanged event.
        /// </summary>
        /// <param name="sender">
        /// <para>The event source.</para>
        /// </param>
        /// <param name="e">
        /// <para>The event arguments.</para>
        /// </param>
        [System.Runtime.CompilerServices.SpecialName()]
        protected void raise_ActivePowerSuppliesChanged(object sender, OcaPowerManagerActivePowerSuppliesChangedEventArgs e) {
            System.EventHandler<OcaPowerManagerActivePowerSuppliesChangedEventArgs> handler;
            handler = m_activePowerSuppliesChanged;
            if ((handler != null)) {
                handler(sender, e);
            }
        }
        
        /// <summary>
        /// Backing delegate for AutoStateChanged.
        /// </summary>
        private System.EventHandler<OcaPowerManagerAutoStateChangedEventArgs> m_autoStateChanged;
        
        /// <summary>
        /// <para> Is the device power state governed by an automatic power algorithm?</para>
        /// </summary>
        public event System.EventHandler<OcaPowerManagerAutoStateChangedEventArgs> AutoStateChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                m_autoStateChanged = ((System.EventHandler<OcaPowerManagerAutoStateChangedEventArgs>)(System.Delegate.Combine(m_autoStateChanged, value)));
                System.GC.KeepAlive(this);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                m_autoStateChanged = ((System.EventHandler<OcaPowerManagerAutoStateChangedEventArgs>)(System.Delegate.Remove(m_autoStateChanged, value)));
                System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the AutoStateChanged event.
        /// </summary>
        /// <param name="sender">
        /// <para>The event source.</para>
        /// </param>
        /// <param name="e">
        /// <para>The event arguments.</para>
        /// </param>
        [System.Runtime.CompilerServices.SpecialName()]
        protected void raise_AutoStateChanged(object sender, OcaPowerManagerAutoStateChangedEventArgs e) {
            System.EventHandler<OcaPowerManagerAutoStateChangedEventArgs> handler;
            handler = m_autoStateChanged;
            if ((handler != null)) {
                handler(sender, e);
            }
        }
        
        /// <summary>
        /// Backing delegate for TargetStateChanged.
        /// </summary>
        private System.EventHandler<OcaPowerManagerTargetStateChangedEventArgs> m_targetStateChanged;
        
        /// <summary>
        /// <para> Forced state of power, above automatic or passive control.</para>
        /// </summary>
        public event System.EventHandler<OcaPowerManagerTargetStateChangedEventArgs> TargetStateChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                m_targetStateChanged = ((System.EventHandler<OcaPowerManagerTargetStateChangedEventArgs>)(System.Delegate.Combine(m_targetStateChanged, value)));
                System.GC.KeepAlive(this);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                m_targetStateChanged = ((System.EventHandler<OcaPowerManagerTargetStateChangedEventArgs>)(System.Delegate.Remove(m_targetStateChanged, value)));
                System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the TargetStateChanged event.
        /// </summary>
        /// <param name="sender">
        /// <para>The event source.</para>
        /// </param>
        /// <param name="e">
        /// <para>The event arguments.</para>
        /// </param>
        [System.Runtime.CompilerServices.SpecialName()]
        protected void raise_TargetStateChanged(object sender, OcaPowerManagerTargetStateChangedEventArgs e) {
            System.EventHandler<OcaPowerManagerTargetStateChangedEventArgs> handler;
            handler = m_targetStateChanged;
            if ((handler != null)) {
                handler(sender, e);
            }
        }
        #endregion
        #region Unsafe members
        
        /// <summary>
        /// Entry point used by the interop layer; it passes the raw native arguments unchanged to
        /// OnStateChanged.
        /// </summary>
        internal unsafe void InternalOnStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaPowerState state, OcaPropertyChangeType changeType) {
            this.OnStateChanged(sessionID, context, emitterONo, state, changeType);
        }
        
        /// <summary>
        /// The list pointer is native memory and is passed on unchanged; the callee has to convert
        /// it before the call returns, because it must not be kept.
        /// </summary>
        internal unsafe void InternalOnPowerSuppliesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaPowerManagerProxyOcaONoList* psuList, OcaPropertyChangeType changeType) {
            this.OnPowerSuppliesChanged(sessionID, context, emitterONo, psuList, changeType);
        }
        
        internal unsafe void InternalOnActivePowerSuppliesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaPowerManagerProxyOcaONoList* psuList, OcaPropertyChangeType changeType) {
            this.OnActivePowerSuppliesChanged(sessionID, context, emitterONo, psuList, changeType);
        }
        
        /// <summary>
        /// The U1 marshalling means the native bool is one byte wide, not the four-byte Win32 BOOL.
        /// </summary>
        internal unsafe void InternalOnAutoStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool autoState, OcaPropertyChangeType changeType) {
            this.OnAutoStateChanged(sessionID, context, emitterONo, autoState, changeType);
        }
        
        internal unsafe void InternalOnTargetStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaPowerState targetState, OcaPropertyChangeType changeType) {
            this.OnTargetStateChanged(sessionID, context, emitterONo, targetState, changeType);
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// Default constructor of class OcaPowerManagerEventHandler.
        /// </summary>
        protected OcaPowerManagerEventHandler() {
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Constructor of class OcaPowerManagerEventHandler. Instance it with the specified object number, lockable flag, and role.
        /// </summary>
        /// <param name="objectNumber">
        /// <para>Indicates the ONo for this object when it is instanced in the device</para>
        /// </param>
        /// <param name="lockable">
        /// <para>Indicates if this object is lockable or not for all methods.</para>
        /// </param>
        /// <param name="role">
        /// <para>Role</para>
        /// </param>
        [System.Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaPowerManagerEventHandler(Oca.Occ.DataTypes.Framework.OcaONo objectNumber, Oca.Occ.DataTypes.OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role) : 
                this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role) {
        }
        #endregion
    }
}
