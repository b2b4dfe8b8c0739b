/*
 * Exposes a typed ReadingChanged event for 16-bit unsigned sensor readings. Subscribers are kept
 * in one multicast delegate that is changed under the instance lock. Native callbacks enter
 * through InternalOnReadingChanged, which hands the raw values to OnReadingChanged.
 * raise_ReadingChanged then delivers event arguments to whoever is subscribed at that moment.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
	public partial class OcaUint16SensorEventHandler : OcaBasicSensorEventHandler
	{
		/// <summary>
		/// Null until the first subscription, and null again once the last handler is removed;
		/// every change goes through the synchronized accessors below.
		/// </summary>
		private EventHandler<OcaUint16SensorReadingChangedEventArgs> m_readingChanged;

		public event EventHandler<OcaUint16SensorReadingChangedEventArgs> ReadingChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_readingChanged = (EventHandler<OcaUint16SensorReadingChangedEventArgs>)global::System.Delegate.Combine(m_readingChanged, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_readingChanged = (EventHandler<OcaUint16SensorReadingChangedEventArgs>)global::System.Delegate.Remove(m_readingChanged, value);
				GC.KeepAlive(this);
			}
		}

		[global::System.Runtime.CompilerServices.SpecialName]
		protected void raise_ReadingChanged(object value0, OcaUint16SensorReadingChangedEventArgs value1)
		{
			// The field is read once into a local, so a remove on another thread after the null
			// check cannot leave a null delegate to invoke; with no subscribers, nothing happens.
			EventHandler<OcaUint16SensorReadingChangedEventArgs> eventHandler = m_readingChanged;
			if (eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}

		protected OcaUint16SensorEventHandler()
		{
		}

		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaUint16SensorEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role)
			: this(OcfHostInterface.Instance, global::Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
		{
		}

		internal unsafe void InternalOnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort reading, OcaPropertyChangeType changeType)
		{
			OnReadingChanged(sessionID, context, emitterONo, reading, changeType);
		}
	}
}
