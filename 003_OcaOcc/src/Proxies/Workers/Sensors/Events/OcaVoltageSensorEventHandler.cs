/*
 * Delivers voltage sensor readings, received from native code as a float, through a typed
 * ReadingChanged event. Unlike the unsigned-integer handlers it derives from
 * OcaSensorEventHandler. InternalOnReadingChanged forwards the callback values to
 * OnReadingChanged. raise_ReadingChanged invokes the subscribers captured at call time.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Sensors.Events;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
public partial class OcaVoltageSensorEventHandler : OcaSensorEventHandler
{
	private EventHandler<OcaVoltageSensorReadingChangedEventArgs> m_readingChanged;

	public event EventHandler<OcaVoltageSensorReadingChangedEventArgs> ReadingChanged
	{
		// Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls cannot
		// overwrite each other's rebuilt delegate.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			m_readingChanged = (EventHandler<OcaVoltageSensorReadingChangedEventArgs>)global::System.Delegate.Combine(m_readingChanged, value);
			GC.KeepAlive(this);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			m_readingChanged = (EventHandler<OcaVoltageSensorReadingChangedEventArgs>)global::System.Delegate.Remove(m_readingChanged, value);
			GC.KeepAlive(this);
		}
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	protected void raise_ReadingChanged(object value0, OcaVoltageSensorReadingChangedEventArgs value1)
	{
		// Invoking the local copy rather than the field keeps the null check and the call
		// consistent under concurrent unsubscription.
		EventHandler<OcaVoltageSensorReadingChangedEventArgs> eventHandler = m_readingChanged;
		if (eventHandler != null)
		{
			eventHandler(value0, value1);
		}
	}

	protected OcaVoltageSensorEventHandler()
	{
	}

	[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
	public OcaVoltageSensorEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role)
		: this(OcfHostInterface.Instance, global::Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
	{
	}

	internal unsafe void InternalOnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float reading, OcaPropertyChangeType changeType)
	{
		OnReadingChanged(sessionID, context, emitterONo, reading, changeType);
	}
}
