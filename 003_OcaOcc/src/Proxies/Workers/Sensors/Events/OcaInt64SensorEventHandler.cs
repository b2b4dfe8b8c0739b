/*
 * Publishes 64-bit integer sensor reading changes as a .NET event. InternalOnReadingChanged passes
 * the raw session ID, context pointer, emitter number, long reading and change type unchanged to
 * OnReadingChanged. raise_ReadingChanged then hands an event-args object to the subscribers, and
 * subscribing or unsubscribing takes a lock on the instance.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
	public partial class OcaInt64SensorEventHandler : OcaBasicSensorEventHandler
	{
		EventHandler<OcaInt64SensorReadingChangedEventArgs> m_readingChanged;
		public event EventHandler<OcaInt64SensorReadingChangedEventArgs> ReadingChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_readingChanged += value; GC.KeepAlive(this); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_readingChanged -= value; GC.KeepAlive(this); }
		}
		/// <summary>
		/// Reads the field once into a local, so an unsubscribe on another thread between the null
		/// check and the call can't lead to a null invocation.
		/// </summary>
		protected void raise_ReadingChanged(object sender, OcaInt64SensorReadingChangedEventArgs e){ EventHandler<OcaInt64SensorReadingChangedEventArgs> handler = m_readingChanged; if (handler != null) handler(sender, e); }
		internal unsafe void InternalOnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, long reading, OcaPropertyChangeType changeType){ OnReadingChanged(sessionID, context, emitterONo, reading, changeType); }
		protected OcaInt64SensorEventHandler() {}

		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaInt64SensorEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role){}
	}
}
