
/*
 * Passes dynamics-detector changes from native callback arguments to OcaEventRaise.Raise, with one
 * method per event name. The detection law enum and the attack, release and hold times are all
 * passed by value. Only the context pointer becomes an IntPtr. The constructor only forwards its
 * arguments to the base class.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using global::System;
    using global::System.Runtime.CompilerServices;
    using global::Oca.HostInterface.Interfaces;
    using global::Oca.Occ.DataTypes;
    using global::Oca.Occ.DataTypes.Framework;
    using global::Oca.Ocf.Interfaces;
    partial class OcaDynamicsDetectorEventHandler
    {
        public OcaDynamicsDetectorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The law enum value is passed as-is. No pointer payload is involved, so nothing here
        /// depends on native memory beyond the context.
        /// </summary>
        internal unsafe void OnDetectionLawChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaLevelDetectionLaw law, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "DetectionLawChanged", sessionID, (global::System.IntPtr)context, emitterONo, law, changeType);

        /// <summary>
        /// The attack, release and hold methods share one shape, a float time plus the change type.
        /// The name literal is all that separates them.
        /// </summary>
        internal unsafe void OnAttackTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float attackTime, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "AttackTimeChanged", sessionID, (global::System.IntPtr)context, emitterONo, attackTime, changeType);

        internal unsafe void OnReleaseTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float releaseTime, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ReleaseTimeChanged", sessionID, (global::System.IntPtr)context, emitterONo, releaseTime, changeType);

        internal unsafe void OnHoldTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float holdTime, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "HoldTimeChanged", sessionID, (global::System.IntPtr)context, emitterONo, holdTime, changeType);
    }
}
