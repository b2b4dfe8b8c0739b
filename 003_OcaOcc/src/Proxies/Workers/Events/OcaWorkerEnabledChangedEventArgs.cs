
/*
 * Carries a worker's new enabled value in a change notification. The change type goes to the
 * PropertyChangedEventArgs base, and the value is stored once by the internal constructor and read
 * back through Enabled.
 */
namespace Oca.Occ.Proxies.Workers.Events;
    using global::System;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
public sealed class OcaWorkerEnabledChangedEventArgs
    : PropertyChangedEventArgs
{
    /// <summary>
    /// Gets the new value of worker's enabled attribute.
    /// </summary>
    public OcaBoolean Enabled
      => m_enabled;

    // Methods

    internal OcaWorkerEnabledChangedEventArgs(
      OcaSessionID sessionID,
      Oca.Occ.DataTypes.OcaBlob context,
      OcaONo emitterONo,
      OcaBoolean enabled,
      Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
      : base(sessionID, context, emitterONo, changeType)
    {
      m_enabled = enabled;
    }

    // Fields
    OcaBoolean m_enabled;
}
