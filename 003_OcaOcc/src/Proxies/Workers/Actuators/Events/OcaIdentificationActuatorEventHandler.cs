/*
 * Carries the ActiveChanged event for identification actuators. Subscribers are added and removed
 * under a lock on the handler. raise_ActiveChanged invokes whichever subscriber list is current.
 * InternalOnActiveChanged is the internal entry that passes an incoming active value on to
 * OnActiveChanged.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;




namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.Proxies.Workers.Actuators.Events;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies;
    using Oca.Occ.Proxies.Workers.Actuators;
    using Oca.Ocf.Interfaces;
    using DirectorInstance = Oca.Ocf.Interfaces.DirectorInstance;
  public partial class OcaIdentificationActuatorEventHandler : OcaActuatorEventHandler
  {
    /// <summary>
    /// Takes the host interface and director from the static OcfHostInterface.Instance and
    /// DirectorInstance.Director, so both must already be set up when this overload runs.
    /// </summary>
    [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
    public OcaIdentificationActuatorEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
    {
    }

    /// <summary>
    /// Used internally when by the event framework.
    ///
    /// For internal use only.
    /// </summary>
    protected OcaIdentificationActuatorEventHandler() : base()
    {
    }
  }

  public partial class OcaIdentificationActuatorEventHandler
  {
    /// <summary>
    /// A function handler with arguments sender and e (event type OcaIdentificationActuatorActiveChangedEventArgs).
    /// </summary>
    public event EventHandler<OcaIdentificationActuatorActiveChangedEventArgs> ActiveChanged
    {
      // Synchronized locks on this instance, so two concurrent subscriptions cannot overwrite each
      // other during the read-combine-write of the field. KeepAlive holds the object until the
      // write completes.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { m_activeChanged = (EventHandler<OcaIdentificationActuatorActiveChangedEventArgs>)Delegate.Combine(m_activeChanged, value); GC.KeepAlive(this); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { m_activeChanged = (EventHandler<OcaIdentificationActuatorActiveChangedEventArgs>)Delegate.Remove(m_activeChanged, value); GC.KeepAlive(this); }
    }

    [SpecialName]
    protected void raise_ActiveChanged(object value0, OcaIdentificationActuatorActiveChangedEventArgs value1)
    {
      // Copying the field to a local first means that if another thread removes the last handler
      // (setting the field to null) after the check, the call still has a delegate to invoke.
      var handler = m_activeChanged;
      if (null != handler) handler(value0, value1);
    }

    private EventHandler<OcaIdentificationActuatorActiveChangedEventArgs> m_activeChanged;

    /// <summary>
    /// MarshalAs U1 gives the bool a one-byte native form when this method is reached through
    /// interop.
    /// </summary>
    internal void InternalOnActiveChanged(OcaSessionID sessionID, OcaBlob context,
      OcaONo emitterONo, [MarshalAs(UnmanagedType.U1)] bool active, OcaPropertyChangeType changeType)
    {
      OnActiveChanged(sessionID, context, emitterONo, active, changeType);
    }
  }
}
