
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
  /// <summary>
  /// The setting changed event is sent whenever an updated setting value is received
  /// either as an response from an asynchronous set request or an observer notification.
  /// </summary>
  public sealed class OcaInt8ActuatorSettingChangedEventArgs : PropertyChangedEventArgs
  {
    //
    // Private data members.
    OcaInt8 m_setting;

    /// <summary>
    /// The current setting.
    /// </summary>
    public OcaInt8 Setting
    {
      // The value is fixed at construction and never changes, so handlers can read it at any time.
      get { return m_setting; }
    }

    /// <summary>
    /// Initialize the OcaInt8ActuatorSettingChangedEventArgs class.
    /// </summary>
    /// <param name="context">Context data transmitted with the event.</param>
    /// <param name="emitterONo">The object number of the actuator.</param>
    /// <param name="setting">The updated setting value.</param>
    /// <param name="changeType">
    /// The change type, whether event due to a call to the asynchronous
    /// setSetting method (type = current) or a notification from the observer (type = mediaDependent)
    /// </param>
    internal OcaInt8ActuatorSettingChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo,
      OcaInt8 setting, OcaPropertyChangeType changeType)
      : base(sessionID, context, emitterONo, changeType)
    {
      // Only the setting is stored here; the remaining fields go to the base class.
      m_setting = setting;
    }
  }
}
