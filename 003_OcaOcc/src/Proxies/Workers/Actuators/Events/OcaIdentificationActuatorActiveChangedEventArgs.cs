
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
  /// <summary>
  /// The active changed event is sent whenever an updated active value is received
  /// either as an response from an asynchronous set request or an observer notification.
  /// </summary>
  public sealed class OcaIdentificationActuatorActiveChangedEventArgs : PropertyChangedEventArgs
  {
    //
    // Private data members.
    OcaBoolean m_active;

    /// <summary>
    /// The current active.
    /// </summary>
    public OcaBoolean Active
    {
      // The value is fixed at construction and never changes, so handlers can read it at any time.
      get { return m_active; }
    }

    /// <summary>
    /// Initialize the OcaIdentificationActuatorActiveChangedEventArgs class.
    /// </summary>
    /// <param name="context">Context data transmitted with the event.</param>
    /// <param name="emitterONo">The object number of the actuator.</param>
    /// <param name="active">The updated active value.</param>
    /// <param name="changeType">
    /// The change type, whether event due to a call to the asynchronous
    /// setActive method (type = current) or a notification from the observer (type = mediaDependent)
    /// </param>
    internal OcaIdentificationActuatorActiveChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo,
      OcaBoolean active, OcaPropertyChangeType changeType)
      : base(sessionID, context, emitterONo, changeType)
    {
      // Only the active value is stored here; session, context, emitter and change type go to the
      // base class.
      m_active = active;
    }
  }
}
