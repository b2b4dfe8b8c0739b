/*
 * Turns device-manager property changes from native callback arguments into OcaEventRaise.Raise
 * calls, with one method per event name. Every method passes the session ID, the context (as
 * IntPtr), the emitter number, the new value and the change type in that order. Values the
 * callback supplies by pointer (model description, strings, manager list) are passed only as
 * addresses. Bools and enums are passed by value. The constructor only forwards its arguments to
 * the base class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Oca.Occ.Proxies.Managers.Events
{
    partial class OcaDeviceManagerEventHandler
    {
        public OcaDeviceManagerEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The model description pointer is cast to IntPtr without being read. Raise gets the
        /// address, not a copy of the description.
        /// </summary>
        internal unsafe void OnModelDescriptionChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaModelDescription* modelDescription, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ModelDescriptionChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)modelDescription, changeType);

        /// <summary>
        /// The device name, role, inventory code, message and revision ID methods all take an
        /// OcaString pointer and pass it on as an IntPtr. Each differs only in its event name
        /// literal.
        /// </summary>
        internal unsafe void OnDeviceNameChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* deviceName, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "DeviceNameChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)deviceName, changeType);

        internal unsafe void OnDeviceRoleChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* deviceRole, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "DeviceRoleChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)deviceRole, changeType);

        internal unsafe void OnUserInventoryCodeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* userInventoryCode, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "UserInventoryCodeChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)userInventoryCode, changeType);

        /// <summary>
        /// The enabled flag is a bool passed by value, so nothing behind a pointer needs to be read
        /// for this event.
        /// </summary>
        internal unsafe void OnEnabledChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, bool enabled, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "EnabledChanged", sessionID, (global::System.IntPtr)context, emitterONo, enabled, changeType);

        /// <summary>
        /// The device state and reset cause enum values are passed by value, in the same argument
        /// position as the other payloads.
        /// </summary>
        internal unsafe void OnStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaDeviceState deviceState, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StateChanged", sessionID, (global::System.IntPtr)context, emitterONo, deviceState, changeType);

        internal unsafe void OnResetCauseChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaResetCause resetCause, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ResetCauseChanged", sessionID, (global::System.IntPtr)context, emitterONo, resetCause, changeType);

        internal unsafe void OnMessageChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* message, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "MessageChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)message, changeType);

        /// <summary>
        /// The manager list pointer is forwarded as an IntPtr. The list is neither walked nor
        /// copied in this method.
        /// </summary>
        internal unsafe void OnManagersChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaDeviceManagerProxyOcaManagerDescriptorList* managers, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ManagersChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)managers, changeType);

        /// <summary>
        /// Like the other string-valued events, the revision ID is passed on as an address.
        /// </summary>
        internal unsafe void OnDeviceRevisionIDChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* revisionID, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "DeviceRevisionIDChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)revisionID, changeType);
    }
}
