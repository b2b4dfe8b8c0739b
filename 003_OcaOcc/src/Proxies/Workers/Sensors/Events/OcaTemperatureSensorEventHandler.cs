/*
 * Turns temperature sensor reading changes into a ReadingChanged event. Unlike the integer
 * handlers it derives from OcaSensorEventHandler, and the reading arrives as a float that
 * InternalOnReadingChanged passes unchanged to OnReadingChanged. raise_ReadingChanged then calls
 * every subscribed handler with the event args.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
	public partial class OcaTemperatureSensorEventHandler : OcaSensorEventHandler
	{
		EventHandler<OcaTemperatureSensorReadingChangedEventArgs> m_readingChanged;
		public event EventHandler<OcaTemperatureSensorReadingChangedEventArgs> ReadingChanged {
			// Both accessors lock this instance and end with GC.KeepAlive(this), which keeps the
			// handler object reachable until the delegate update is done.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_readingChanged += value; GC.KeepAlive(this); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_readingChanged -= value; GC.KeepAlive(this); }
		}
		/// <summary>
		/// With no subscribers the field is null and the call does nothing.
		/// </summary>
		protected void raise_ReadingChanged(object sender, OcaTemperatureSensorReadingChangedEventArgs e){ EventHandler<OcaTemperatureSensorReadingChangedEventArgs> handler = m_readingChanged; if (handler != null) handler(sender, e); }
		internal unsafe void InternalOnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float reading, OcaPropertyChangeType changeType){ OnReadingChanged(sessionID, context, emitterONo, reading, changeType); }
		protected OcaTemperatureSensorEventHandler() {}

		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaTemperatureSensorEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role){}
	}
}
