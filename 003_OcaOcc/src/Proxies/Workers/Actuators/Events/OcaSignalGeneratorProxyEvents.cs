/*
 * Defines one event-argument type for each signal-generator property change: two frequencies,
 * level, waveform, sweep type, sweep time, sweep repeat and generating. Each type carries the new
 * value plus the session, context, emitter object number and change type, which go to
 * PropertyChangedEventArgs. OcaSignalGeneratorEventHandler keeps one delegate field per event,
 * adds and removes subscribers under the instance lock, and has a protected raise_ method per
 * event that calls the current subscribers. The internal unsafe InternalOn methods take raw native
 * values (ushort, pointer, uint, float, bool, native enums) and pass them unchanged to the
 * matching On...Changed method of the same class.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
namespace Oca.Occ.Proxies.Workers.Actuators.Events {
	using Oca.Occ.DataTypes.EventSubscription;
	using Oca.Occ.Proxies.Workers.Actuators;
	using Oca.Occ.DataTypes.Worker;
	using Oca.Occ.DataTypes.Framework;
	using Oca.Occ.DataTypes;
	/// <summary>
	/// Set once by the internal constructor and exposed only through a getter, so it can't change
	/// after creation, and only code in this assembly can build one. The seven argument classes
	/// below follow the same pattern, each with its own value type.
	/// </summary>
	public sealed class OcaSignalGeneratorFrequency1ChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
		private OcaFrequency m_frequency;
		public OcaFrequency Frequency { get { return m_frequency; } }
		/// <summary>
		/// The four shared fields go to PropertyChangedEventArgs; only the frequency is kept here.
		/// </summary>
		internal OcaSignalGeneratorFrequency1ChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaFrequency frequency, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType) { m_frequency = frequency; }
	}
	/// <summary>
	/// A separate type from the Frequency1 arguments, so a handler typed for Frequency2Changed
	/// can't be attached to Frequency1Changed even though both carry an OcaFrequency.
	/// </summary>
	public sealed class OcaSignalGeneratorFrequency2ChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
		private OcaFrequency m_frequency;
		public OcaFrequency Frequency { get { return m_frequency; } }
		internal OcaSignalGeneratorFrequency2ChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaFrequency frequency, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType) { m_frequency = frequency; }
	}
	/// <summary>
	/// Carries the level as an OcaDBz value.
	/// </summary>
	public sealed class OcaSignalGeneratorLevelChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
		private OcaDBz m_level;
		public OcaDBz Level { get { return m_level; } }
		internal OcaSignalGeneratorLevelChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaDBz level, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType) { m_level = level; }
	}
	/// <summary>
	/// Carries the OcaWaveformType enum value as received.
	/// </summary>
	public sealed class OcaSignalGeneratorWaveformChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
		private OcaWaveformType m_waveform;
		public OcaWaveformType Waveform { get { return m_waveform; } }
		internal OcaSignalGeneratorWaveformChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaWaveformType waveform, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType) { m_waveform = waveform; }
	}
	/// <summary>
	/// Carries the OcaSweepType value.
	/// </summary>
	public sealed class OcaSignalGeneratorSweepTypeChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
		private OcaSweepType m_sweepType;
		public OcaSweepType SweepType { get { return m_sweepType; } }
		internal OcaSignalGeneratorSweepTypeChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaSweepType sweepType, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType) { m_sweepType = sweepType; }
	}
	/// <summary>
	/// Carries the sweep time as an OcaTimeInterval.
	/// </summary>
	public sealed class OcaSignalGeneratorSweepTimeChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
		private OcaTimeInterval m_sweepTime;
		public OcaTimeInterval SweepTime { get { return m_sweepTime; } }
		internal OcaSignalGeneratorSweepTimeChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaTimeInterval sweepTime, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType) { m_sweepTime = sweepTime; }
	}
	/// <summary>
	/// Carries an OcaBoolean for the sweep-repeat property.
	/// </summary>
	public sealed class OcaSignalGeneratorSweepRepeatChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
		private OcaBoolean m_sweepRepeat;
		public OcaBoolean SweepRepeat { get { return m_sweepRepeat; } }
		internal OcaSignalGeneratorSweepRepeatChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaBoolean sweepRepeat, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType) { m_sweepRepeat = sweepRepeat; }
	}
	/// <summary>
	/// Carries an OcaBoolean for the generating property.
	/// </summary>
	public sealed class OcaSignalGeneratorGeneratingChangedEventArgs : Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
		private OcaBoolean m_generating;
		public OcaBoolean Generating { get { return m_generating; } }
		internal OcaSignalGeneratorGeneratingChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaBoolean generating, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType) { m_generating = generating; }
	}
	public partial class OcaSignalGeneratorEventHandler : Oca.Occ.Proxies.Workers.Actuators.Events.OcaActuatorEventHandler {
		/// <summary>
		/// Each field is null while the event has no subscribers. Every add or remove replaces it
		/// with a new multicast delegate rather than changing the old one, so a copy taken by a
		/// raise_ method stays intact.
		/// </summary>
		private EventHandler<OcaSignalGeneratorFrequency1ChangedEventArgs> m_frequency1Changed;
		private EventHandler<OcaSignalGeneratorFrequency2ChangedEventArgs> m_frequency2Changed;
		private EventHandler<OcaSignalGeneratorLevelChangedEventArgs> m_levelChanged;
		private EventHandler<OcaSignalGeneratorWaveformChangedEventArgs> m_waveformChanged;
		private EventHandler<OcaSignalGeneratorSweepTypeChangedEventArgs> m_sweepTypeChanged;
		private EventHandler<OcaSignalGeneratorSweepTimeChangedEventArgs> m_sweepTimeChanged;
		private EventHandler<OcaSignalGeneratorSweepRepeatChangedEventArgs> m_sweepRepeatChanged;
		private EventHandler<OcaSignalGeneratorGeneratingChangedEventArgs> m_generatingChanged;
		/// <summary>
		/// Only runs the base constructor, for use by derived classes.
		/// </summary>
		protected OcaSignalGeneratorEventHandler() : base() {
		}
		/// <summary>
		/// Forwards to the constructor that takes a host interface and a director, filling them
		/// from the static OcfHostInterface.Instance and DirectorInstance.Director.
		/// </summary>
		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaSignalGeneratorEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role) {
		}
		/// <summary>
		/// Synchronized on instance accessors locks this instance, so concurrent adds and removes
		/// across all eight events run one at a time. Delegate.Combine ignores a null value.
		/// Delegate.Remove leaves the field unchanged when the handler isn't subscribed and returns
		/// null once the last handler is removed, which is what the null check in the raise method
		/// relies on.
		/// </summary>
		public event EventHandler<OcaSignalGeneratorFrequency1ChangedEventArgs> Frequency1Changed { [MethodImpl(MethodImplOptions.Synchronized)] add { m_frequency1Changed = (EventHandler<OcaSignalGeneratorFrequency1ChangedEventArgs>)Delegate.Combine(m_frequency1Changed, value); GC.KeepAlive(this); } [MethodImpl(MethodImplOptions.Synchronized)] remove { m_frequency1Changed = (EventHandler<OcaSignalGeneratorFrequency1ChangedEventArgs>)Delegate.Remove(m_frequency1Changed, value); GC.KeepAlive(this); } }
		/// <summary>
		/// Copies the field into a local before the null check, so a remove on another thread
		/// between the check and the call can't null it out. This method takes no lock, so handlers
		/// run outside it. An exception from one handler stops the remaining handlers and reaches
		/// the caller.
		/// </summary>
		[SpecialName]
		protected void raise_Frequency1Changed(object value0, OcaSignalGeneratorFrequency1ChangedEventArgs value1) {
			var handler = m_frequency1Changed;
			if (null != handler)
				handler(value0, value1);
		}
		/// <summary>
		/// Same locked Combine and Remove as Frequency1Changed, on its own field.
		/// </summary>
		public event EventHandler<OcaSignalGeneratorFrequency2ChangedEventArgs> Frequency2Changed { [MethodImpl(MethodImplOptions.Synchronized)] add { m_frequency2Changed = (EventHandler<OcaSignalGeneratorFrequency2ChangedEventArgs>)Delegate.Combine(m_frequency2Changed, value); GC.KeepAlive(this); } [MethodImpl(MethodImplOptions.Synchronized)] remove { m_frequency2Changed = (EventHandler<OcaSignalGeneratorFrequency2ChangedEventArgs>)Delegate.Remove(m_frequency2Changed, value); GC.KeepAlive(this); } }
		/// <summary>
		/// Copy, then check for null, then invoke, as in raise_Frequency1Changed.
		/// </summary>
		[SpecialName]
		protected void raise_Frequency2Changed(object value0, OcaSignalGeneratorFrequency2ChangedEventArgs value1) {
			var handler = m_frequency2Changed;
			if (null != handler)
				handler(value0, value1);
		}
		/// <summary>
		/// Same accessor pattern, for level changes.
		/// </summary>
		public event EventHandler<OcaSignalGeneratorLevelChangedEventArgs> LevelChanged { [MethodImpl(MethodImplOptions.Synchronized)] add { m_levelChanged = (EventHandler<OcaSignalGeneratorLevelChangedEventArgs>)Delegate.Combine(m_levelChanged, value); GC.KeepAlive(this); } [MethodImpl(MethodImplOptions.Synchronized)] remove { m_levelChanged = (EventHandler<OcaSignalGeneratorLevelChangedEventArgs>)Delegate.Remove(m_levelChanged, value); GC.KeepAlive(this); } }
		[SpecialName]
		protected void raise_LevelChanged(object value0, OcaSignalGeneratorLevelChangedEventArgs value1) {
			var handler = m_levelChanged;
			if (null != handler)
				handler(value0, value1);
		}
		/// <summary>
		/// Same accessor pattern, for waveform changes.
		/// </summary>
		public event EventHandler<OcaSignalGeneratorWaveformChangedEventArgs> WaveformChanged { [MethodImpl(MethodImplOptions.Synchronized)] add { m_waveformChanged = (EventHandler<OcaSignalGeneratorWaveformChangedEventArgs>)Delegate.Combine(m_waveformChanged, value); GC.KeepAlive(this); } [MethodImpl(MethodImplOptions.Synchronized)] remove { m_waveformChanged = (EventHandler<OcaSignalGeneratorWaveformChangedEventArgs>)Delegate.Remove(m_waveformChanged, value); GC.KeepAlive(this); } }
		[SpecialName]
		protected void raise_WaveformChanged(object value0, OcaSignalGeneratorWaveformChangedEventArgs value1) {
			var handler = m_waveformChanged;
			if (null != handler)
				handler(value0, value1);
		}
		/// <summary>
		/// Same accessor pattern, for sweep-type changes.
		/// </summary>
		public event EventHandler<OcaSignalGeneratorSweepTypeChangedEventArgs> SweepTypeChanged { [MethodImpl(MethodImplOptions.Synchronized)] add { m_sweepTypeChanged = (EventHandler<OcaSignalGeneratorSweepTypeChangedEventArgs>)Delegate.Combine(m_sweepTypeChanged, value); GC.KeepAlive(this); } [MethodImpl(MethodImplOptions.Synchronized)] remove { m_sweepTypeChanged = (EventHandler<OcaSignalGeneratorSweepTypeChangedEventArgs>)Delegate.Remove(m_sweepTypeChanged, value); GC.KeepAlive(this); } }
		[SpecialName]
		protected void raise_SweepTypeChanged(object value0, OcaSignalGeneratorSweepTypeChangedEventArgs value1) {
			var handler = m_sweepTypeChanged;
			if (null != handler)
				handler(value0, value1);
		}
		/// <summary>
		/// Same accessor pattern, for sweep-time changes.
		/// </summary>
		public event EventHandler<OcaSignalGeneratorSweepTimeChangedEventArgs> SweepTimeChanged { [MethodImpl(MethodImplOptions.Synchronized)] add { m_sweepTimeChanged = (EventHandler<OcaSignalGeneratorSweepTimeChangedEventArgs>)Delegate.Combine(m_sweepTimeChanged, value); GC.KeepAlive(this); } [MethodImpl(MethodImplOptions.Synchronized)] remove { m_sweepTimeChanged = (EventHandler<OcaSignalGeneratorSweepTimeChangedEventArgs>)Delegate.Remove(m_sweepTimeChanged, value); GC.KeepAlive(this); } }
		[SpecialName]
		protected void raise_SweepTimeChanged(object value0, OcaSignalGeneratorSweepTimeChangedEventArgs value1) {
			var handler = m_sweepTimeChanged;
			if (null != handler)
				handler(value0, value1);
		}
		/// <summary>
		/// Same accessor pattern, for sweep-repeat changes.
		/// </summary>
		public event EventHandler<OcaSignalGeneratorSweepRepeatChangedEventArgs> SweepRepeatChanged { [MethodImpl(MethodImplOptions.Synchronized)] add { m_sweepRepeatChanged = (EventHandler<OcaSignalGeneratorSweepRepeatChangedEventArgs>)Delegate.Combine(m_sweepRepeatChanged, value); GC.KeepAlive(this); } [MethodImpl(MethodImplOptions.Synchronized)] remove { m_sweepRepeatChanged = (EventHandler<OcaSignalGeneratorSweepRepeatChangedEventArgs>)Delegate.Remove(m_sweepRepeatChanged, value); GC.KeepAlive(this); } }
		[SpecialName]
		protected void raise_SweepRepeatChanged(object value0, OcaSignalGeneratorSweepRepeatChangedEventArgs value1) {
			var handler = m_sweepRepeatChanged;
			if (null != handler)
				handler(value0, value1);
		}
		/// <summary>
		/// Same accessor pattern, for generating changes; it is the eighth and last event.
		/// </summary>
		public event EventHandler<OcaSignalGeneratorGeneratingChangedEventArgs> GeneratingChanged { [MethodImpl(MethodImplOptions.Synchronized)] add { m_generatingChanged = (EventHandler<OcaSignalGeneratorGeneratingChangedEventArgs>)Delegate.Combine(m_generatingChanged, value); GC.KeepAlive(this); } [MethodImpl(MethodImplOptions.Synchronized)] remove { m_generatingChanged = (EventHandler<OcaSignalGeneratorGeneratingChangedEventArgs>)Delegate.Remove(m_generatingChanged, value); GC.KeepAlive(this); } }
		/// <summary>
		/// Same copy-then-invoke pattern as the other raise_ methods.
		/// </summary>
		[SpecialName]
		protected void raise_GeneratingChanged(object value0, OcaSignalGeneratorGeneratingChangedEventArgs value1) {
			var handler = m_generatingChanged;
			if (null != handler)
				handler(value0, value1);
		}
		/// <summary>
		/// Takes the native session id as ushort, the context as a raw OcaBlob pointer and the
		/// emitter number as uint, and passes them with the float frequency straight to
		/// OnFrequency1Changed. No conversion to the managed OCA types happens here.
		/// </summary>
		internal unsafe void InternalOnFrequency1Changed(ushort sessionID, global::OcaBlob* context, uint emitterONo, float frequency, global::OcaPropertyChangeType changeType) {
			OnFrequency1Changed(sessionID, context, emitterONo, frequency, changeType);
		}
		/// <summary>
		/// Same pass-through as InternalOnFrequency1Changed, for the second frequency.
		/// </summary>
		internal unsafe void InternalOnFrequency2Changed(ushort sessionID, global::OcaBlob* context, uint emitterONo, float frequency, global::OcaPropertyChangeType changeType) {
			OnFrequency2Changed(sessionID, context, emitterONo, frequency, changeType);
		}
		/// <summary>
		/// Passes the level through as a plain float.
		/// </summary>
		internal unsafe void InternalOnLevelChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float level, global::OcaPropertyChangeType changeType) {
			OnLevelChanged(sessionID, context, emitterONo, level, changeType);
		}
		/// <summary>
		/// The waveform arrives as the native global::OcaWaveformType enum, not the managed one.
		/// </summary>
		internal unsafe void InternalOnWaveformChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaWaveformType waveform, global::OcaPropertyChangeType changeType) {
			OnWaveformChanged(sessionID, context, emitterONo, waveform, changeType);
		}
		internal unsafe void InternalOnSweepTypeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaSweepType sweepType, global::OcaPropertyChangeType changeType) {
			OnSweepTypeChanged(sessionID, context, emitterONo, sweepType, changeType);
		}
		/// <summary>
		/// The sweep time arrives as a plain float.
		/// </summary>
		internal unsafe void InternalOnSweepTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float sweepTime, global::OcaPropertyChangeType changeType) {
			OnSweepTimeChanged(sessionID, context, emitterONo, sweepTime, changeType);
		}
		/// <summary>
		/// MarshalAs U1 marks the bool as a one-byte value on the native side.
		/// </summary>
		internal unsafe void InternalOnSweepRepeatChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, [MarshalAs(UnmanagedType.U1)] bool sweepRepeat, global::OcaPropertyChangeType changeType) {
			OnSweepRepeatChanged(sessionID, context, emitterONo, sweepRepeat, changeType);
		}
		/// <summary>
		/// One-byte bool as in InternalOnSweepRepeatChanged, passed on to OnGeneratingChanged.
		/// </summary>
		internal unsafe void InternalOnGeneratingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, [MarshalAs(UnmanagedType.U1)] bool generating, global::OcaPropertyChangeType changeType) {
			OnGeneratingChanged(sessionID, context, emitterONo, generating, changeType);
		}
	} // OcaSignalGeneratorEventHandler
}
