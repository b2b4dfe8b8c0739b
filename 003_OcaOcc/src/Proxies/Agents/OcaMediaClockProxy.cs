using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Clocking;
using Oca.Occ.DataTypes.EventSubscription;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Network;
using Oca.Occ.DataTypes.Sampling;
using Oca.Occ.Proxies.Agents.Events;
using Oca.Ocf.Interfaces;

namespace Oca.Occ.Proxies.Agents
{
  /// <summary>Represents an OCA media clock proxy.</summary>
  public unsafe class OcaMediaClockProxy : OcaAgentProxy
  {
    /// <summary>Initializes a new instance of the <see cref="OcaMediaClockProxy" /> class.</summary>
    /// <param name="controller">The command handler controller.</param>
    protected OcaMediaClockProxy(Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
    {
    }

    /// <summary>Initializes a new instance of the <see cref="OcaMediaClockProxy" /> class.</summary>
    /// <param name="controller">The command handler controller to use for sending commands.</param>
    /// <param name="sessionID">The session ID of the target device.</param>
    /// <param name="targetONo">The target object number on the target device.</param>
    /// <exception cref="System.ArgumentNullException">The controller is null.</exception>
    /// <exception cref="System.ArgumentException">The session ID is invalid. -or-, The target object number is invalid.</exception>
    public OcaMediaClockProxy(Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
    {
      // This stays true until the native object is attached, so any exception below makes the
      // finally block dispose the base, which frees the controller state set up in the base
      // constructor.
      bool __disposeController = true;
      try
      {
        // The checks run inside the try block, so a bad argument still reaches the finally block
        // and disposes the base that was already built.
        if (null == controller)
          throw new System.ArgumentNullException("controller");

        // OcaSessionID.Invalid and OcaONo.Invalid are rejected before any native memory is
        // allocated, so a failed check leaves nothing to free.
        if (OcaSessionID.Invalid == sessionID)
          throw new System.ArgumentException("The session ID should not be invalid", "sessionID");

        if (OcaONo.Invalid == targetONo)
          throw new System.ArgumentException("The target object number should not be invalid", "targetONo");

        global::OcaMediaClockProxy* __result0;
        // Allocates 24 bytes for the native proxy. This size has to match the delete below, or the
        // sized delete will not match the allocation.
        global::OcaMediaClockProxy* ptr1 = (global::OcaMediaClockProxy*)Module1.@new(24ul);
        bool __allocationSuccess2 = false;
        try
        {
          // A null allocation gives a null result and no exception, so Native can end up null
          // without the constructor failing.
          if (null != ptr1)
            __result0 = Module1.MediaClockProxyConstruct(ptr1, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (UInt16)sessionID, (UInt32)targetONo);
          else
            __result0 = (global::OcaMediaClockProxy*)null;

          // This is set only after MediaClockProxyConstruct returns. If construction throws, the
          // finally block frees the raw block, so the memory does not leak.
          __allocationSuccess2 = true;
        }
        finally
        {
          if (!__allocationSuccess2)
            Module1.delete((void*)ptr1, 24ul);
        }

        // Native takes ownership of the constructed object from here on, and later disposal of the
        // base releases it.
        Native = (global::OcaRootProxy*)__result0;
        // Keeps the controller and this object reachable until the native object holds its
        // pointer, so neither is finalized during construction.
        GC.KeepAlive(controller);
        GC.KeepAlive(this);
        // This is cleared only after every step has succeeded, so from here on the base is not
        // disposed and the proxy stays usable.
        __disposeController = false;
      }
      finally
      {
        if (__disposeController)
          base.Dispose(true);
      }
    }

    /// <summary>Initializes a new instance of the <see cref="OcaMediaClockProxy" /> class.</summary>
    /// <param name="sessionID">The session ID of the target device.</param>
    /// <param name="targetONo">The target object number on the target device.</param>
    /// <exception cref="System.NullReferenceException">The OCF director has not been initialized. Create an OCF director instance first.</exception>
    /// <exception cref="System.NullReferenceException">The embedded command handler controller is null.</exception>
    /// <exception cref="System.ArgumentException">The session ID is invalid. -or-, The target object number is invalid.</exception>
    [Obsolete("Use the constructor version that accepts a controller instance.")]
    public OcaMediaClockProxy(OcaSessionID sessionID, OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
    {
    }

    /// <summary>Sets the clock format type.</summary>
    /// <param name="type">The new clock type value.</param>
    public Occ.DataTypes.Framework.OcaStatus SetType(Occ.DataTypes.Sampling.OcaMediaClockType type)
    {
      // The native call returns a status value instead of throwing, so a failed command only shows
      // up in the returned OcaStatus.
      global::OcaStatus status = Module1.MediaClockProxySetType(
        (global::OcaMediaClockProxy*)Native, type);

      // Keeps this proxy alive until the native call returns, so a finalizer cannot release Native
      // while the call is still using it.
      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

    /// <summary>Completes the SetType command.</summary>
    /// <param name="handle">The command handle of the command to complete.</param>
    public Occ.DataTypes.Framework.OcaStatus EndSetType(OcaUint32 handle)
    {
      // The handle has to come from a matching SetType call, since EndSetType completes that
      // command by its handle.
      global::OcaStatus status = Module1.MediaClockProxyEndSetType(
        (global::OcaMediaClockProxy*)Native, (UInt32)handle);

      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

    /// <summary>Sets the domain id value.</summary>
    /// <param name="id">The new domain id value.</param>
    public Occ.DataTypes.Framework.OcaStatus SetDomainID(OcaUint16 id)
    {
      global::OcaStatus status = Module1.MediaClockProxySetDomainID(
        (global::OcaMediaClockProxy*)Native, (UInt16)id);

      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

    /// <summary>Completes the SetDomainID command.</summary>
    /// <param name="handle">The command handle of the command to complete.</param>
    public Occ.DataTypes.Framework.OcaStatus EndSetDomainID(OcaUint32 handle)
    {
      global::OcaStatus status = Module1.MediaClockProxyEndSetDomainID(
        (global::OcaMediaClockProxy*)Native, (UInt32)handle);

      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

    /// <summary>Sets the current rate value.</summary>
    /// <param name="rate">The new current rate value.</param>
    /// <exception cref="ArgumentNullException"><paramref name="rate" /> is null.</exception>
    public Occ.DataTypes.Framework.OcaStatus SetRate(Occ.DataTypes.Clocking.OcaMediaClockRate rate)
    {
      // Null is checked before the cast to a native pointer, because passing a null rate to native
      // code would not raise a managed exception.
      if (null == rate)
        throw new System.ArgumentNullException("rate");

      global::OcaStatus status = Module1.MediaClockProxySetRate(
        (global::OcaMediaClockProxy*)Native, (global::OcaMediaClockRate*)rate.op_Implicit());

      // Keeps the rate object alive through the native call, because only a raw pointer to it
      // reaches MediaClockProxySetRate.
      GC.KeepAlive(rate);
      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

    /// <summary>Completes the SetRate command.</summary>
    /// <param name="handle">The command handle of the command to complete.</param>
    public Occ.DataTypes.Framework.OcaStatus EndSetRate(OcaUint32 handle)
    {
      global::OcaStatus status = Module1.MediaClockProxyEndSetRate(
        (global::OcaMediaClockProxy*)Native, (UInt32)handle);

      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

  }
}

namespace Oca.Occ.Proxies.Agents.Events
{
  /// <summary>Represents the properties of a media clock event handler clock type changed event.</summary>
  public sealed class OcaMediaClockTypeChangedEventArgs : Occ.Proxies.Events.PropertyChangedEventArgs
  {
    private Occ.DataTypes.Sampling.OcaMediaClockType m_clockType;

    /// <summary>The clock format type.</summary>
    public Occ.DataTypes.Sampling.OcaMediaClockType ClockType
    {
      get { return m_clockType; }
    }

    /// <summary>
    /// The clock type is a value type, so this copy is independent of the native callback data it
    /// was built from.
    /// </summary>
    internal OcaMediaClockTypeChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, Occ.DataTypes.Sampling.OcaMediaClockType clockType, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
    {
      m_clockType = clockType;
    }
  }

  /// <summary>Represents the properties of a media clock event handler domain id changed event.</summary>
  public sealed class OcaMediaClockDomainIDChangedEventArgs : Occ.Proxies.Events.PropertyChangedEventArgs
  {
    private Occ.DataTypes.OcaUint16 m_domainID;

    /// <summary>The domain id value.</summary>
    public Occ.DataTypes.OcaUint16 DomainID
    {
      get { return m_domainID; }
    }

    /// <summary>
    /// The domain id is kept as a full OcaUint16, so every value from 0 to 65535 passes through
    /// unchanged.
    /// </summary>
    internal OcaMediaClockDomainIDChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, Occ.DataTypes.OcaUint16 domainID, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
    {
      m_domainID = domainID;
    }
  }

  /// <summary>Represents the properties of a media clock event handler current rate changed event.</summary>
  public sealed class OcaMediaClockCurrentRateChangedEventArgs : Occ.Proxies.Events.PropertyChangedEventArgs
  {
    private Occ.DataTypes.Clocking.OcaMediaClockRate m_currentRate;

    /// <summary>The actual clock rate.</summary>
    public Occ.DataTypes.Clocking.OcaMediaClockRate CurrentRate
    {
      get { return m_currentRate; }
    }

    internal OcaMediaClockCurrentRateChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, Occ.DataTypes.Clocking.OcaMediaClockRate currentRate, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
    {
      m_currentRate = currentRate;
    }
  }

  /// <summary>Represents the properties of a media clock event handler lock state changed event.</summary>
  public sealed class OcaMediaClockLockStateChangedEventArgs : Occ.Proxies.Events.PropertyChangedEventArgs
  {
    private Occ.DataTypes.Sampling.OcaMediaClockLockState m_lockState;

    /// <summary>The clock lock state.</summary>
    public Occ.DataTypes.Sampling.OcaMediaClockLockState LockState
    {
      get { return m_lockState; }
    }

    /// <summary>
    /// The lock state is stored exactly as reported and is never mapped or checked here.
    /// </summary>
    internal OcaMediaClockLockStateChangedEventArgs(Occ.DataTypes.Framework.OcaSessionID sessionID, Occ.DataTypes.OcaBlob context, Occ.DataTypes.Framework.OcaONo emitterONo, Occ.DataTypes.Sampling.OcaMediaClockLockState lockState, Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
    {
      m_lockState = lockState;
    }
  }

  /// <summary>Represents an OCA media clock event handler.</summary>
  public partial class OcaMediaClockEventHandler : OcaAgentEventHandler
  {
    private EventHandler<OcaMediaClockTypeChangedEventArgs> m_typeChanged;
    private EventHandler<OcaMediaClockDomainIDChangedEventArgs> m_domainIDChanged;
    private EventHandler<OcaMediaClockCurrentRateChangedEventArgs> m_currentRateChanged;
    private EventHandler<OcaMediaClockLockStateChangedEventArgs> m_lockStateChanged;

    /// <summary>Initializes a new instance of the <see cref="Oca.Occ.Proxies.Agents.Events.OcaMediaClockEventHandler" /> class.</summary>
    protected OcaMediaClockEventHandler()
    {
    }

    /// <summary>Initializes a new instance of the <see cref="Oca.Occ.Proxies.Agents.Events.OcaMediaClockEventHandler" /> class.</summary>
    /// <param name="objectNumber">The object number to assign to the event handler.</param>
    /// <param name="lockable">The locking capability of the event handler.</param>
    /// <param name="role">The role name of the event handler.</param>
    /// <exception cref="System.ArgumentException"><para> <paramref name="objectNumber" /> is invalid.</para> <para>- or -</para> <para> <paramref name="role" /> is invalid.</para></exception>
    [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
    public OcaMediaClockEventHandler(Occ.DataTypes.Framework.OcaONo objectNumber, Occ.DataTypes.OcaBoolean lockable, Occ.DataTypes.OcaString role) : this(HostInterface.Interfaces.OcfHostInterface.Instance, Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
    {
    }

    /// <summary>Occurs when the clock format type changes.</summary>
    public event EventHandler<OcaMediaClockTypeChangedEventArgs> TypeChanged
    {
      // As with the other events, add and remove lock on this instance, so handlers can be added
      // or removed from any thread.
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        m_typeChanged = (EventHandler<OcaMediaClockTypeChangedEventArgs>)Delegate.Combine(m_typeChanged, value);
        GC.KeepAlive(this);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        m_typeChanged = (EventHandler<OcaMediaClockTypeChangedEventArgs>)Delegate.Remove(m_typeChanged, value);
        GC.KeepAlive(this);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_TypeChanged(object value0, OcaMediaClockTypeChangedEventArgs value1)
    {
      // The local copy lets the raise run without the lock, so a handler can add or remove
      // handlers without blocking.
      EventHandler<OcaMediaClockTypeChangedEventArgs> ev = m_typeChanged;
      if (null != ev) ev(value0, value1);
    }

    /// <summary>Occurs when the domain id value changes.</summary>
    public event EventHandler<OcaMediaClockDomainIDChangedEventArgs> DomainIDChanged
    {
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        m_domainIDChanged = (EventHandler<OcaMediaClockDomainIDChangedEventArgs>)Delegate.Combine(m_domainIDChanged, value);
        GC.KeepAlive(this);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        m_domainIDChanged = (EventHandler<OcaMediaClockDomainIDChangedEventArgs>)Delegate.Remove(m_domainIDChanged, value);
        GC.KeepAlive(this);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_DomainIDChanged(object value0, OcaMediaClockDomainIDChangedEventArgs value1)
    {
      EventHandler<OcaMediaClockDomainIDChangedEventArgs> ev = m_domainIDChanged;
      if (null != ev) ev(value0, value1);
    }

    /// <summary>Occurs when the clock rate value changes.</summary>
    public event EventHandler<OcaMediaClockCurrentRateChangedEventArgs> CurrentRateChanged
    {
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        m_currentRateChanged = (EventHandler<OcaMediaClockCurrentRateChangedEventArgs>)Delegate.Combine(m_currentRateChanged, value);
        GC.KeepAlive(this);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        m_currentRateChanged = (EventHandler<OcaMediaClockCurrentRateChangedEventArgs>)Delegate.Remove(m_currentRateChanged, value);
        GC.KeepAlive(this);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_CurrentRateChanged(object value0, OcaMediaClockCurrentRateChangedEventArgs value1)
    {
      EventHandler<OcaMediaClockCurrentRateChangedEventArgs> ev = m_currentRateChanged;
      if (null != ev) ev(value0, value1);
    }

    /// <summary>Occurs when the clock lock value changes.</summary>
    public event EventHandler<OcaMediaClockLockStateChangedEventArgs> LockStateChanged
    {
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        m_lockStateChanged = (EventHandler<OcaMediaClockLockStateChangedEventArgs>)Delegate.Combine(m_lockStateChanged, value);
        GC.KeepAlive(this);
      }

      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        m_lockStateChanged = (EventHandler<OcaMediaClockLockStateChangedEventArgs>)Delegate.Remove(m_lockStateChanged, value);
        GC.KeepAlive(this);
      }
    }

    [System.Runtime.CompilerServices.SpecialName]
    protected void raise_LockStateChanged(object value0, OcaMediaClockLockStateChangedEventArgs value1)
    {
      EventHandler<OcaMediaClockLockStateChangedEventArgs> ev = m_lockStateChanged;
      if (null != ev) ev(value0, value1);
    }


    /// <summary>
    /// These wrappers only pass the raw native values on to the matching On methods, which turn
    /// them into managed types.
    /// </summary>
    internal unsafe void InternalOnTypeChanged(ushort sessionID, OcaBlob* context, uint emitterONo, OcaMediaClockType clockType, OcaPropertyChangeType changeType)
    {
      OnTypeChanged(sessionID, context, emitterONo, clockType, changeType);
    }

    internal unsafe void InternalOnDomainIDChanged(ushort sessionID, OcaBlob* context, uint emitterONo, ushort domainID, OcaPropertyChangeType changeType)
    {
      OnDomainIDChanged(sessionID, context, emitterONo, domainID, changeType);
    }

    /// <summary>
    /// As in the MediaClock3 handler, the rate pointer belongs to the native caller and is only
    /// valid during this call.
    /// </summary>
    internal unsafe void InternalOnCurrentRateChanged(ushort sessionID, OcaBlob* context, uint emitterONo, OcaMediaClockRate* currentRate, OcaPropertyChangeType changeType)
    {
      OnCurrentRateChanged(sessionID, context, emitterONo, currentRate, changeType);
    }

    internal unsafe void InternalOnLockStateChanged(ushort sessionID, OcaBlob* context, uint emitterONo, OcaMediaClockLockState lockState, OcaPropertyChangeType changeType)
    {
      OnLockStateChanged(sessionID, context, emitterONo, lockState, changeType);
    }
  }
}
