/*
 * Carries the SettingChanged event for 16-bit integer actuators. Subscribers are added and removed
 * under a lock on the handler. raise_SettingChanged invokes the current subscriber list.
 * InternalOnSettingChanged is the internal entry that passes an incoming Int16 setting on to
 * OnSettingChanged.
 */
using System;
using System.Runtime.CompilerServices;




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
  public partial class OcaInt16ActuatorEventHandler : OcaBasicActuatorEventHandler
  {
    /// <summary>
    /// Takes the host interface and director from the static OcfHostInterface.Instance and
    /// DirectorInstance.Director, so both must exist before this overload is called.
    /// </summary>
    [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
    public OcaInt16ActuatorEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
    {
    }

    /// <summary>
    /// Used internally when by the event framework.
    ///
    /// For internal use only.
    /// </summary>
    protected OcaInt16ActuatorEventHandler() : base()
    {
    }
  }

  public partial class OcaInt16ActuatorEventHandler
  {
    /// <summary>
    /// A function handler with arguments sender and e (event type OcaInt16ActuatorSettingChangedEventArgs).
    /// </summary>
    public event EventHandler<OcaInt16ActuatorSettingChangedEventArgs> SettingChanged
    {
      // Delegate.Combine returns a new delegate rather than changing the old one, so the lock
      // taken by Synchronized keeps concurrent adds and removes from losing each other's update.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { m_settingChanged = (EventHandler<OcaInt16ActuatorSettingChangedEventArgs>)Delegate.Combine(m_settingChanged, value); GC.KeepAlive(this); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { m_settingChanged = (EventHandler<OcaInt16ActuatorSettingChangedEventArgs>)Delegate.Remove(m_settingChanged, value); GC.KeepAlive(this); }
    }

    [SpecialName]
    protected void raise_SettingChanged(object value0, OcaInt16ActuatorSettingChangedEventArgs value1)
    {
      // Reading the field once means that a concurrent removal after the null check cannot turn
      // the call into a null invocation.
      var handler = m_settingChanged;
      if (null != handler) handler(value0, value1);
    }

    /// <summary>
    /// Holds null when nobody is subscribed, because Delegate.Remove of the last handler yields
    /// null.
    /// </summary>
    private EventHandler<OcaInt16ActuatorSettingChangedEventArgs> m_settingChanged;

    internal void InternalOnSettingChanged(OcaSessionID sessionID, OcaBlob context,
      OcaONo emitterONo, Int16 setting, OcaPropertyChangeType changeType)
    {
      OnSettingChanged(sessionID, context, emitterONo, setting, changeType);
    }
  }
}
