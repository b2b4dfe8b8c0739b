/*
 * Supplies a ReadingChanged event for 8-bit unsigned sensors. Handlers are stored in a multicast
 * delegate that the synchronized add and remove accessors update. InternalOnReadingChanged hands
 * the native byte reading and its context on to OnReadingChanged. raise_ReadingChanged notifies
 * the current subscribers.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Sensors.Events;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
public partial class OcaUint8SensorEventHandler : OcaBasicSensorEventHandler
{
	private EventHandler<OcaUint8SensorReadingChangedEventArgs> m_readingChanged;

	public event EventHandler<OcaUint8SensorReadingChangedEventArgs> ReadingChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			m_readingChanged = (EventHandler<OcaUint8SensorReadingChangedEventArgs>)global::System.Delegate.Combine(m_readingChanged, value);
			// GC.KeepAlive keeps this handler reachable until the accessor finishes, so it cannot
			// be collected while its subscription list is being updated.
			GC.KeepAlive(this);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			m_readingChanged = (EventHandler<OcaUint8SensorReadingChangedEventArgs>)global::System.Delegate.Remove(m_readingChanged, value);
			GC.KeepAlive(this);
		}
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	protected void raise_ReadingChanged(object value0, OcaUint8SensorReadingChangedEventArgs value1)
	{
		// With no handlers attached the snapshot is null and the call is skipped, so raising with
		// no subscribers is harmless.
		EventHandler<OcaUint8SensorReadingChangedEventArgs> eventHandler = m_readingChanged;
		if (eventHandler != null)
		{
			eventHandler(value0, value1);
		}
	}

	protected OcaUint8SensorEventHandler()
	{
	}

	[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
	public OcaUint8SensorEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role)
		: this(OcfHostInterface.Instance, global::Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
	{
	}

	internal unsafe void InternalOnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, byte reading, OcaPropertyChangeType changeType)
	{
		OnReadingChanged(sessionID, context, emitterONo, reading, changeType);
	}
}
