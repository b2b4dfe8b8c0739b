
/*
 * Bridges five native grouper callbacks to OcaEventRaise.Raise, each under its own event name.
 * Scalar values travel by value, while the group, citizen and enrollment lists arrive as native
 * pointers and are handed on only as IntPtr addresses. The status-change callback differs from the
 * rest, carrying two indexes and its own change-type enum instead of a property change type.
 */
namespace Oca.Occ.Proxies.Agents.Events
{
    using global::Oca.Occ.DataTypes;
    using global::Oca.Occ.DataTypes.Framework;
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::System.Runtime.InteropServices;
    partial class OcaGrouperEventHandler
    {
        /// <summary>
        /// Passes the five construction arguments to the base constructor as they are.
        /// </summary>
        public OcaGrouperEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The flag is passed as a plain Boolean value; no interpretation of true versus false
        /// happens here.
        /// </summary>
        internal unsafe void OnActuatorOrSensorChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, Boolean actuatorOrSensor, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ActuatorOrSensorChanged", sessionID, (global::System.IntPtr)context, emitterONo, actuatorOrSensor, changeType);

        /// <summary>
        /// Both the context and the group list pointer are cast to IntPtr, so Raise receives two
        /// addresses and this method never reads the list or its length.
        /// </summary>
        internal unsafe void OnGroupsChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaGrouperProxyOcaGrouperGroupList* groups, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "GroupsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)groups, changeType);

        /// <summary>
        /// Same pattern as the groups relay: the citizen list leaves here only as an address, with
        /// a null pointer becoming IntPtr.Zero.
        /// </summary>
        internal unsafe void OnCitizensChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaGrouperProxyOcaGrouperCitizenList* citizens, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "CitizensChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)citizens, changeType);

        /// <summary>
        /// The enrollment list pointer is forwarded as an address in the same position the other
        /// list relays use.
        /// </summary>
        internal unsafe void OnEnrollmentsChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaGrouperProxyOcaGrouperEnrollmentList* enrollments, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "EnrollmentsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)enrollments, changeType);

        /// <summary>
        /// Passes groupIndex then citizenIndex before an OcaGrouperStatusChangeType, so Raise gets
        /// six values after the handler and name; swapping the two indexes would go unnoticed at
        /// compile time since both are UInt16.
        /// </summary>
        internal unsafe void OnStatusChange(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, UInt16 groupIndex, UInt16 citizenIndex, global::OcaGrouperStatusChangeType changeType)
            => OcaEventRaise.Raise(this, "StatusChange", sessionID, (global::System.IntPtr)context, emitterONo, groupIndex, citizenIndex, changeType);
    }
}
