/*
 * Works like the other sensor handlers but for signed 8-bit readings: InternalOnReadingChanged
 * passes its sbyte reading and raw context pointer straight to OnReadingChanged, and
 * raise_ReadingChanged invokes the current subscriber list.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
	public partial class OcaInt8SensorEventHandler : OcaBasicSensorEventHandler
	{
		EventHandler<OcaInt8SensorReadingChangedEventArgs> m_readingChanged;
		public event EventHandler<OcaInt8SensorReadingChangedEventArgs> ReadingChanged {
			// With Synchronized the accessor locks this instance, so two threads adding or
			// removing handlers at once don't overwrite each other's delegate list.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_readingChanged += value; GC.KeepAlive(this); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_readingChanged -= value; GC.KeepAlive(this); }
		}
		protected void raise_ReadingChanged(object sender, OcaInt8SensorReadingChangedEventArgs e){ EventHandler<OcaInt8SensorReadingChangedEventArgs> handler = m_readingChanged; if (handler != null) handler(sender, e); }
		internal unsafe void InternalOnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, sbyte reading, OcaPropertyChangeType changeType){ OnReadingChanged(sessionID, context, emitterONo, reading, changeType); }
		protected OcaInt8SensorEventHandler() {}

		/// <summary>
		/// Fills in the process-wide OcfHostInterface.Instance and DirectorInstance.Director itself
		/// and passes the other three arguments through unchanged.
		/// </summary>
		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaInt8SensorEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role){}
	}
}
