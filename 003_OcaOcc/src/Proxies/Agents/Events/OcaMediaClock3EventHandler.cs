/*
 * Carries MediaClock3 property-change notifications to managed subscribers. Three sealed argument
 * classes each add one new property value to the base session, context, emitter and change-type
 * data. The handler class keeps one delegate field per event. Subscribers attach through
 * synchronized add and remove accessors that rebuild the delegate chain, and the raise_ methods
 * invoke a snapshot of that chain. The internal InternalOn methods accept values in native form
 * (session as ushort, object numbers as uint, context and rate as pointers) and pass them
 * unchanged to the matching On method of this partial class.
 */
using System;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Clocking;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.DataTypes.Sampling;
    using Oca.Occ.Proxies.Agents;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;
  /// <summary>Represents the properties of a MediaClock3 event handler system's time sources changed event.</summary>
  public sealed unsafe class OcaMediaClock3TimeSourceONoChangedEventArgs : Occ.Proxies.Events.PropertyChangedEventArgs
  {
    /// <summary>
    /// Set once by the constructor; the class exposes only a getter, so the value stays fixed for
    /// the life of the arguments object.
    /// </summary>
    private Occ.DataTypes.Framework.OcaONo m_timeSourceONo;

    /// <summary>The system's time sources.</summary>
    public Occ.DataTypes.Framework.OcaONo TimeSourceONo
    {
      get { return m_timeSourceONo; }
    }

    /// <summary>
    /// Internal, so only code inside this assembly can create these arguments; the common fields go
    /// to the base constructor and only the new object number is kept here.
    /// </summary>
    internal OcaMediaClock3TimeSourceONoChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, Occ.DataTypes.Framework.OcaONo timeSourceONo, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
    {
      m_timeSourceONo = timeSourceONo;
    }
  }

  /// <summary>Represents the properties of a MediaClock3 event handler offset changed event.</summary>
  public sealed unsafe class OcaMediaClock3OffsetChangedEventArgs : Occ.Proxies.Events.PropertyChangedEventArgs
  {
    /// <summary>
    /// Holds the new offset exactly as passed to the constructor; nothing can change it afterwards
    /// because there is no setter.
    /// </summary>
    private Occ.DataTypes.Clocking.OcaTimeOffset m_offset;

    /// <summary>The time offset to be applied to the system clock.</summary>
    public Occ.DataTypes.Clocking.OcaTimeOffset Offset
    {
      get { return m_offset; }
    }

    internal OcaMediaClock3OffsetChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, Occ.DataTypes.Clocking.OcaTimeOffset offset, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
    {
      m_offset = offset;
    }
  }

  /// <summary>Represents the properties of a MediaClock3 event handler current rate changed event.</summary>
  public sealed unsafe class OcaMediaClock3CurrentRateChangedEventArgs : Occ.Proxies.Events.PropertyChangedEventArgs
  {
    /// <summary>
    /// Kept as given to the constructor; CurrentRate returns this same field and has no setter.
    /// </summary>
    private Occ.DataTypes.Clocking.OcaMediaClockRate m_currentRate;

    /// <summary>The actual clock rate.</summary>
    public Occ.DataTypes.Clocking.OcaMediaClockRate CurrentRate
    {
      get { return m_currentRate; }
    }

    internal OcaMediaClock3CurrentRateChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, Occ.DataTypes.Clocking.OcaMediaClockRate currentRate, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
    {
      m_currentRate = currentRate;
    }
  }

  /// <summary>Represents a MediaClock3 event handler.</summary>
  public partial class OcaMediaClock3EventHandler : OcaAgentEventHandler
  {
    /// <summary>
    /// One multicast delegate per event, where null means no subscribers. The accessors never
    /// modify a chain in place; they replace the field with a newly combined delegate, which is
    /// what lets the raise_ methods work on a stable snapshot.
    /// </summary>
    private EventHandler<OcaMediaClock3AvailabilityChangedEventArgs> m_availabilityChanged;
    private EventHandler<OcaMediaClock3TimeSourceONoChangedEventArgs> m_timeSourceONoChanged;
    private EventHandler<OcaMediaClock3OffsetChangedEventArgs> m_offsetChanged;
    private EventHandler<OcaMediaClock3CurrentRateChangedEventArgs> m_currentRateChanged;

    /// <summary>Initializes a new instance of the <see cref="OcaMediaClock3EventHandler" /> class.</summary>
    protected OcaMediaClock3EventHandler()
    {
    }

    /// <summary>Initializes a new instance of the <see cref="OcaMediaClock3EventHandler" /> class.</summary>
    /// <param name="objectNumber">The object number to assign to the event handler.</param> 
    /// <param name="lockable">The locking capability of the event handler.</param> 
    /// <param name="role">The role name of the event handler.</param> 
    /// <exception cref="ArgumentException"><para>objectNumber is invalid.</para> <para>or</para> <para>role is invalid.</para></exception>
    [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
    public OcaMediaClock3EventHandler(Occ.DataTypes.Framework.OcaONo objectNumber, Occ.DataTypes.OcaBoolean lockable, Occ.DataTypes.OcaString role) : this(HostInterface.Interfaces.OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
    {
    }

    /// <summary>Occurs when the MediaClock3's system availability changes.</summary>
    public event EventHandler<OcaMediaClock3AvailabilityChangedEventArgs> AvailabilityChanged
    {
      // Synchronized locks on this instance for the call, so two concurrent subscriptions cannot
      // both read the old chain and overwrite each other's result.
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        // Combining with a null field yields the new handler alone; adding the same handler twice
        // puts it in the chain twice, and it then runs twice per event.
        m_availabilityChanged = (EventHandler<OcaMediaClock3AvailabilityChangedEventArgs>)Delegate.Combine(m_availabilityChanged, value);
        // Keeps this handler object reachable until the new chain has been stored in the field.
        GC.KeepAlive(this);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        // Remove drops only the last matching entry; an unknown handler leaves the chain as it is,
        // and removing the only entry sets the field back to null.
        m_availabilityChanged = (EventHandler<OcaMediaClock3AvailabilityChangedEventArgs>)Delegate.Remove(m_availabilityChanged, value);
        GC.KeepAlive(this);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_AvailabilityChanged(object value0, OcaMediaClock3AvailabilityChangedEventArgs value1)
    {
      // Copying the field first means a concurrent remove that nulls the field after the check
      // cannot cause a NullReferenceException on the call.
      EventHandler<OcaMediaClock3AvailabilityChangedEventArgs> ev = m_availabilityChanged;
      // Handlers run in subscription order on the calling thread; an exception from one handler
      // propagates to the caller and the later handlers do not run.
      if (null != ev) ev(value0, value1);
    }

    /// <summary>Occurs when the system's time sources changes.</summary>
    public event EventHandler<OcaMediaClock3TimeSourceONoChangedEventArgs> TimeSourceONoChanged
    {
      // Same locked rebuild-and-store pattern as AvailabilityChanged, here for the time source
      // object number event.
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        m_timeSourceONoChanged = (EventHandler<OcaMediaClock3TimeSourceONoChangedEventArgs>)Delegate.Combine(m_timeSourceONoChanged, value);
        GC.KeepAlive(this);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        m_timeSourceONoChanged = (EventHandler<OcaMediaClock3TimeSourceONoChangedEventArgs>)Delegate.Remove(m_timeSourceONoChanged, value);
        GC.KeepAlive(this);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_TimeSourceONoChanged(object value0, OcaMediaClock3TimeSourceONoChangedEventArgs value1)
    {
      // Snapshot read, as in raise_AvailabilityChanged.
      EventHandler<OcaMediaClock3TimeSourceONoChangedEventArgs> ev = m_timeSourceONoChanged;
      if (null != ev) ev(value0, value1);
    }

    /// <summary>Occurs when the offset changes.</summary>
    public event EventHandler<OcaMediaClock3OffsetChangedEventArgs> OffsetChanged
    {
      // Same accessor pattern, for offset change subscriptions.
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        m_offsetChanged = (EventHandler<OcaMediaClock3OffsetChangedEventArgs>)Delegate.Combine(m_offsetChanged, value);
        GC.KeepAlive(this);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        m_offsetChanged = (EventHandler<OcaMediaClock3OffsetChangedEventArgs>)Delegate.Remove(m_offsetChanged, value);
        GC.KeepAlive(this);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_OffsetChanged(object value0, OcaMediaClock3OffsetChangedEventArgs value1)
    {
      EventHandler<OcaMediaClock3OffsetChangedEventArgs> ev = m_offsetChanged;
      if (null != ev) ev(value0, value1);
    }

    /// <summary>Occurs when the current rate changes.</summary>
    public event EventHandler<OcaMediaClock3CurrentRateChangedEventArgs> CurrentRateChanged
    {
      // Same accessor pattern, for current rate subscriptions.
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        m_currentRateChanged = (EventHandler<OcaMediaClock3CurrentRateChangedEventArgs>)Delegate.Combine(m_currentRateChanged, value);
        GC.KeepAlive(this);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        m_currentRateChanged = (EventHandler<OcaMediaClock3CurrentRateChangedEventArgs>)Delegate.Remove(m_currentRateChanged, value);
        GC.KeepAlive(this);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_CurrentRateChanged(object value0, OcaMediaClock3CurrentRateChangedEventArgs value1)
    {
      // Snapshot read, as in raise_AvailabilityChanged.
      EventHandler<OcaMediaClock3CurrentRateChangedEventArgs> ev = m_currentRateChanged;
      if (null != ev) ev(value0, value1);
    }


    /// <summary>
    /// Entry points for native-side notifications: each passes its arguments, still in native form,
    /// straight to the On method of the same name and adds no checks of its own.
    /// </summary>
    internal unsafe void InternalOnAvailabilityChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OcaMediaClockAvailability availability, OcaPropertyChangeType changeType)
    {
      OnAvailabilityChanged(sessionID, context, emitterONo, availability, changeType);
    }

    internal unsafe void InternalOnTimeSourceONoChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint timeSourceONo, OcaPropertyChangeType changeType)
    {
      OnTimeSourceONoChanged(sessionID, context, emitterONo, timeSourceONo, changeType);
    }

    /// <summary>
    /// The offset arrives here as a raw ulong and is forwarded without conversion.
    /// </summary>
    internal unsafe void InternalOnOffsetChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ulong offset, OcaPropertyChangeType changeType)
    {
      OnOffsetChanged(sessionID, context, emitterONo, offset, changeType);
    }

    /// <summary>
    /// The rate comes as a native pointer and is handed on as it is; this method neither reads nor
    /// checks it.
    /// </summary>
    internal unsafe void InternalOnCurrentRateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaMediaClockRate* currentRate, OcaPropertyChangeType changeType)
    {
      OnCurrentRateChanged(sessionID, context, emitterONo, currentRate, changeType);
    }
  }
}
