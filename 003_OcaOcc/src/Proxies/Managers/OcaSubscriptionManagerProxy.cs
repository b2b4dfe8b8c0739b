namespace Oca.Occ.Proxies.Managers {
    
    
    /// <summary>
    /// Definition of the OcaSubscriptionManagerProxy class.
    /// 
    /// Class OcaSubscriptionManagerProxy models a Subscription Manager as per class definition AES70-3.
    /// </summary>
    public class OcaSubscriptionManagerProxy : OcaManagerProxy {
        #region Protected Methods
        /// <summary>
        /// Constructor of class OcaSubscriptionManagerProxy.
        /// </summary>
        /// <param name="controller">
        /// <para>Command handler controller</para>
        /// </param>
        protected OcaSubscriptionManagerProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller) : 
                base(controller) {
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Constructor of class OcaSubscriptionManagerProxy.
        /// </summary>
        /// <param name="controller">
        /// <para>Command handler controller.</para>
        /// </param>
        /// <param name="sessionID">
        /// <para>The session identifier which is used to create the OcaSessionContext object passed to call back methods.</para>
        /// </param>
        public unsafe OcaSubscriptionManagerProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, Oca.Occ.DataTypes.Framework.OcaSessionID sessionID) : 
                base(controller) {
            // Stays false until construction is complete; the outer finally uses it to call
            // base.Dispose if anything threw.
            bool initialized = false;
            try {
                if ((null == ((object)(controller)))) {
                    throw new System.ArgumentNullException("controller");
                }
                // An invalid session ID is rejected before anything is allocated.
                if ((Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid == sessionID)) {
                    throw new System.ArgumentException("The session ID should not be invalid", "sessionID");
                }
                global::OcaSubscriptionManagerProxy* memory;
                // 24-byte native allocation; this size must match the one passed to delete.
                memory = ((global::OcaSubscriptionManagerProxy*)(Module1.@new(((ulong)(24ul)))));
                bool constructed = false;
                global::OcaSubscriptionManagerProxy* nativeProxy = null;
                try {
                    if ((memory != null)) {
                        nativeProxy = Module1.SubscriptionManagerProxyConstruct(memory, ((IOcaCommandHandlerController*)(controller.op_Implicit())), ((ushort)(sessionID)));
                    }
                    // Set only after the native constructor returns normally; if it throws, the
                    // raw memory is freed.
                    constructed = true;
                }
                finally {
                    if ((constructed == false)) {
                        Module1.delete(((void*)(memory)), ((ulong)(24ul)));
                    }
                }
                // The base class takes ownership of the native proxy from here and frees it on
                // Dispose.
                Native = ((global::OcaRootProxy*)(nativeProxy));
                // Keeps controller reachable until the native constructor has finished using its
                // native pointer.
                System.GC.KeepAlive(controller);
                System.GC.KeepAlive(this);
                initialized = true;
            }
            finally {
                if ((initialized == false)) {
                    // Cleans up the base state when construction failed part-way, before the
                    // exception propagates.
                    base.Dispose(true);
                }
            }
        }
        
        /// <summary>
        /// Constructor of class OcaSubscriptionManagerProxy.
        /// </summary>
        /// <param name="sessionID">
        /// <para>The session identifier which is used to create the OcaSessionContext object passed to call back methods.</para>
        /// </param>
        [System.Obsolete("Use the constructor version that accepts a controller instance.")]
        public OcaSubscriptionManagerProxy(Oca.Occ.DataTypes.Framework.OcaSessionID sessionID) : 
                this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID) {
        }
        
        /// <summary>
        /// <para>Terminates processing initiated by the AddSubscription method.<br/></para>
        /// </summary>
        /// <param name="handle">
        /// <para>Handle that matches the result to the command.</para>
        /// </param>
        /// <returns>
        /// <para>Status code giving the status of the previous asynchronous method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety No</para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndAddSubscription(Oca.Occ.DataTypes.OcaUint32 handle) {
            OcaStatus status;
            // The handle has to come from an earlier AddSubscription request on this proxy.
            status = Module1.SubscriptionManagerEndAddSubscription(((global::OcaSubscriptionManagerProxy*)(this.Native)), ((uint)(handle)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>This method removes a subscription.</para>
        /// </summary>
        /// <param name="ocaEvent">
        /// <para>This is the event that is being unsubscribed from.</para>
        /// </param>
        /// <param name="subscriber">
        /// <para>This field is the method that was subscribed to the event.</para>
        /// </param>
        /// <returns>
        /// <para>Status code giving the status of the previous asynchronous method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus RemoveSubscription(Oca.Occ.DataTypes.EventSubscription.OcaEvent ocaEvent, Oca.Occ.DataTypes.EventSubscription.OcaMethod subscriber) {
            // Both arguments are checked before the native call; a null argument raises
            // ArgumentNullException.
            if ((null == ((object)(ocaEvent)))) {
                throw new System.ArgumentNullException("ocaEvent");
            }
            if ((null == ((object)(subscriber)))) {
                throw new System.ArgumentNullException("subscriber");
            }
            OcaStatus status;
            // The native pointers depend on the wrappers staying alive until this call returns.
            status = Module1.SubscriptionManagerRemoveSubscription(((global::OcaSubscriptionManagerProxy*)(this.Native)), ((OcaEvent*)(ocaEvent.op_Implicit())), ((OcaMethod*)(subscriber.op_Implicit())));
            System.GC.KeepAlive(ocaEvent);
            System.GC.KeepAlive(subscriber);
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Terminates processing initiated by the RemoveSubscription method.<br/></para>
        /// </summary>
        /// <param name="handle">
        /// <para>Handle that matches the result to the command.</para>
        /// </param>
        /// <returns>
        /// <para>Status code giving the status of the previous asynchronous method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndRemoveSubscription(Oca.Occ.DataTypes.OcaUint32 handle) {
            OcaStatus status;
            status = Module1.SubscriptionManagerEndRemoveSubscription(((global::OcaSubscriptionManagerProxy*)(this.Native)), ((uint)(handle)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>This method is used to suppress event activity in a device during firmware upgrades. The device will not send OCA events while the state of the SubscriptionManager is in the 'Disabled' state. The subscription manager will return to the active state after the reset that typically accompanies firmware upgrade. This method is also used to reset a device from its 'Disabled' state.</para>
        /// </summary>
        /// <returns>
        /// <para>Status code giving the status of the previous asynchronous method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety No</para><para></para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus DisableNotifications() {
            OcaStatus status;
            // While notifications are disabled the device sends no events, so subscribers receive
            // nothing until ReEnableNotifications runs or the device is reset.
            status = Module1.SubscriptionManagerDisableNotifications(((global::OcaSubscriptionManagerProxy*)(this.Native)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Terminates processing initiated by the DisableNotifications method.<br/></para>
        /// </summary>
        /// <param name="handle">
        /// <para>Handle that matches the result to the command.</para>
        /// </param>
        /// <returns>
        /// <para>Status code giving the status of the previous asynchronous method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndDisableNotifications(Oca.Occ.DataTypes.OcaUint32 handle) {
            OcaStatus status;
            status = Module1.SubscriptionManagerEndDisableNotifications(((global::OcaSubscriptionManagerProxy*)(this.Native)), ((uint)(handle)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>This method is used to re-enable event notifications in the device after they were suppressed by DisableNotifications.</para>
        /// </summary>
        /// <returns>
        /// <para>Status code giving the status of the previous asynchronous method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety No</para><para></para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ReEnableNotifications() {
            OcaStatus status;
            // Reverses DisableNotifications; it is not marked thread-safe, so callers have to
            // serialize it.
            status = Module1.SubscriptionManagerReEnableNotifications(((global::OcaSubscriptionManagerProxy*)(this.Native)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Terminates processing initiated by the ReEnableNotifications method.<br/></para>
        /// </summary>
        /// <param name="handle">
        /// <para>Handle that matches the result to the command.</para>
        /// </param>
        /// <returns>
        /// <para>Status code giving the status of the previous asynchronous method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndReEnableNotifications(Oca.Occ.DataTypes.OcaUint32 handle) {
            OcaStatus status;
            status = Module1.SubscriptionManagerEndReEnableNotifications(((global::OcaSubscriptionManagerProxy*)(this.Native)), ((uint)(handle)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Terminates processing initiated by the AddPropertyChangeSubscription method.<br/></para>
        /// </summary>
        /// <param name="handle">
        /// <para>Handle that matches the result to the command.</para>
        /// </param>
        /// <returns>
        /// <para>Status code giving the status of the previous asynchronous method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety No</para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndAddPropertyChangeSubscription(Oca.Occ.DataTypes.OcaUint32 handle) {
            OcaStatus status;
            status = Module1.SubscriptionManagerEndAddPropertyChangeSubscription(((global::OcaSubscriptionManagerProxy*)(this.Native)), ((uint)(handle)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>This method removes a property change event subscription.<br/></para>
        /// </summary>
        /// <param name="emitter">
        /// <para>The object number of object the property resides on.</para>
        /// </param>
        /// <param name="property">
        /// <para>The identifier of the property whose change event is being unsubscribed from.</para>
        /// </param>
        /// <param name="subscriber">
        /// <para>This field is the method that was subscribed to the property change.</para>
        /// </param>
        /// <returns>
        /// <para>Status code giving the status of the previous asynchronous method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus RemovePropertyChangeSubscription(Oca.Occ.DataTypes.Framework.OcaONo emitter, Oca.Occ.DataTypes.Framework.OcaPropertyID property, Oca.Occ.DataTypes.EventSubscription.OcaMethod subscriber) {
            // No null check is made for emitter because it is passed by value as a uint.
            if ((null == ((object)(property)))) {
                throw new System.ArgumentNullException("property");
            }
            if ((null == ((object)(subscriber)))) {
                throw new System.ArgumentNullException("subscriber");
            }
            OcaStatus status;
            // emitter is passed as a plain uint, while property and subscriber are passed as
            // native pointers.
            status = Module1.SubscriptionManagerRemovePropertyChangeSubscription(((global::OcaSubscriptionManagerProxy*)(this.Native)), ((uint)(emitter)), ((OcaPropertyID*)(property.op_Implicit())), ((OcaMethod*)(subscriber.op_Implicit())));
            // Keeps property and subscriber alive until the native call has finished reading them.
            System.GC.KeepAlive(property);
            System.GC.KeepAlive(subscriber);
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }
        
        /// <summary>
        /// <para>Terminates processing initiated by the RemovePropertyChangeSubscription method.<br/></para>
        /// </summary>
        /// <param name="handle">
        /// <para>Handle that matches the result to the command.</para>
        /// </param>
        /// <returns>
        /// <para>Status code giving the status of the previous asynchronous method call.</para>
        /// </returns>
        /// <remarks><para>Reentrance No</para><para>Thread safety Yes</para><para></para>
        /// </remarks>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndRemovePropertyChangeSubscription(Oca.Occ.DataTypes.OcaUint32 handle) {
            OcaStatus status;
            status = Module1.SubscriptionManagerEndRemovePropertyChangeSubscription(((global::OcaSubscriptionManagerProxy*)(this.Native)), ((uint)(handle)));
            System.GC.KeepAlive(this);
            return ((Oca.Occ.DataTypes.Framework.OcaStatus)(((byte)(status))));
        }

        /// <summary>Subscribes subscriber to ocaEvent; a null context or destination information is sent empty.</summary>
        public unsafe Oca.Occ.DataTypes.Framework.OcaStatus AddSubscription(Oca.Occ.DataTypes.EventSubscription.OcaEvent ocaEvent, Oca.Occ.DataTypes.EventSubscription.OcaMethod subscriber, Oca.Occ.DataTypes.OcaBlob subscriberContext, Oca.Occ.DataTypes.EventSubscription.OcaNotificationDeliveryMode notificationDeliveryMode, Oca.Occ.DataTypes.OcaBlob destinationInformation) {
            if (ocaEvent == null)
                throw new System.ArgumentNullException("ocaEvent");
            if (subscriber == null)
                throw new System.ArgumentNullException("subscriber");
            Oca.Occ.DataTypes.Framework.OcaStatus status = OcaProxyNative.Call(this.Native, "OcaSubscriptionManager", "AddSubscription", (System.IntPtr)ocaEvent.op_Implicit(), (System.IntPtr)subscriber.op_Implicit(),
                subscriberContext == null ? new byte[0] : (object)(System.IntPtr)subscriberContext.op_Implicit(), notificationDeliveryMode,
                destinationInformation == null ? new byte[0] : (object)(System.IntPtr)destinationInformation.op_Implicit());
            System.GC.KeepAlive(ocaEvent);
            System.GC.KeepAlive(subscriber);
            System.GC.KeepAlive(subscriberContext);
            System.GC.KeepAlive(destinationInformation);
            System.GC.KeepAlive(this);
            return status;
        }
        #endregion
    }
}
