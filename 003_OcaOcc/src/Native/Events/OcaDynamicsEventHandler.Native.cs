/*
 * Passes dynamics-processor property changes from native callback arguments to
 * OcaEventRaise.Raise, with one method per event name. Every method keeps the same argument order:
 * session ID, context as IntPtr, emitter number, new value, change type. Bools, floats and enums
 * go by value. Only the threshold arrives by pointer, and it is passed on as an address. The
 * constructor only forwards its arguments to the base class.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Concurrent;
using System.Runtime;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using OCA = Oca;
    using NO = Oca.Occ;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using OCP = Oca.Occ.Proxies;
    using OCPA = Oca.Occ.Proxies.Workers.Actuators;
    using OCPAE = Oca.Occ.Proxies.Workers.Actuators.Events;
    using OCPW = Oca.Occ.Proxies.Workers;
    using OCPWE = Oca.Occ.Proxies.Workers.Events;
    partial class OcaDynamicsEventHandler
    {
        public OcaDynamicsEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The triggered flag is a bool passed by value.
        /// </summary>
        internal unsafe void OnTriggeredChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, bool triggered, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "TriggeredChanged", sessionID, (global::System.IntPtr)context, emitterONo, triggered, changeType);

        internal unsafe void OnDynamicGainChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float dynamicGain, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "DynamicGainChanged", sessionID, (global::System.IntPtr)context, emitterONo, dynamicGain, changeType);

        /// <summary>
        /// The function enum is passed by value, in the same position the float payloads take in
        /// the neighbouring methods.
        /// </summary>
        internal unsafe void OnFunctionChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaDynamicsFunction function, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "FunctionChanged", sessionID, (global::System.IntPtr)context, emitterONo, function, changeType);

        internal unsafe void OnRatioChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float ratio, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "RatioChanged", sessionID, (global::System.IntPtr)context, emitterONo, ratio, changeType);

        /// <summary>
        /// Unlike the curve handler's threshold list, the threshold here is a single OcaDBr
        /// pointer. It is cast to IntPtr without being read.
        /// </summary>
        internal unsafe void OnThresholdChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaDBr* threshold, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ThresholdChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)threshold, changeType);

        /// <summary>
        /// The presentation units enum is passed by value.
        /// </summary>
        internal unsafe void OnThresholdPresentationUnitsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaPresentationUnit thresholdPresentationUnits, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ThresholdPresentationUnitsChanged", sessionID, (global::System.IntPtr)context, emitterONo, thresholdPresentationUnits, changeType);

        internal unsafe void OnDetectorLawChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaLevelDetectionLaw detectorLaw, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "DetectorLawChanged", sessionID, (global::System.IntPtr)context, emitterONo, detectorLaw, changeType);

        internal unsafe void OnAttackTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float attackTime, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "AttackTimeChanged", sessionID, (global::System.IntPtr)context, emitterONo, attackTime, changeType);

        internal unsafe void OnReleaseTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float releaseTime, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ReleaseTimeChanged", sessionID, (global::System.IntPtr)context, emitterONo, releaseTime, changeType);

        internal unsafe void OnHoldTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float holdTime, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "HoldTimeChanged", sessionID, (global::System.IntPtr)context, emitterONo, holdTime, changeType);

        /// <summary>
        /// The ceiling float is named gainCeiling here, while the curve handler calls it limit.
        /// Only the event name literal reaches Raise, not the parameter name.
        /// </summary>
        internal unsafe void OnDynamicGainCeilingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float gainCeiling, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "DynamicGainCeilingChanged", sessionID, (global::System.IntPtr)context, emitterONo, gainCeiling, changeType);

        /// <summary>
        /// Apart from the name literal, this has the same float-by-value shape as the ceiling
        /// method.
        /// </summary>
        internal unsafe void OnDynamicGainFloorChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float gainFloor, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "DynamicGainFloorChanged", sessionID, (global::System.IntPtr)context, emitterONo, gainFloor, changeType);

        /// <summary>
        /// The knee parameter is a float passed unchanged.
        /// </summary>
        internal unsafe void OnKneeParameterChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float kneeParameter, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "KneeParameterChanged", sessionID, (global::System.IntPtr)context, emitterONo, kneeParameter, changeType);

        /// <summary>
        /// The slope is a float passed unchanged. It follows the same pattern as the other
        /// float-valued events in this handler.
        /// </summary>
        internal unsafe void OnSlopeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float slope, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SlopeChanged", sessionID, (global::System.IntPtr)context, emitterONo, slope, changeType);
    }
}
