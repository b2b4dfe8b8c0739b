
/*
 * Relays the subscription manager's native notifications to OcaEventRaise.Raise. The state change
 * carries a change type like other property events, while the notifications-disabled and
 * synchronize-state notices carry none.
 */
namespace Oca.Occ.Proxies.Managers.Events
{
    using System;
    using System.Runtime.CompilerServices;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    partial class OcaSubscriptionManagerEventHandler
    {
        public OcaSubscriptionManagerEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        internal unsafe void OnStateChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::OcaSubscriptionManagerState state, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StateChanged", sessionID, (global::System.IntPtr)context, emitterONo, state, changeType);

        /// <summary>
        /// Carries no payload at all: Raise receives just the event name, session ID, context
        /// address and emitter object number.
        /// </summary>
        internal unsafe void OnNotificationsDisabled(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo)
            => OcaEventRaise.Raise(this, "NotificationsDisabled", sessionID, (global::System.IntPtr)context, emitterONo);

        /// <summary>
        /// The list of object numbers with updated state is passed as a native list address, and
        /// its entries are not read here.
        /// </summary>
        internal unsafe void OnSynchronizeState(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, global::NativeOcaNoList* objectsWithUpdatedState)
            => OcaEventRaise.Raise(this, "SynchronizeState", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)objectsWithUpdatedState);
    }
}
