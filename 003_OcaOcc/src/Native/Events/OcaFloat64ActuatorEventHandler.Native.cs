/*
 * Forwards a native setting-changed callback carrying a double to OcaEventRaise.Raise as this
 * handler's "SettingChanged" event.
 */
using System;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    partial class OcaFloat64ActuatorEventHandler
    {
        /// <summary>
        /// Passes the five construction arguments straight to the base class without checking them.
        /// </summary>
        public OcaFloat64ActuatorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// Only the context pointer is converted, to an IntPtr holding its address; session ID,
        /// emitter object number, setting and change type go through as plain values.
        /// </summary>
        internal unsafe void OnSettingChanged(System.UInt16 sessionID, global::OcaBlob* context, System.UInt32 emitterONo, double setting, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SettingChanged", sessionID, (global::System.IntPtr)context, emitterONo, setting, changeType);
    }
}
