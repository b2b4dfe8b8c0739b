/*
 * Gives the 32-bit unsigned sensor a ReadingChanged event of its own. Add and remove lock on the
 * instance while they rebuild the multicast delegate. InternalOnReadingChanged forwards native
 * callback values to OnReadingChanged. raise_ReadingChanged invokes the current subscribers with
 * the prepared event arguments.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Sensors.Events;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
public partial class OcaUint32SensorEventHandler : OcaBasicSensorEventHandler
{
	private EventHandler<OcaUint32SensorReadingChangedEventArgs> m_readingChanged;

	public event EventHandler<OcaUint32SensorReadingChangedEventArgs> ReadingChanged
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			// Delegate.Combine with a null field returns the new handler itself, so the first
			// subscriber becomes the whole invocation list.
			m_readingChanged = (EventHandler<OcaUint32SensorReadingChangedEventArgs>)global::System.Delegate.Combine(m_readingChanged, value);
			GC.KeepAlive(this);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			m_readingChanged = (EventHandler<OcaUint32SensorReadingChangedEventArgs>)global::System.Delegate.Remove(m_readingChanged, value);
			GC.KeepAlive(this);
		}
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	protected void raise_ReadingChanged(object value0, OcaUint32SensorReadingChangedEventArgs value1)
	{
		// The local copy makes the check and the call see the same delegate, even if another
		// thread unsubscribes in between.
		EventHandler<OcaUint32SensorReadingChangedEventArgs> eventHandler = m_readingChanged;
		if (eventHandler != null)
		{
			eventHandler(value0, value1);
		}
	}

	protected OcaUint32SensorEventHandler()
	{
	}

	[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
	public OcaUint32SensorEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role)
		: this(OcfHostInterface.Instance, global::Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
	{
	}

	internal unsafe void InternalOnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint reading, OcaPropertyChangeType changeType)
	{
		OnReadingChanged(sessionID, context, emitterONo, reading, changeType);
	}
}
