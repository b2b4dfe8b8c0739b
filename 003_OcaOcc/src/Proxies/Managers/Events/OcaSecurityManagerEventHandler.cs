namespace Oca.Occ.Proxies.Managers.Events {
    using System;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    
    
    /// <summary>
    /// Definition of the OcaSecurityManagerSecureDataChangedEventArgs class.
    /// 
    /// OcaSecurityManagerSecureDataChangedEventArgs provides the event parameters for event SecureDataChanged
    /// </summary>
    public sealed class OcaSecurityManagerSecureDataChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
        
        /// <summary>
        /// Field storing the value of property Secure.
        /// </summary>
        private Oca.Occ.DataTypes.OcaBoolean m_secure;
        /// <summary>
        /// Gets the 'Secure' property value of the OcaSecurityManagerSecureDataChangedEventArgs class, which is a value which indicates whether the control manager has secure control data or not. 
        /// </summary>
        public Oca.Occ.DataTypes.OcaBoolean Secure {
            get {
                return m_secure;
            }
        }
        
        /// <summary>
        /// Created only inside this assembly, when a native property-change notification is
        /// converted into managed values.
        /// </summary>
        internal OcaSecurityManagerSecureDataChangedEventArgs(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, Oca.Occ.DataTypes.Framework.OcaONo emitterONo, Oca.Occ.DataTypes.OcaBoolean secure, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : 
                base(sessionID, context, emitterONo, changeType) {
            // The value is stored once and exposed read-only through Secure.
            this.m_secure = secure;
        }
    }
}

namespace Oca.Occ.Proxies.Managers.Events {
    
    
    /// <summary>
    /// Definition of the OcaSecurityManagerEventHandler class.
    /// 
    /// Class OcaSecurityManagerEventHandler implements the event handling mechanism for class OcaSecurityManager. This class is able
    /// to handle all events of class OcaSecurityManager.
    /// </summary>
    public partial class OcaSecurityManagerEventHandler : OcaManagerEventHandler {
        
        #region Public Events
        
        /// <summary>
        /// Backing delegate for SecureDataChanged; it is null when nothing is subscribed.
        /// </summary>
        private System.EventHandler<OcaSecurityManagerSecureDataChangedEventArgs> m_secureDataChanged;
        
        /// <summary>
        /// <para>A flag to indicate if the control manager has secure control data or not. This is only enabled if the CM security state is disabled, and all control managers have moved to a mode marked "Require New Key Management Methods".  Once that operation is completed, this property indicates if the CM has started using new security messaging capabilities or not.</para>
        /// </summary>
        public event System.EventHandler<OcaSecurityManagerSecureDataChangedEventArgs> SecureDataChanged {
            // The add and remove accessors lock on this instance, so concurrent subscriptions
            // cannot overwrite one another.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                m_secureDataChanged = ((System.EventHandler<OcaSecurityManagerSecureDataChangedEventArgs>)(System.Delegate.Combine(m_secureDataChanged, value)));
                System.GC.KeepAlive(this);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removing a handler that was never added leaves the list as it was.
                m_secureDataChanged = ((System.EventHandler<OcaSecurityManagerSecureDataChangedEventArgs>)(System.Delegate.Remove(m_secureDataChanged, value)));
                System.GC.KeepAlive(this);
            }
        }
        
        /// <summary>
        /// Raises the SecureDataChanged event.
        /// </summary>
        /// <param name="sender">
        /// <para>The event source.</para>
        /// </param>
        /// <param name="e">
        /// <para>The event arguments.</para>
        /// </param>
        [System.Runtime.CompilerServices.SpecialName()]
        protected void raise_SecureDataChanged(object sender, OcaSecurityManagerSecureDataChangedEventArgs e) {
            // Taking a local copy keeps this call consistent even if handlers are removed on
            // another thread.
            System.EventHandler<OcaSecurityManagerSecureDataChangedEventArgs> handler;
            handler = m_secureDataChanged;
            if ((handler != null)) {
                handler(sender, e);
            }
        }
        #endregion
        #region Unsafe members
        
        /// <summary>
        /// The native bool is one byte wide (U1), and it is passed unchanged to
        /// OnSecureDataChanged.
        /// </summary>
        internal unsafe void InternalOnSecureDataChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool secure, OcaPropertyChangeType changeType) {
            this.OnSecureDataChanged(sessionID, context, emitterONo, secure, changeType);
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// Default constructor of class OcaSecurityManagerEventHandler.
        /// </summary>
        protected OcaSecurityManagerEventHandler() {
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Constructor of class OcaSecurityManagerEventHandler. Instance it with the specified object number, lockable flag, and role.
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
        public OcaSecurityManagerEventHandler(Oca.Occ.DataTypes.Framework.OcaONo objectNumber, Oca.Occ.DataTypes.OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role) : 
                this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role) {
        }
        #endregion
    }
}
