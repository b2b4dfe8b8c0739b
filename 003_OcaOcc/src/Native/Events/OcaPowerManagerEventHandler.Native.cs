
/*
 * Lets the power manager event handler turn native change notifications into raised events: each
 * On method forwards session ID, context, emitter object number, new value and change type to
 * OcaEventRaise.Raise with a fixed event name. Pointer arguments reach Raise only as IntPtr
 * addresses, so what they point to is not read here.
 */
namespace Oca.Occ.Proxies.Managers.Events
{
    partial class OcaPowerManagerEventHandler
    {
        /// <summary>
        /// Adds no state; the base constructor receives all five arguments as given.
        /// </summary>
        public OcaPowerManagerEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        internal unsafe void OnStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaPowerState state, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StateChanged", sessionID, (global::System.IntPtr)context, emitterONo, state, changeType);

        /// <summary>
        /// The supply list arrives as a native list pointer and is passed on as its bare address,
        /// since a C# pointer type cannot be converted to object.
        /// </summary>
        internal unsafe void OnPowerSuppliesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaPowerManagerProxyOcaONoList* psuList, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "PowerSuppliesChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)psuList, changeType);

        /// <summary>
        /// Same shape as the supply-list change, but raised as ActivePowerSuppliesChanged.
        /// </summary>
        internal unsafe void OnActivePowerSuppliesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaPowerManagerProxyOcaONoList* psuList, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ActivePowerSuppliesChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)psuList, changeType);

        internal unsafe void OnAutoStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, bool autoState, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "AutoStateChanged", sessionID, (global::System.IntPtr)context, emitterONo, autoState, changeType);

        internal unsafe void OnTargetStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaPowerState targetState, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "TargetStateChanged", sessionID, (global::System.IntPtr)context, emitterONo, targetState, changeType);
    }
}
