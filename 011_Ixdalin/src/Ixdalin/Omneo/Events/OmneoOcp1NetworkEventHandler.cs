/*
 * Exposes a CurrentDeviceTypeChanged event on a network event handler. Handlers are added and
 * removed under a lock on the instance, and raise_CurrentDeviceTypeChanged calls the handlers
 * subscribed at that moment. InternalOnCurrentDeviceTypeChanged is the internal entry point: it
 * passes a device-type change, with its session, context pointer and emitter, to
 * OnCurrentDeviceTypeChanged. The obsolete constructor supplies the shared
 * OcfHostInterface.Instance and DirectorInstance.Director itself.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ixdalin.Omneo.Events
{
    using Ixdalin.Omneo.DataTypes;
    using Ixdalin.Omneo.Events;
    using Oca.Ocp1.Events;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoOcp1NetworkEventHandler : Ocp1NetworkEventHandler
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        protected OmneoOcp1NetworkEventHandler()
        {
        }
        /// <summary>
        /// Construct an instance event handler to monitor Omneo networks.
        /// </summary>
        /// <param name="objectNumber">The object number of this event handler.</param>
        /// <param name="lockable">A value indicating whether this object is lockable.</param>
        /// <param name="role">A role of this event handler.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoOcp1NetworkEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
        }
        public event EventHandler<OmneoOcp1NetworkCurrentDeviceTypeChangedEventArgs> CurrentDeviceTypeChanged
        {
            // Synchronized locks on this instance, so two threads subscribing at once cannot each
            // read the old delegate and overwrite the other's addition.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine returns a new delegate and leaves the old one untouched, so a
                // raise already holding the old list is not affected; combining with a null value
                // leaves the list as it was.
                this.currentDeviceTypeChanged = (System.EventHandler<OmneoOcp1NetworkCurrentDeviceTypeChangedEventArgs>)(System.Delegate.Combine(this.currentDeviceTypeChanged, value));
                // Keeps this instance reachable until the accessor has finished.
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.currentDeviceTypeChanged = (System.EventHandler<OmneoOcp1NetworkCurrentDeviceTypeChangedEventArgs>)(System.Delegate.Remove(this.currentDeviceTypeChanged, value));
                GC.KeepAlive(this);
            }
        }
        [SpecialName]
        protected void raise_CurrentDeviceTypeChanged(
            object value0, OmneoOcp1NetworkCurrentDeviceTypeChangedEventArgs value1)
        {
            // The field is copied to a local so that a handler removed on another thread, which
            // can leave the field null, cannot change it between the null check and the call.
            EventHandler<OmneoOcp1NetworkCurrentDeviceTypeChangedEventArgs> temp0 = currentDeviceTypeChanged;
            // With no subscribers the field is null and raising does nothing.
            if (null != temp0)
            {
                temp0(value0, value1);
            }
        }
        /// <summary>
        /// Holds the combined delegate of all subscribers, or null when there are none.
        /// </summary>
        private EventHandler<OmneoOcp1NetworkCurrentDeviceTypeChangedEventArgs> currentDeviceTypeChanged;
        /// <summary>
        /// The context pointer and other arguments are passed on unchanged, so the pointer must
        /// stay valid for the whole call.
        /// </summary>
        internal unsafe void InternalOnCurrentDeviceTypeChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, OmneoDeviceType deviceType, OcaPropertyChangeType changeType)
        {
            this.OnCurrentDeviceTypeChanged(sessionID, context, emitterONo, deviceType, changeType);
        }
    }
}
