#pragma warning disable 67
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Managers.Events
{
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Management;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;

    public partial class OcaFirmwareManagerEventHandler : OcaManagerEventHandler
    {
        #region Events
        /// <summary>
        /// Backing delegate for the event. It is null until a handler is added and again once the
        /// last one is removed, which is why the raise method checks it.
        /// </summary>
        private EventHandler<OcaFirmwareManagerComponentVersionsChangedEventArgs> ComponentVersionsChangedEvent;
        
        public event EventHandler<OcaFirmwareManagerComponentVersionsChangedEventArgs> ComponentVersionsChanged
        {
            // Synchronized locks on this instance, so a concurrent add and remove cannot both read
            // the old delegate and lose one change.
            [MethodImpl (MethodImplOptions.Synchronized)]
            add
            {
                ComponentVersionsChangedEvent = (EventHandler<OcaFirmwareManagerComponentVersionsChangedEventArgs>)Delegate.Combine(ComponentVersionsChangedEvent, value);
                
                GC.KeepAlive(this);
            }
            
            [MethodImpl (MethodImplOptions.Synchronized)]
            remove
            {
                ComponentVersionsChangedEvent = (EventHandler<OcaFirmwareManagerComponentVersionsChangedEventArgs>)Delegate.Remove(ComponentVersionsChangedEvent, value);
                
                GC.KeepAlive(this);
            }
        }
        
        protected void raise_ComponentVersionsChanged(object value0, OcaFirmwareManagerComponentVersionsChangedEventArgs value1)
        {
            // Reading the field once into a local makes the null check and the call use the same
            // delegate, even if another thread unsubscribes in between.
            EventHandler<OcaFirmwareManagerComponentVersionsChangedEventArgs> temp = ComponentVersionsChangedEvent;
            if (temp != null)
            {
                temp((object)value0, value1);
            }
        }
        #endregion

        /// <summary>
        /// For derived classes only; it sets nothing itself.
        /// </summary>
        protected OcaFirmwareManagerEventHandler()
        {
        }
        
        /// <summary>
        /// Obsolete shortcut that supplies the process-wide OcfHostInterface.Instance and
        /// DirectorInstance.Director and forwards to the fuller constructor.
        /// </summary>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaFirmwareManagerEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }
        
        #region Internal Methods
        /// <summary>
        /// Unsafe and internal because it receives native pointers. None of them is checked here;
        /// all are passed on exactly as received.
        /// </summary>
        internal unsafe void InternalOnComponentVersionsChanged (ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaFirmwareManagerProxyOcaVersionList* componentVersions, global::OcaPropertyChangeType changeType)
        {
            OnComponentVersionsChanged(sessionID, context, emitterONo, componentVersions, changeType);
        }
        #endregion
    }
}
