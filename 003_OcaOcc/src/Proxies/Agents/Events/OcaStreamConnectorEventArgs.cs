/*
 * Carries the new value of one stream connector property to event handlers, with one sealed class
 * per property: owner network, advertised ID, source-or-sink, streams, pins and status. Each class
 * passes the session ID, context blob, emitter object number and change type to
 * PropertyChangedEventArgs and keeps only its own value. The constructors are internal, so only
 * code in this assembly creates these arguments. No member writes the value again after the
 * constructor has run.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Network.Media;
    public sealed class OcaStreamConnectorOwnerNetworkChangedEventArgs : PropertyChangedEventArgs
    {
        OcaONo m_ownerNetwork;
        public OcaONo OwnerNetwork { get { return m_ownerNetwork; } }
        /// <summary>
        /// Only the new owner network number is stored here. The other four arguments go straight
        /// to the base class in the order it expects, with changeType last.
        /// </summary>
        internal OcaStreamConnectorOwnerNetworkChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo
              emitterONo,
              OcaONo
              ownerNetwork, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo,
              changeType)
        {
            m_ownerNetwork = ownerNetwork;
        }
    }

    public sealed class OcaStreamConnectorIDAdvertisedChangedEventArgs : PropertyChangedEventArgs
    {
        Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID m_idAdvertised;
        public Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID IDAdvertised { get { return m_idAdvertised; } }
        /// <summary>
        /// The constructor stores the reference as given, so IDAdvertised returns the same object
        /// the caller supplied.
        /// </summary>
        internal OcaStreamConnectorIDAdvertisedChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo
              emitterONo,
              Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID
              idAdvertised, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo,
              changeType)
        {
            m_idAdvertised = idAdvertised;
        }
    }

    public sealed class OcaStreamConnectorSourceOrSinkChangedEventArgs : PropertyChangedEventArgs
    {
        OcaNetworkMediaSourceOrSink m_sourceOrSink;
        public OcaNetworkMediaSourceOrSink SourceOrSink { get { return m_sourceOrSink; } }
        internal OcaStreamConnectorSourceOrSinkChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo
              emitterONo,
              OcaNetworkMediaSourceOrSink
              sourceOrSink, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo,
              changeType)
        {
            m_sourceOrSink = sourceOrSink;
        }
    }

    public sealed class OcaStreamConnectorStreamsChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Streams is exposed as a ReadOnlyCollection, so handlers cannot add or remove items
        /// through it. Changes to any list it wraps would still show through.
        /// </summary>
        ReadOnlyCollection<OcaStream> m_streams;
        public ReadOnlyCollection<OcaStream> Streams { get { return m_streams; } }
        internal OcaStreamConnectorStreamsChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo
              emitterONo,
              ReadOnlyCollection<OcaStream>
              streams, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo,
              changeType)
        {
            m_streams = streams;
        }
    }

    public sealed class OcaStreamConnectorPinsChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// The dictionary is keyed by pin index and holds one object number per entry. Pins returns
        /// the same instance the constructor received, not a copy.
        /// </summary>
        IDictionary<OcaStreamConnectorPinIndex,OcaONo> m_pins;
        public IDictionary<OcaStreamConnectorPinIndex,OcaONo> Pins { get { return m_pins; } }
        internal OcaStreamConnectorPinsChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo
              emitterONo,
              IDictionary<OcaStreamConnectorPinIndex,OcaONo>
              pins, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo,
              changeType)
        {
            m_pins = pins;
        }
    }

    public sealed class OcaStreamConnectorStatusChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Status is stored as given, and like the other values in this file, nothing after the
        /// constructor changes it.
        /// </summary>
        OcaStreamConnectorStatus m_status;
        public OcaStreamConnectorStatus Status { get { return m_status; } }
        internal OcaStreamConnectorStatusChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo
              emitterONo,
              OcaStreamConnectorStatus
              status, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo,
              changeType)
        {
            m_status = status;
        }
    }
}
