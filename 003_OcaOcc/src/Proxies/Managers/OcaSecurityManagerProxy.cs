namespace Oca.Occ.Proxies.Managers {
    
    
    /// <summary>
    /// Definition of the OcaSecurityManagerProxy class.
    /// 
    /// Class OcaSecurityManagerProxy models the proxy for managing security keys as per class definition AES70-3
    /// </summary>
    public class OcaSecurityManagerProxy : Oca.Occ.Proxies.Managers.OcaManagerProxy {
        #region Protected Methods
        /// <summary>
        /// Constructor of class OcaSecurityManagerProxy.
        /// </summary>
        /// <param name="controller">
        /// <para>Command handler controller</para>
        /// </param>
        protected OcaSecurityManagerProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : 
                base(controller) {
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Constructor of class OcaSecurityManagerProxy.
        /// </summary>
        /// <param name="controller">
        /// <para>Command handler controller.</para>
        /// </param>
        /// <param name="sessionID">
        /// <para>The session identifier which is used to create the OcaSessionContext object passed to call back methods.</para>
        /// </param>
        public unsafe OcaSecurityManagerProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID) : 
                base(controller) {
            // Stays false until every step has succeeded; the outer finally reads it to release
            // base resources if anything threw.
            bool initialized = false;
            try {
                if ((null == ((object)(controller)))) {
                    throw new System.ArgumentNullException("controller");
                }
                // An invalid session ID is rejected before any native memory is allocated, so this
                // failure needs no cleanup.
                if ((Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid == sessionID)) {
                    throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
                }
                global::OcaSecurityManagerProxy* memory;
                // Allocates 24 bytes for the native proxy object; this size must stay equal to the
                // delete call below.
                memory = ((global::OcaSecurityManagerProxy*)(Module1.@new(((ulong)(24ul)))));
                bool constructed = false;
                global::OcaSecurityManagerProxy* nativeProxy = null;
                try {
                    // When allocation returns null, the native constructor is skipped and
                    // nativeProxy stays null.
                    if ((memory != null)) {
                        nativeProxy = Module1.SecurityManagerProxyConstruct(memory, ((IOcaCommandHandlerController*)(controller.op_Implicit())), ((ushort)(sessionID)));
                    }
                    // This is reached only if the native constructor did not throw; otherwise the
                    // finally block releases the raw allocation.
                    constructed = true;
                }
                finally {
                    if ((constructed == false)) {
                        // The size passed here must match the 24 bytes given to new.
                        Module1.delete(((void*)(memory)), ((ulong)(24ul)));
                    }
                }
                // From this point the base class owns the native proxy, and it releases it through
                // Dispose.
                Native = ((global::OcaRootProxy*)(nativeProxy));
                // Keeps controller alive until after the native constructor has finished using the
                // native pointer taken from it.
                System.GC.KeepAlive(controller);
                System.GC.KeepAlive(this);
                initialized = true;
            }
            finally {
                if ((initialized == false)) {
                    // Releases whatever the base constructor set up when validation or native
                    // construction failed, so the exception does not leak resources.
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Constructor of class OcaSecurityManagerProxy.
        /// </summary>
        /// <param name="sessionID">
        /// <para>The session identifier which is used to create the OcaSessionContext object passed to call back methods.</para>
        /// </param>
        [System.Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaSecurityManagerProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID) : 
                this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID) {
        }
        
        /// <summary>
        /// <para>Enables all security in the control domain, such that all subsequent commands must be properly encrypted, sent, decrypted, and returned over the network with companion encryption. Commands that are not properly encrypted will fail a security check.  Note that this is a TwoWay method that implies blocking operation. When this method is called, encryption is disabled. However, after the successful return of the method, full control security will be enabled.</para>
        /// </summary>
        /// <returns>
        /// <para>Status code indicating the success of return status of the method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EnableControlSecurity() {
            OcaStatus status;
            // A blocking two-way call; the native status code is returned to the caller, and no
            // exception is thrown for a device-side failure.
            status = Module1.SecurityManagerEnableControlSecurity(((global::OcaSecurityManagerProxy*)(this.Native)));
            // Keeps this proxy alive until the native call returns, so the finalizer cannot free
            // Native while it is still being used.
            System.GC.KeepAlive(this);
            // The native status is narrowed to a byte before the cast, because the managed
            // OcaStatus values occupy the byte range.
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Terminates processing initiated by the EnableControlSecurity method.<br/></para>
        /// </summary>
        /// <param name="handle">
        /// <para>Handle that matches the result to the command.</para>
        /// </param>
        /// <returns>
        /// <para>Status code indicating the success of return status of the method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndEnableControlSecurity(Oca.Occ.DataTypes.OcaUint32 handle) {
            OcaStatus status;
            // The handle has to be one that was issued for an earlier EnableControlSecurity
            // request on this proxy.
            status = Module1.SecurityManagerEndEnableControlSecurity(((global::OcaSecurityManagerProxy*)(this.Native)), ((uint)(handle)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Disables the encryption of control messages sent the control domain. Although still decrypted, commands that are not explicitly encrypted are ignored.  Note that this is a TwoWay method that implies blocking operation. When this method is called, encryption is enabled. However, after the successful return of the method, control security will be disabled.</para>
        /// </summary>
        /// <returns>
        /// <para>Status code indicating the success of return status of the method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus DisableControlSecurity() {
            OcaStatus status;
            // A blocking call; while it is in progress, messages are still encrypted until the
            // call returns successfully.
            status = Module1.SecurityManagerDisableControlSecurity(((global::OcaSecurityManagerProxy*)(this.Native)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Terminates processing initiated by the DisableControlSecurity method.<br/></para>
        /// </summary>
        /// <param name="handle">
        /// <para>Handle that matches the result to the command.</para>
        /// </param>
        /// <returns>
        /// <para>Status code indicating the success of return status of the method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndDisableControlSecurity(Oca.Occ.DataTypes.OcaUint32 handle) {
            OcaStatus status;
            status = Module1.SecurityManagerEndDisableControlSecurity(((global::OcaSecurityManagerProxy*)(this.Native)), ((uint)(handle)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Changes the key identified by the Key Identity input parameter to the value of the supplied key. This method will fail if the key identity does not exist in the security manager.<br/></para>
        /// </summary>
        /// <param name="keyIdentity">
        /// <para>This is the identity of the key that will be modified. The key ID is defined as an arbitrary length string that is used to look up a key.  The convention for this key ID is described in Section 2.15.2.3.</para>
        /// </param>
        /// <param name="newKey">
        /// <para>This is the key that will replace the existing key.</para>
        /// </param>
        /// <returns>
        /// <para>Status code indicating the success of return status of the method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ChangePreSharedKey(Oca.Occ.DataTypes.OcaString keyIdentity, Oca.Occ.DataTypes.OcaBlob newKey) {
            // Both arguments are checked before any native work, so a null argument never reaches
            // the native layer.
            if ((null == ((object)(keyIdentity)))) {
                throw new System.ArgumentNullException("keyIdentity");
            }
            if ((null == ((object)(newKey)))) {
                throw new System.ArgumentNullException("newKey");
            }
            OcaStatus status;
            // The native pointers taken from the wrappers are valid only while those wrappers are
            // alive, which is why the KeepAlive calls follow.
            status = Module1.SecurityManagerChangePreSharedKey(((global::OcaSecurityManagerProxy*)(this.Native)), ((OcaString*)(keyIdentity.op_Implicit())), ((OcaBlob*)(newKey.op_Implicit())));
            // Keeps keyIdentity and newKey from being collected while native code may still read
            // their memory.
            System.GC.KeepAlive(keyIdentity);
            System.GC.KeepAlive(newKey);
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Terminates processing initiated by the ChangePreSharedKey method.<br/></para>
        /// </summary>
        /// <param name="handle">
        /// <para>Handle that matches the result to the command.</para>
        /// </param>
        /// <returns>
        /// <para>Status code indicating the success of return status of the method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndChangePreSharedKey(Oca.Occ.DataTypes.OcaUint32 handle) {
            OcaStatus status;
            status = Module1.SecurityManagerEndChangePreSharedKey(((global::OcaSecurityManagerProxy*)(this.Native)), ((uint)(handle)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Adds the supplied key into the security manager, keyed to the supplied key identity. It will fail if the key identity already exists in the security manager.<br/></para>
        /// </summary>
        /// <param name="keyIdentity">
        /// <para>This is the identity of the key that will be added. The key ID is defined as an arbitrary length string that is used to look up a key.  The convention for this key ID is described in Section 2.15.2.3.</para>
        /// </param>
        /// <param name="key">
        /// <para>This is the key that will be added.</para>
        /// </param>
        /// <returns>
        /// <para>Status code indicating the success of return status of the method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus AddPreSharedKey(Oca.Occ.DataTypes.OcaString keyIdentity, Oca.Occ.DataTypes.OcaBlob key) {
            if ((null == ((object)(keyIdentity)))) {
                throw new System.ArgumentNullException("keyIdentity");
            }
            if ((null == ((object)(key)))) {
                throw new System.ArgumentNullException("key");
            }
            OcaStatus status;
            // On the device, this fails if keyIdentity already exists; ChangePreSharedKey is the
            // call for replacing an existing key.
            status = Module1.SecurityManagerAddPreSharedKey(((global::OcaSecurityManagerProxy*)(this.Native)), ((OcaString*)(keyIdentity.op_Implicit())), ((OcaBlob*)(key.op_Implicit())));
            System.GC.KeepAlive(keyIdentity);
            System.GC.KeepAlive(key);
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Terminates processing initiated by the AddPreSharedKey method.<br/></para>
        /// </summary>
        /// <param name="handle">
        /// <para>Handle that matches the result to the command.</para>
        /// </param>
        /// <returns>
        /// <para>Status code indicating the success of return status of the method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndAddPreSharedKey(Oca.Occ.DataTypes.OcaUint32 handle) {
            OcaStatus status;
            status = Module1.SecurityManagerEndAddPreSharedKey(((global::OcaSecurityManagerProxy*)(this.Native)), ((uint)(handle)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Deletes the key identified by the supplied key identity from the security manager. It will fail if the key identity does not exist in the security manager.<br/></para>
        /// </summary>
        /// <param name="keyIdentity">
        /// <para>This is the identity of the key that will be deleted. The key ID is defined as an arbitrary length string that is used to look up a key.  The convention for this key ID is described in Section 2.15.2.3.</para>
        /// </param>
        /// <returns>
        /// <para>Status code indicating the success of return status of the method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus DeletePreSharedKey(Oca.Occ.DataTypes.OcaString keyIdentity) {
            if ((null == ((object)(keyIdentity)))) {
                throw new System.ArgumentNullException("keyIdentity");
            }
            OcaStatus status;
            // On the device, this fails if the key identity is not present; the failure comes back
            // as a status value, not as an exception.
            status = Module1.SecurityManagerDeletePreSharedKey(((global::OcaSecurityManagerProxy*)(this.Native)), ((OcaString*)(keyIdentity.op_Implicit())));
            System.GC.KeepAlive(keyIdentity);
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Terminates processing initiated by the DeletePreSharedKey method.<br/></para>
        /// </summary>
        /// <param name="handle">
        /// <para>Handle that matches the result to the command.</para>
        /// </param>
        /// <returns>
        /// <para>Status code indicating the success of return status of the method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndDeletePreSharedKey(Oca.Occ.DataTypes.OcaUint32 handle) {
            OcaStatus status;
            status = Module1.SecurityManagerEndDeletePreSharedKey(((global::OcaSecurityManagerProxy*)(this.Native)), ((uint)(handle)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        #endregion
    }
}
