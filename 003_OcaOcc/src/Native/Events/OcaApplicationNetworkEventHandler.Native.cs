
/*
 * Bridges native property-change callbacks of an application network object into the managed event
 * path. Each On method takes a session ID, a context blob, the emitter's object number, the new
 * value and the change type, and passes them with a literal event name to OcaEventRaise.Raise.
 * Pointer arguments go on as IntPtr addresses, while scalar and enum values go by value. The event
 * names are plain strings, so the compiler does not check them against anything.
 */
namespace Oca.Occ.Proxies.Networks.Events
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.CompilerServices;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.Proxies.Events;
    partial class OcaApplicationNetworkEventHandler
    {
        /// <summary>
        /// All five arguments reach the base constructor unchanged and in the same order.
        /// </summary>
        public OcaApplicationNetworkEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The label arrives as a native OcaString pointer and is passed on as its address, not
        /// copied.
        /// </summary>
        internal unsafe void OnLabelChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaString* label, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LabelChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)label, changeType);

        /// <summary>
        /// The owner is already a scalar object number, so no pointer cast is needed.
        /// </summary>
        internal unsafe void OnOwnerChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, System.UInt32 owner, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "OwnerChanged", sessionID, (global::System.IntPtr)context, emitterONo, owner, changeType);

        /// <summary>
        /// The parameter is called name but carries the service ID; its address is what Raise
        /// receives under ServiceIDChanged.
        /// </summary>
        internal unsafe void OnServiceIDChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaApplicationNetworkServiceID* name, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ServiceIDChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)name, changeType);

        /// <summary>
        /// The whole system interface descriptor list is handed on by address; nothing here walks
        /// or copies it.
        /// </summary>
        internal unsafe void OnSystemInterfacesChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaApplicationNetworkProxyOcaNetworkSystemInterfaceDescriptorList* systemInterfaces, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SystemInterfacesChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)systemInterfaces, changeType);

        /// <summary>
        /// The state is a native enum value and is passed as is, without conversion to a managed
        /// type.
        /// </summary>
        internal unsafe void OnStateChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaApplicationNetworkState state, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StateChanged", sessionID, (global::System.IntPtr)context, emitterONo, state, changeType);

        /// <summary>
        /// The 16-bit error code is passed through unchanged.
        /// </summary>
        internal unsafe void OnErrorCodeChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, System.UInt16 errorCode, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ErrorCodeChanged", sessionID, (global::System.IntPtr)context, emitterONo, errorCode, changeType);
    }
}
