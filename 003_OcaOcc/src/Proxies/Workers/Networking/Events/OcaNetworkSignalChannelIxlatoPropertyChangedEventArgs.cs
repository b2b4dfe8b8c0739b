
/*
 * Defines four immutable event-argument classes for Ixlato channel property changes: encodings,
 * channel label, sample rate and channel number. Each passes the session ID, context, emitter
 * object number and change type to PropertyChangedEventArgs and keeps only the new property value,
 * exposed through a getter-only property.
 */
namespace Oca.Occ.Proxies.Workers.Networking.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
  /// <summary>
  /// Sealed, with an internal constructor, so only code in this assembly can create instances.
  /// </summary>
  public sealed class OcaNetworkSignalChannelIxlatoEncodingsChangedEventArgs : PropertyChangedEventArgs
  {
    /// <summary>
    /// Holds the caller's collection reference as given; ReadOnlyCollection blocks changes made
    /// through this wrapper but still shows changes made to the list it wraps.
    /// </summary>
    private System.Collections.ObjectModel.ReadOnlyCollection<DataTypes.Network.Media.OcaEncoding> m_encodings;
    public System.Collections.ObjectModel.ReadOnlyCollection<DataTypes.Network.Media.OcaEncoding> Encodings
    { 
      get { return m_encodings; }
    }

    internal OcaNetworkSignalChannelIxlatoEncodingsChangedEventArgs(DataTypes.Framework.OcaSessionID sessionID, DataTypes.OcaBlob context, DataTypes.Framework.OcaONo emitterONo, System.Collections.ObjectModel.ReadOnlyCollection<DataTypes.Network.Media.OcaEncoding> encodings, DataTypes.EventSubscription.OcaPropertyChangeType changeType)
     : base(sessionID, context, emitterONo, changeType)
    {
      // No null check is made, so Encodings is null if the caller passed null.
      m_encodings = encodings;
    }
  }

  public sealed class OcaNetworkSignalChannelIxlatoChannelLabelChangedEventArgs : PropertyChangedEventArgs
  {
    private DataTypes.OcaString m_channelLabel;
    public DataTypes.OcaString ChannelLabel
    { 
      get { return m_channelLabel; }
    }

    internal OcaNetworkSignalChannelIxlatoChannelLabelChangedEventArgs(DataTypes.Framework.OcaSessionID sessionID, DataTypes.OcaBlob context, DataTypes.Framework.OcaONo emitterONo, DataTypes.OcaString channelLabel, DataTypes.EventSubscription.OcaPropertyChangeType changeType)
     : base(sessionID, context, emitterONo, changeType)
    {
      // The label object is stored by reference, not copied.
      m_channelLabel = channelLabel;
    }
  }

  public sealed class OcaNetworkSignalChannelIxlatoSampleRateChangedEventArgs : PropertyChangedEventArgs
  {
    private DataTypes.Worker.OcaFrequency m_sampleRate;
    public DataTypes.Worker.OcaFrequency SampleRate
    { 
      get { return m_sampleRate; }
    }

    internal OcaNetworkSignalChannelIxlatoSampleRateChangedEventArgs(DataTypes.Framework.OcaSessionID sessionID, DataTypes.OcaBlob context, DataTypes.Framework.OcaONo emitterONo, DataTypes.Worker.OcaFrequency sampleRate, DataTypes.EventSubscription.OcaPropertyChangeType changeType)
     : base(sessionID, context, emitterONo, changeType)
    {
      m_sampleRate = sampleRate;
    }
  }

  /// <summary>
  /// Same pattern as the other classes here: the value is fixed at construction and there is no
  /// setter.
  /// </summary>
  public sealed class OcaNetworkSignalChannelIxlatoChannelNumberChangedEventArgs : PropertyChangedEventArgs
  {
    private DataTypes.OcaUint16 m_channelNumber;
    public DataTypes.OcaUint16 ChannelNumber
    { 
      get { return m_channelNumber; }
    }

    internal OcaNetworkSignalChannelIxlatoChannelNumberChangedEventArgs(DataTypes.Framework.OcaSessionID sessionID, DataTypes.OcaBlob context, DataTypes.Framework.OcaONo emitterONo, DataTypes.OcaUint16 channelNumber, DataTypes.EventSubscription.OcaPropertyChangeType changeType)
     : base(sessionID, context, emitterONo, changeType)
    {
      m_channelNumber = channelNumber;
    }
  }
}
