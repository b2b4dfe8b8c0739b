/*
 * Raises two events for a string sensor, one when its string changes and one when its maximum
 * length changes. Each event has its own delegate field, locked add and remove accessors, a raise_
 * method that invokes a local copy of the list, and an internal unsafe entry that passes the raw
 * arguments unchanged to its matching On method. The string arrives as an OcaString pointer and
 * the length as a ushort.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
	public partial class OcaStringSensorEventHandler : OcaBasicSensorEventHandler
	{
		EventHandler<OcaStringSensorStringChangedEventArgs> m_stringChanged;
		public event EventHandler<OcaStringSensorStringChangedEventArgs> StringChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_stringChanged += value; GC.KeepAlive(this); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_stringChanged -= value; GC.KeepAlive(this); }
		}
		/// <summary>
		/// A handler that throws stops the remaining handlers in the list, and the exception
		/// reaches whoever called raise_StringChanged.
		/// </summary>
		protected void raise_StringChanged(object sender, OcaStringSensorStringChangedEventArgs e){ EventHandler<OcaStringSensorStringChangedEventArgs> handler = m_stringChanged; if (handler != null) handler(sender, e); }
		/// <summary>
		/// stringData is handed on as the same pointer; nothing here reads or copies the string.
		/// </summary>
		internal unsafe void InternalOnStringChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* stringData, OcaPropertyChangeType changeType){ OnStringChanged(sessionID, context, emitterONo, stringData, changeType); }
		/// <summary>
		/// Kept separate from m_stringChanged, so subscribers of one event are never called for the
		/// other.
		/// </summary>
		EventHandler<OcaStringSensorMaxLengthChangedEventArgs> m_maxLengthChanged;
		public event EventHandler<OcaStringSensorMaxLengthChangedEventArgs> MaxLengthChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_maxLengthChanged += value; GC.KeepAlive(this); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_maxLengthChanged -= value; GC.KeepAlive(this); }
		}
		protected void raise_MaxLengthChanged(object sender, OcaStringSensorMaxLengthChangedEventArgs e){ EventHandler<OcaStringSensorMaxLengthChangedEventArgs> handler = m_maxLengthChanged; if (handler != null) handler(sender, e); }
		internal unsafe void InternalOnMaxLengthChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort maxLength, OcaPropertyChangeType changeType){ OnMaxLengthChanged(sessionID, context, emitterONo, maxLength, changeType); }
		protected OcaStringSensorEventHandler() {}

		[Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
		public OcaStringSensorEventHandler(OcaONo objectNumber, OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role){}
	}
}
