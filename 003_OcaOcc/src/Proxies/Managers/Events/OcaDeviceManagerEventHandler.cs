/*
 * Collects the change notifications of a device manager into ten public .NET events, one per
 * property: model description, device name, role, user inventory code, enabled flag, state, reset
 * cause, message, managers list and revision ID. Each event keeps its handlers in a private
 * delegate field. The add and remove accessors replace that field under a lock on the instance,
 * and a protected raise method invokes a snapshot of it. The internal InternalOn methods take the
 * raw callback data (session ID, context blob pointer, emitter object number, new value, change
 * type) and forward it unchanged to the matching On method of the class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Oca.Occ.Proxies.Managers.Events {
public partial class OcaDeviceManagerEventHandler : OcaManagerEventHandler {
/// <summary>
/// An empty constructor that only derived classes can call; it passes nothing on, so it sets no
/// object number, lockable flag or role here.
/// </summary>
protected unsafe OcaDeviceManagerEventHandler()
{
}

/// <summary>
/// Keeps the three-argument form working by filling in the process-wide host interface and
/// director, then chaining to the five-argument constructor; a caller that needs a different host
/// or director must use that constructor directly.
/// </summary>
[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
public OcaDeviceManagerEventHandler(global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
	: this(global::Oca.HostInterface.Interfaces.OcfHostInterface.Instance, global::Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
{
}

/// <summary>
/// Head of the handler chain for ModelDescriptionChanged; null means no subscribers, and because
/// delegates are immutable the field is only ever reassigned, never changed in place.
/// </summary>
private EventHandler<OcaDeviceManagerModelDescriptionChangedEventArgs> m_modelDescriptionChanged;

public event EventHandler<OcaDeviceManagerModelDescriptionChangedEventArgs> ModelDescriptionChanged {
	// Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls cannot
	// lose each other's read-modify-write of the field; every event below repeats this pattern.
	[MethodImpl(MethodImplOptions.Synchronized)]
	add
	{
		// Combining with a null field yields the new handler alone; adding the same handler twice
		// puts it in the chain twice, so it runs twice per raise.
		m_modelDescriptionChanged = (EventHandler<OcaDeviceManagerModelDescriptionChangedEventArgs>)Delegate.Combine(m_modelDescriptionChanged, value);
		// Keeps this object reachable until the field write has finished.
		GC.KeepAlive(this);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	remove
	{
		// Remove drops only the last matching occurrence; removing a handler that was never added
		// leaves the chain unchanged, and removing the final one sets the field back to null.
		m_modelDescriptionChanged = (EventHandler<OcaDeviceManagerModelDescriptionChangedEventArgs>)Delegate.Remove(m_modelDescriptionChanged, value);
		GC.KeepAlive(this);
	}
}

[SpecialName]
protected unsafe void raise_ModelDescriptionChanged(object value0, OcaDeviceManagerModelDescriptionChangedEventArgs value1)
{
	// Copying the field to a local first means a concurrent removal of the last handler cannot
	// null it between the check and the call; a handler removed during the raise may still be
	// called once from the snapshot.
	EventHandler<OcaDeviceManagerModelDescriptionChangedEventArgs> eventHandler = m_modelDescriptionChanged;
	if (eventHandler != null)
	{
		// If a handler throws, the later handlers in the chain are skipped and the exception
		// reaches whoever called this raise method.
		eventHandler(value0, value1);
	}
}

private EventHandler<OcaDeviceManagerDeviceNameChangedEventArgs> m_deviceNameChanged;

public event EventHandler<OcaDeviceManagerDeviceNameChangedEventArgs> DeviceNameChanged {
	[MethodImpl(MethodImplOptions.Synchronized)]
	add
	{
		m_deviceNameChanged = (EventHandler<OcaDeviceManagerDeviceNameChangedEventArgs>)Delegate.Combine(m_deviceNameChanged, value);
		GC.KeepAlive(this);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	remove
	{
		m_deviceNameChanged = (EventHandler<OcaDeviceManagerDeviceNameChangedEventArgs>)Delegate.Remove(m_deviceNameChanged, value);
		GC.KeepAlive(this);
	}
}

/// <summary>
/// With no subscribers the method returns without touching value1, so a null argument object goes
/// unnoticed here and only reaches handlers when some are attached.
/// </summary>
[SpecialName]
protected unsafe void raise_DeviceNameChanged(object value0, OcaDeviceManagerDeviceNameChangedEventArgs value1)
{
	EventHandler<OcaDeviceManagerDeviceNameChangedEventArgs> eventHandler = m_deviceNameChanged;
	if (eventHandler != null)
	{
		eventHandler(value0, value1);
	}
}

private EventHandler<OcaDeviceManagerDeviceRoleChangedEventArgs> m_deviceRoleChanged;

public event EventHandler<OcaDeviceManagerDeviceRoleChangedEventArgs> DeviceRoleChanged {
	[MethodImpl(MethodImplOptions.Synchronized)]
	add
	{
		m_deviceRoleChanged = (EventHandler<OcaDeviceManagerDeviceRoleChangedEventArgs>)Delegate.Combine(m_deviceRoleChanged, value);
		GC.KeepAlive(this);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	remove
	{
		m_deviceRoleChanged = (EventHandler<OcaDeviceManagerDeviceRoleChangedEventArgs>)Delegate.Remove(m_deviceRoleChanged, value);
		GC.KeepAlive(this);
	}
}

[SpecialName]
protected unsafe void raise_DeviceRoleChanged(object value0, OcaDeviceManagerDeviceRoleChangedEventArgs value1)
{
	EventHandler<OcaDeviceManagerDeviceRoleChangedEventArgs> eventHandler = m_deviceRoleChanged;
	if (eventHandler != null)
	{
		eventHandler(value0, value1);
	}
}

private EventHandler<OcaDeviceManagerUserInventoryCodeChangedEventArgs> m_userInventoryCodeChanged;

public event EventHandler<OcaDeviceManagerUserInventoryCodeChangedEventArgs> UserInventoryCodeChanged {
	[MethodImpl(MethodImplOptions.Synchronized)]
	add
	{
		m_userInventoryCodeChanged = (EventHandler<OcaDeviceManagerUserInventoryCodeChangedEventArgs>)Delegate.Combine(m_userInventoryCodeChanged, value);
		GC.KeepAlive(this);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	remove
	{
		m_userInventoryCodeChanged = (EventHandler<OcaDeviceManagerUserInventoryCodeChangedEventArgs>)Delegate.Remove(m_userInventoryCodeChanged, value);
		GC.KeepAlive(this);
	}
}

[SpecialName]
protected unsafe void raise_UserInventoryCodeChanged(object value0, OcaDeviceManagerUserInventoryCodeChangedEventArgs value1)
{
	EventHandler<OcaDeviceManagerUserInventoryCodeChangedEventArgs> eventHandler = m_userInventoryCodeChanged;
	if (eventHandler != null)
	{
		eventHandler(value0, value1);
	}
}

private EventHandler<OcaDeviceManagerEnabledChangedEventArgs> m_enabledChanged;

public event EventHandler<OcaDeviceManagerEnabledChangedEventArgs> EnabledChanged {
	[MethodImpl(MethodImplOptions.Synchronized)]
	add
	{
		m_enabledChanged = (EventHandler<OcaDeviceManagerEnabledChangedEventArgs>)Delegate.Combine(m_enabledChanged, value);
		GC.KeepAlive(this);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	remove
	{
		m_enabledChanged = (EventHandler<OcaDeviceManagerEnabledChangedEventArgs>)Delegate.Remove(m_enabledChanged, value);
		GC.KeepAlive(this);
	}
}

[SpecialName]
protected unsafe void raise_EnabledChanged(object value0, OcaDeviceManagerEnabledChangedEventArgs value1)
{
	EventHandler<OcaDeviceManagerEnabledChangedEventArgs> eventHandler = m_enabledChanged;
	if (eventHandler != null)
	{
		eventHandler(value0, value1);
	}
}

private EventHandler<OcaDeviceManagerStateChangedEventArgs> m_stateChanged;

public event EventHandler<OcaDeviceManagerStateChangedEventArgs> StateChanged {
	[MethodImpl(MethodImplOptions.Synchronized)]
	add
	{
		m_stateChanged = (EventHandler<OcaDeviceManagerStateChangedEventArgs>)Delegate.Combine(m_stateChanged, value);
		GC.KeepAlive(this);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	remove
	{
		m_stateChanged = (EventHandler<OcaDeviceManagerStateChangedEventArgs>)Delegate.Remove(m_stateChanged, value);
		GC.KeepAlive(this);
	}
}

[SpecialName]
protected unsafe void raise_StateChanged(object value0, OcaDeviceManagerStateChangedEventArgs value1)
{
	EventHandler<OcaDeviceManagerStateChangedEventArgs> eventHandler = m_stateChanged;
	if (eventHandler != null)
	{
		eventHandler(value0, value1);
	}
}

private EventHandler<OcaDeviceManagerResetCauseChangedEventArgs> m_resetCauseChanged;

public event EventHandler<OcaDeviceManagerResetCauseChangedEventArgs> ResetCauseChanged {
	[MethodImpl(MethodImplOptions.Synchronized)]
	add
	{
		m_resetCauseChanged = (EventHandler<OcaDeviceManagerResetCauseChangedEventArgs>)Delegate.Combine(m_resetCauseChanged, value);
		GC.KeepAlive(this);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	remove
	{
		m_resetCauseChanged = (EventHandler<OcaDeviceManagerResetCauseChangedEventArgs>)Delegate.Remove(m_resetCauseChanged, value);
		GC.KeepAlive(this);
	}
}

[SpecialName]
protected unsafe void raise_ResetCauseChanged(object value0, OcaDeviceManagerResetCauseChangedEventArgs value1)
{
	EventHandler<OcaDeviceManagerResetCauseChangedEventArgs> eventHandler = m_resetCauseChanged;
	if (eventHandler != null)
	{
		eventHandler(value0, value1);
	}
}

private EventHandler<OcaDeviceManagerMessageChangedEventArgs> m_messageChanged;

public event EventHandler<OcaDeviceManagerMessageChangedEventArgs> MessageChanged {
	[MethodImpl(MethodImplOptions.Synchronized)]
	add
	{
		m_messageChanged = (EventHandler<OcaDeviceManagerMessageChangedEventArgs>)Delegate.Combine(m_messageChanged, value);
		GC.KeepAlive(this);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	remove
	{
		m_messageChanged = (EventHandler<OcaDeviceManagerMessageChangedEventArgs>)Delegate.Remove(m_messageChanged, value);
		GC.KeepAlive(this);
	}
}

[SpecialName]
protected unsafe void raise_MessageChanged(object value0, OcaDeviceManagerMessageChangedEventArgs value1)
{
	EventHandler<OcaDeviceManagerMessageChangedEventArgs> eventHandler = m_messageChanged;
	if (eventHandler != null)
	{
		eventHandler(value0, value1);
	}
}

private EventHandler<OcaDeviceManagerManagersChangedEventArgs> m_managersChanged;

public event EventHandler<OcaDeviceManagerManagersChangedEventArgs> ManagersChanged {
	[MethodImpl(MethodImplOptions.Synchronized)]
	add
	{
		m_managersChanged = (EventHandler<OcaDeviceManagerManagersChangedEventArgs>)Delegate.Combine(m_managersChanged, value);
		GC.KeepAlive(this);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	remove
	{
		m_managersChanged = (EventHandler<OcaDeviceManagerManagersChangedEventArgs>)Delegate.Remove(m_managersChanged, value);
		GC.KeepAlive(this);
	}
}

[SpecialName]
protected unsafe void raise_ManagersChanged(object value0, OcaDeviceManagerManagersChangedEventArgs value1)
{
	EventHandler<OcaDeviceManagerManagersChangedEventArgs> eventHandler = m_managersChanged;
	if (eventHandler != null)
	{
		eventHandler(value0, value1);
	}
}

private EventHandler<OcaDeviceManagerDeviceRevisionIDChangedEventArgs> m_deviceRevisionIDChanged;

public event EventHandler<OcaDeviceManagerDeviceRevisionIDChangedEventArgs> DeviceRevisionIDChanged {
	[MethodImpl(MethodImplOptions.Synchronized)]
	add
	{
		m_deviceRevisionIDChanged = (EventHandler<OcaDeviceManagerDeviceRevisionIDChangedEventArgs>)Delegate.Combine(m_deviceRevisionIDChanged, value);
		GC.KeepAlive(this);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	remove
	{
		m_deviceRevisionIDChanged = (EventHandler<OcaDeviceManagerDeviceRevisionIDChangedEventArgs>)Delegate.Remove(m_deviceRevisionIDChanged, value);
		GC.KeepAlive(this);
	}
}

[SpecialName]
protected unsafe void raise_DeviceRevisionIDChanged(object value0, OcaDeviceManagerDeviceRevisionIDChangedEventArgs value1)
{
	EventHandler<OcaDeviceManagerDeviceRevisionIDChangedEventArgs> eventHandler = m_deviceRevisionIDChanged;
	if (eventHandler != null)
	{
		eventHandler(value0, value1);
	}
}

/// <summary>
/// Passes all five values through untouched; no conversion to managed types happens at this layer,
/// so the pointers reach OnModelDescriptionChanged exactly as supplied, null included.
/// </summary>
internal unsafe void InternalOnModelDescriptionChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaModelDescription* modelDescription, OcaPropertyChangeType changeType)
{
	OnModelDescriptionChanged(sessionID, context, emitterONo, modelDescription, changeType);
}

internal unsafe void InternalOnDeviceNameChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* deviceName, OcaPropertyChangeType changeType)
{
	OnDeviceNameChanged(sessionID, context, emitterONo, deviceName, changeType);
}

internal unsafe void InternalOnDeviceRoleChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* deviceRole, OcaPropertyChangeType changeType)
{
	OnDeviceRoleChanged(sessionID, context, emitterONo, deviceRole, changeType);
}

internal unsafe void InternalOnUserInventoryCodeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* userInventoryCode, OcaPropertyChangeType changeType)
{
	OnUserInventoryCodeChanged(sessionID, context, emitterONo, userInventoryCode, changeType);
}

/// <summary>
/// MarshalAs U1 makes the flag a one-byte boolean at the native boundary instead of the four-byte
/// default for bool; after that it is forwarded like the other values.
/// </summary>
internal unsafe void InternalOnEnabledChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, [MarshalAs(UnmanagedType.U1)] bool enabled, OcaPropertyChangeType changeType)
{
	OnEnabledChanged(sessionID, context, emitterONo, enabled, changeType);
}

/// <summary>
/// State and reset cause arrive as enum values rather than pointers, so these two callbacks carry
/// no native memory beyond the context blob.
/// </summary>
internal unsafe void InternalOnStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaDeviceState deviceState, OcaPropertyChangeType changeType)
{
	OnStateChanged(sessionID, context, emitterONo, deviceState, changeType);
}

internal unsafe void InternalOnResetCauseChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaResetCause resetCause, OcaPropertyChangeType changeType)
{
	OnResetCauseChanged(sessionID, context, emitterONo, resetCause, changeType);
}

internal unsafe void InternalOnMessageChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* message, OcaPropertyChangeType changeType)
{
	OnMessageChanged(sessionID, context, emitterONo, message, changeType);
}

/// <summary>
/// The managers list arrives as a pointer to the native descriptor list and is forwarded unchanged.
/// </summary>
internal unsafe void InternalOnManagersChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaDeviceManagerProxyOcaManagerDescriptorList* managers, OcaPropertyChangeType changeType)
{
	OnManagersChanged(sessionID, context, emitterONo, managers, changeType);
}

internal unsafe void InternalOnDeviceRevisionIDChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* revisionID, OcaPropertyChangeType changeType)
{
	OnDeviceRevisionIDChanged(sessionID, context, emitterONo, revisionID, changeType);
}
}
}
