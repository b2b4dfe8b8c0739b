/*
 * Relays the signal generator's native property changes to OcaEventRaise.Raise, one method per
 * property, each naming its event by a string literal. Every method uses the same argument order:
 * session ID, context pointer converted to IntPtr, emitter object number, new value, change type.
 * No value is checked or converted, so the floats, booleans and enums arrive at Raise exactly as
 * received.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Workers.Actuators;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes;
    partial class OcaSignalGeneratorEventHandler
    {
        /// <summary>
        /// Sets nothing itself; the base constructor receives all five arguments.
        /// </summary>
        public OcaSignalGeneratorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// For example, frequency 1000f on object 4096 in session 3 reaches Raise as
        /// Frequency1Changed, 3, the context address, 4096, 1000f and the change type.
        /// </summary>
        internal unsafe void OnFrequency1Changed(ushort sessionID, global::OcaBlob* context, uint emitterONo, float frequency, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "Frequency1Changed", sessionID, (global::System.IntPtr)context, emitterONo, frequency, changeType);

        /// <summary>
        /// Identical to the first frequency relay apart from the literal, which the compiler does
        /// not check, so the two must not be swapped.
        /// </summary>
        internal unsafe void OnFrequency2Changed(ushort sessionID, global::OcaBlob* context, uint emitterONo, float frequency, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "Frequency2Changed", sessionID, (global::System.IntPtr)context, emitterONo, frequency, changeType);

        internal unsafe void OnLevelChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float level, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LevelChanged", sessionID, (global::System.IntPtr)context, emitterONo, level, changeType);

        internal unsafe void OnWaveformChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaWaveformType waveform, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "WaveformChanged", sessionID, (global::System.IntPtr)context, emitterONo, waveform, changeType);

        internal unsafe void OnSweepTypeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaSweepType sweepType, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SweepTypeChanged", sessionID, (global::System.IntPtr)context, emitterONo, sweepType, changeType);

        internal unsafe void OnSweepTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float sweepTime, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SweepTimeChanged", sessionID, (global::System.IntPtr)context, emitterONo, sweepTime, changeType);

        /// <summary>
        /// Sweep repeat and generating are both booleans with the same signature, so only the event
        /// name tells them apart at Raise.
        /// </summary>
        internal unsafe void OnSweepRepeatChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, bool sweepRepeat, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SweepRepeatChanged", sessionID, (global::System.IntPtr)context, emitterONo, sweepRepeat, changeType);

        internal unsafe void OnGeneratingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, bool generating, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "GeneratingChanged", sessionID, (global::System.IntPtr)context, emitterONo, generating, changeType);
    }
}
