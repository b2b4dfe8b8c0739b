/*
 * Delivers time-manager property changes as .NET events. Two sealed argument classes carry either
 * the new time-source list or the current time source, together with the base session, context,
 * emitter and change-type data. The handler class exposes one event for each, using the same
 * locked add/remove and snapshot-and-invoke raise pattern, while the internal InternalOn methods
 * pass native callback data on to the class's On methods.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Managers.Events {
/// <summary>
/// Argument object for a change of the time-source list; its constructor is internal, so instances
/// are built only inside this assembly.
/// </summary>
public sealed class OcaDeviceTimeManagerTimeSourcesChangedEventArgs : global::Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
private ReadOnlyCollection<global::Oca.Occ.DataTypes.Framework.OcaONo> m_timeSources;

public ReadOnlyCollection<global::Oca.Occ.DataTypes.Framework.OcaONo> TimeSources => m_timeSources;

internal OcaDeviceTimeManagerTimeSourcesChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, ReadOnlyCollection<global::Oca.Occ.DataTypes.Framework.OcaONo> timeSources, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
	: base(sessionID, context, emitterONo, changeType)
{
	// Stores the given collection reference as is. A null list makes TimeSources null, and since a
	// ReadOnlyCollection wraps its source list, later changes to that list stay visible through
	// this property.
	m_timeSources = timeSources;
}
}

/// <summary>
/// Argument object for a change of the current time source, a single object number held by value.
/// </summary>
public sealed class OcaDeviceTimeManagerCurrentDeviceTimeSourceChangedEventArgs : global::Oca.Occ.Proxies.Events.PropertyChangedEventArgs {
private global::Oca.Occ.DataTypes.Framework.OcaONo m_timeSource;

public global::Oca.Occ.DataTypes.Framework.OcaONo TimeSource => m_timeSource;

internal OcaDeviceTimeManagerCurrentDeviceTimeSourceChangedEventArgs(global::Oca.Occ.DataTypes.Framework.OcaSessionID sessionID, global::Oca.Occ.DataTypes.OcaBlob context, global::Oca.Occ.DataTypes.Framework.OcaONo emitterONo, global::Oca.Occ.DataTypes.Framework.OcaONo timeSource, global::Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
	: base(sessionID, context, emitterONo, changeType)
{
	m_timeSource = timeSource;
}
}

public partial class OcaDeviceTimeManagerEventHandler : OcaManagerEventHandler {
/// <summary>
/// An empty constructor that only derived classes can call.
/// </summary>
protected unsafe OcaDeviceTimeManagerEventHandler()
{
}

/// <summary>
/// Fills in the process-wide host interface and director, then chains to the five-argument
/// constructor.
/// </summary>
[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
public OcaDeviceTimeManagerEventHandler(global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
	: this(global::Oca.HostInterface.Interfaces.OcfHostInterface.Instance, global::Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
{
}

private EventHandler<OcaDeviceTimeManagerTimeSourcesChangedEventArgs> m_timeSourcesChanged;

public event EventHandler<OcaDeviceTimeManagerTimeSourcesChangedEventArgs> TimeSourcesChanged {
	// Locks on this instance so concurrent subscribe and unsubscribe calls do not overwrite each
	// other's result; a handler added twice is kept twice and runs once per copy.
	[MethodImpl(MethodImplOptions.Synchronized)]
	add
	{
		m_timeSourcesChanged = (EventHandler<OcaDeviceTimeManagerTimeSourcesChangedEventArgs>)Delegate.Combine(m_timeSourcesChanged, value);
		GC.KeepAlive(this);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	remove
	{
		m_timeSourcesChanged = (EventHandler<OcaDeviceTimeManagerTimeSourcesChangedEventArgs>)Delegate.Remove(m_timeSourcesChanged, value);
		GC.KeepAlive(this);
	}
}

[SpecialName]
protected unsafe void raise_TimeSourcesChanged(object value0, OcaDeviceTimeManagerTimeSourcesChangedEventArgs value1)
{
	// The snapshot keeps a concurrent removal from nulling the delegate between the check and the
	// call; with no subscribers nothing runs, and a throwing handler stops the rest of the chain.
	EventHandler<OcaDeviceTimeManagerTimeSourcesChangedEventArgs> eventHandler = m_timeSourcesChanged;
	if (eventHandler != null)
	{
		eventHandler(value0, value1);
	}
}

private EventHandler<OcaDeviceTimeManagerCurrentDeviceTimeSourceChangedEventArgs> m_currentDeviceTimeSourceChanged;

public event EventHandler<OcaDeviceTimeManagerCurrentDeviceTimeSourceChangedEventArgs> CurrentDeviceTimeSourceChanged {
	[MethodImpl(MethodImplOptions.Synchronized)]
	add
	{
		m_currentDeviceTimeSourceChanged = (EventHandler<OcaDeviceTimeManagerCurrentDeviceTimeSourceChangedEventArgs>)Delegate.Combine(m_currentDeviceTimeSourceChanged, value);
		GC.KeepAlive(this);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	remove
	{
		m_currentDeviceTimeSourceChanged = (EventHandler<OcaDeviceTimeManagerCurrentDeviceTimeSourceChangedEventArgs>)Delegate.Remove(m_currentDeviceTimeSourceChanged, value);
		GC.KeepAlive(this);
	}
}

[SpecialName]
protected unsafe void raise_CurrentDeviceTimeSourceChanged(object value0, OcaDeviceTimeManagerCurrentDeviceTimeSourceChangedEventArgs value1)
{
	EventHandler<OcaDeviceTimeManagerCurrentDeviceTimeSourceChangedEventArgs> eventHandler = m_currentDeviceTimeSourceChanged;
	if (eventHandler != null)
	{
		eventHandler(value0, value1);
	}
}

/// <summary>
/// The list arrives as a native pointer and is forwarded unchanged, whereas the current-source
/// callback below takes a plain uint object number.
/// </summary>
internal unsafe void InternalOnTimeSourcesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaDeviceTimeManagerProxyOcaONoList* timeSources, OcaPropertyChangeType changeType)
{
	OnTimeSourcesChanged(sessionID, context, emitterONo, timeSources, changeType);
}

internal unsafe void InternalOnCurrentDeviceTimeSourceChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint timeSource, OcaPropertyChangeType changeType)
{
	OnCurrentDeviceTimeSourceChanged(sessionID, context, emitterONo, timeSource, changeType);
}
}
}
