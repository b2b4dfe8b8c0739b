/*
 * Provides the ReadingChanged event for 64-bit unsigned sensors. Subscriptions are combined into
 * one delegate under the instance lock. InternalOnReadingChanged passes the native ulong reading
 * and callback values to OnReadingChanged. raise_ReadingChanged calls the subscribers that are
 * attached when it runs.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Sensors.Events;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
public partial class OcaUint64SensorEventHandler : OcaBasicSensorEventHandler
{
	private EventHandler<OcaUint64SensorReadingChangedEventArgs> m_readingChanged;

	public event EventHandler<OcaUint64SensorReadingChangedEventArgs> ReadingChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			m_readingChanged = (EventHandler<OcaUint64SensorReadingChangedEventArgs>)global::System.Delegate.Combine(m_readingChanged, value);
			GC.KeepAlive(this);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			// Delegate.Remove drops the last matching entry. Removing a handler that was never
			// added leaves the list as it is. Removing the only handler sets the field back to
			// null.
			m_readingChanged = (EventHandler<OcaUint64SensorReadingChangedEventArgs>)global::System.Delegate.Remove(m_readingChanged, value);
			GC.KeepAlive(this);
		}
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	protected void raise_ReadingChanged(object value0, OcaUint64SensorReadingChangedEventArgs value1)
	{
		// Taking a single snapshot of the field means a concurrent unsubscribe cannot turn the
		// checked delegate into null before it is invoked.
		EventHandler<OcaUint64SensorReadingChangedEventArgs> eventHandler = m_readingChanged;
		if (eventHandler != null)
		{
			eventHandler(value0, value1);
		}
	}

	protected OcaUint64SensorEventHandler()
	{
	}

	[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
	public OcaUint64SensorEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role)
		: this(OcfHostInterface.Instance, global::Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
	{
	}

	internal unsafe void InternalOnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ulong reading, OcaPropertyChangeType changeType)
	{
		OnReadingChanged(sessionID, context, emitterONo, reading, changeType);
	}
}
