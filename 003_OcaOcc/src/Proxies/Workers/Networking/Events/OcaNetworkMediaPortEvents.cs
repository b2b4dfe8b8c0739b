namespace Oca.Occ.Proxies.Workers.Networking.Events {
    using DataTypes;
    using DataTypes.EventSubscription;
    using DataTypes.Framework;
    using DataTypes.Network.Media;
    using System.Collections.ObjectModel;
    using System.Collections.Generic;
    using DataTypes.BlockMatrix;
    using Proxies.Events;

    /// <summary>
    /// Represents the details of the OCA network media port's OnNetworkChanged event.
    /// </summary>
    public sealed class OcaNetworkMediaPortNetworkChangedEventArgs :
        Proxies.Events.PropertyChangedEventArgs {
        /// <summary>
        /// This value is set only in the internal constructor and has no setter, so it cannot
        /// change after the event is created.
        /// </summary>
        private OcaONo m_network;

        /// <summary>
        /// Represents the newly assigned value for the network property.
        /// </summary>
        public OcaONo Network {
            get {
                return this.m_network;
            }
        }

        /// <summary>
        /// Constructor to prevent direct construction of this class.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter ONo.</param>
        /// <param name="network">The network to which this media port belongs.</param>
        /// <param name="changeType">The kind of change influenced the property value.</param>
        internal OcaNetworkMediaPortNetworkChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaONo network, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType) {
        // The value is stored as it is received, without validation.
        this.m_network = network;
        }
    }

    /// <summary>
    /// Represents the details of the OCA network media port's OnIDAdvertisedChanged event.
    /// </summary>
    public sealed class OcaNetworkMediaPortIDAdvertisedChangedEventArgs :
        Proxies.Events.PropertyChangedEventArgs {
        /// <summary>
        /// Holds the reference received by the constructor; it is not cloned.
        /// </summary>
        private OcaNetworkMediaPortID m_idAdvertised;

        /// <summary>
        /// Represents the newly assigned value for the idAdvertised property.
        /// </summary>
        public OcaNetworkMediaPortID IDAdvertised {
            get {
                return this.m_idAdvertised;
            }
        }

        /// <summary>
        /// Constructor to prevent direct construction of this class.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter ONo.</param>
        /// <param name="idAdvertised">The advertised ID of the network media port.</param>
        /// <param name="changeType">The kind of change influenced the property value.</param>
        internal OcaNetworkMediaPortIDAdvertisedChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaNetworkMediaPortID idAdvertised, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType) {
        // A null ID is not rejected here, so IDAdvertised may be null.
        this.m_idAdvertised = idAdvertised;
        }
    }

    /// <summary>
    /// Represents the details of the OCA network media port's OnSourceOrSinkChanged event.
    /// </summary>
    public sealed class OcaNetworkMediaPortSourceOrSinkChangedEventArgs :
        Proxies.Events.PropertyChangedEventArgs {
        /// <summary>
        /// This value is set once in the constructor and is read-only afterwards.
        /// </summary>
        private OcaNetworkMediaSourceOrSink m_sourceOrSink;

        /// <summary>
        /// Represents the newly assigned value for the sourceOrSink property.
        /// </summary>
        public OcaNetworkMediaSourceOrSink SourceOrSink {
            get {
                return this.m_sourceOrSink;
            }
        }

        /// <summary>
        /// Constructor to prevent direct construction of this class.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter ONo.</param>
        /// <param name="sourceOrSink">The media port's source or sink.</param>
        /// <param name="changeType">The kind of change influenced the property value.</param>
        internal OcaNetworkMediaPortSourceOrSinkChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaNetworkMediaSourceOrSink sourceOrSink, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType) {
        // The value is stored without a range check.
        this.m_sourceOrSink = sourceOrSink;
        }
    }

    /// <summary>
    /// Represents the details of the OCA network media port's OnMapChanged event.
    /// </summary>
    public sealed class OcaNetworkMediaPortMapChangedEventArgs :
        Proxies.Events.PropertyChangedEventArgs {
        /// <summary>
        /// The dictionary is kept by reference, so changes made by the creator or by a subscriber
        /// are visible to every later reader of this event.
        /// </summary>
        private IDictionary<OcaUint16, OcaPortID> m_theMap;

        /// <summary>
        /// Represents the newly assigned value for the theMap property.
        /// </summary>
        public IDictionary<OcaUint16, OcaPortID> TheMap {
            // Returns the stored dictionary itself, which is mutable through IDictionary, so
            // subscribers share it.
            get {
                return this.m_theMap;
            }
        }

        /// <summary>
        /// Constructor to prevent direct construction of this class.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter ONo.</param>
        /// <param name="theMap">The map between signal path index and port, which is mirrored to the media network.</param>
        /// <param name="changeType">The kind of change influenced the property value.</param>
        internal OcaNetworkMediaPortMapChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, IDictionary<OcaUint16, OcaPortID> theMap, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType) {
        // A null map is not rejected, so TheMap may be null.
        this.m_theMap = theMap;
        }
    }

    /// <summary>
    /// Represents the details of the OCA network media port's OnConnectionsChanged event.
    /// </summary>
    public sealed class OcaNetworkMediaPortConnectionsChangedEventArgs :
        Proxies.Events.PropertyChangedEventArgs {
        /// <summary>
        /// The collection is read-only for callers, but it still reflects any list it wraps.
        /// </summary>
        private ReadOnlyCollection<OcaNetworkMediaConnection> m_connections;

        /// <summary>
        /// Represents the newly assigned value for the connections property.
        /// </summary>
        public ReadOnlyCollection<OcaNetworkMediaConnection> Connections {
            get {
                return this.m_connections;
            }
        }

        /// <summary>
        /// Constructor to prevent direct construction of this class.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter ONo.</param>
        /// <param name="connections">List of current connections.</param>
        /// <param name="changeType">The kind of change influenced the property value.</param>
        internal OcaNetworkMediaPortConnectionsChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaNetworkMediaConnection> connections, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType) {
        // A null collection is not rejected, so Connections may be null.
        this.m_connections = connections;
        }
    }

    /// <summary>
    /// Represents the details of the OCA network media port's OnStatusChanged event.
    /// </summary>
    public sealed class OcaNetworkMediaPortStatusChangedEventArgs :
        Proxies.Events.PropertyChangedEventArgs {
        /// <summary>
        /// This value is set once in the constructor and is read-only afterwards.
        /// </summary>
        private OcaNetworkMediaPortStatus m_status;

        /// <summary>
        /// Represents the newly assigned value for the status property.
        /// </summary>
        public OcaNetworkMediaPortStatus Status {
            get {
                return this.m_status;
            }
        }

        /// <summary>
        /// Constructor to prevent direct construction of this class.
        /// </summary>
        /// <param name="sessionID">The datamodel session ID this event refers to.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The event emitter ONo.</param>
        /// <param name="status">The status of the media port.</param>
        /// <param name="changeType">The kind of change influenced the property value.</param>
        internal OcaNetworkMediaPortStatusChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaNetworkMediaPortStatus status, OcaPropertyChangeType changeType) :
            base(sessionID, context, emitterONo, changeType) {
        // The status is stored without validation.
        this.m_status = status;
        }
    }
}
