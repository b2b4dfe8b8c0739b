namespace Oca.Occ.Proxies.Workers.BlockMatrix.Events
{
    using DataTypes;
    using DataTypes.BlockMatrix;
    using DataTypes.Framework;
    using DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;

    /// <summary>
    /// Event arguments for XChanged routed events. Allows access
    /// to the event information.
    /// </summary>
    public sealed class OcaMatrixXChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sessionID">Session ID associated with event.</param>
        /// <param name="context">Context.</param>
        /// <param name="emitterONo">Object number of the event emitter.</param>
        /// <param name="x">Changed value.</param>
        /// <param name="changeType">Change type value.</param>
        internal OcaMatrixXChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaMatrixCoordinate x, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            // Stored once at construction; the class has no setter, so handlers all read the same
            // value.
            this.m_x = x;
        }

        /// <summary>
        /// Read-only after construction because the args object is shared by every handler of one
        /// event.
        /// </summary>
        OcaMatrixCoordinate m_x;

        /// <summary>
        /// The value that changed.
        /// </summary>
        public OcaMatrixCoordinate X
        {
            // Returns the x coordinate from the notification, not a fresh read from the device.
            get { return this.m_x; }
        }
    }


    /// <summary>
    /// Event arguments for YChanged routed events. Allows access
    /// to the event information.
    /// </summary>
    public sealed class OcaMatrixYChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sessionID">Session ID associated with event.</param>
        /// <param name="context">Context.</param>
        /// <param name="emitterONo">Object number of the event emitter.</param>
        /// <param name="y">Changed value.</param>
        /// <param name="changeType">Change type value.</param>
        internal OcaMatrixYChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaMatrixCoordinate y, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            // Stored once at construction, like the other values in this file.
            this.m_y = y;
        }

        /// <summary>
        /// Not changed after the constructor.
        /// </summary>
        OcaMatrixCoordinate m_y;

        /// <summary>
        /// The value that changed.
        /// </summary>
        public OcaMatrixCoordinate Y
        {
            // Returns the y coordinate from the notification, which may be out of date by the time
            // a handler reads it.
            get { return this.m_y; }
        }
    }


    /// <summary>
    /// Event arguments for XSizeChanged routed events. Allows access
    /// to the event information.
    /// </summary>
    public sealed class OcaMatrixXSizeChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sessionID">Session ID associated with event.</param>
        /// <param name="context">Context.</param>
        /// <param name="emitterONo">Object number of the event emitter.</param>
        /// <param name="xSize">Changed value.</param>
        /// <param name="changeType">Change type value.</param>
        internal OcaMatrixXSizeChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaMatrixCoordinate xSize, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            // Width of the matrix as reported in the notification.
            this.m_xSize = xSize;
        }

        /// <summary>
        /// Uses the coordinate type, so the size has the same 16-bit range as a cell index.
        /// </summary>
        OcaMatrixCoordinate m_xSize;

        /// <summary>
        /// The value that changed.
        /// </summary>
        public OcaMatrixCoordinate XSize
        {
            // Returns the value carried by the event, not a live query.
            get { return this.m_xSize; }
        }
    }


    /// <summary>
    /// Event arguments for YSizeChanged routed events. Allows access
    /// to the event information.
    /// </summary>
    public sealed class OcaMatrixYSizeChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sessionID">Session ID associated with event.</param>
        /// <param name="context">Context.</param>
        /// <param name="emitterONo">Object number of the event emitter.</param>
        /// <param name="ySize">Changed value.</param>
        /// <param name="changeType">Change type value.</param>
        internal OcaMatrixYSizeChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaMatrixCoordinate ySize, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            // Height of the matrix as reported in the notification.
            this.m_ySize = ySize;
        }

        /// <summary>
        /// Set only by the internal constructor.
        /// </summary>
        OcaMatrixCoordinate m_ySize;

        /// <summary>
        /// The value that changed.
        /// </summary>
        public OcaMatrixCoordinate YSize
        {
            // Returns the value from the notification.
            get { return this.m_ySize; }
        }
    }


    /// <summary>
    /// Event arguments for MembersChanged routed events. Allows access
    /// to the event information.
    /// </summary>
    public sealed class OcaMatrixMembersChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sessionID">Session ID associated with event.</param>
        /// <param name="context">Context.</param>
        /// <param name="emitterONo">Object number of the event emitter.</param>
        /// <param name="members">Changed value.</param>
        /// <param name="changeType">Change type value.</param>
        internal OcaMatrixMembersChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaList2D<OcaONo> members, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            // Stores the reference as given; the list is not copied, so a change made to it by the
            // event source or a handler is visible to every other handler.
            this.m_members = members;
        }

        /// <summary>
        /// Holds a two-dimensional list of member object numbers, one per cell.
        /// </summary>
        OcaList2D<OcaONo> m_members;

        /// <summary>
        /// The value that changed.
        /// </summary>
        public OcaList2D<OcaONo> Members
        {
            // Handlers should treat the returned list as read-only, since all of them share the
            // same instance.
            get { return this.m_members; }
        }
    }


    /// <summary>
    /// Event arguments for ProxyChanged routed events. Allows access
    /// to the event information.
    /// </summary>
    public sealed class OcaMatrixProxyChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sessionID">Session ID associated with event.</param>
        /// <param name="context">Context.</param>
        /// <param name="emitterONo">Object number of the event emitter.</param>
        /// <param name="proxy">Changed value.</param>
        /// <param name="changeType">Change type value.</param>
        internal OcaMatrixProxyChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaONo proxy, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            // Object number of the proxy as reported by the emitter.
            this.m_proxy = proxy;
        }

        /// <summary>
        /// Uses the object number type rather than a coordinate.
        /// </summary>
        OcaONo m_proxy;

        /// <summary>
        /// The value that changed.
        /// </summary>
        public OcaONo Proxy
        {
            // Returns the value carried by the event.
            get { return this.m_proxy; }
        }
    }


    /// <summary>
    /// Event arguments for PortsPerRowChanged routed events. Allows access
    /// to the event information.
    /// </summary>
    public sealed class OcaMatrixPortsPerRowChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sessionID">Session ID associated with event.</param>
        /// <param name="context">Context.</param>
        /// <param name="emitterONo">Object number of the event emitter.</param>
        /// <param name="portsPerRow">Changed value.</param>
        /// <param name="changeType">Change type value.</param>
        internal OcaMatrixPortsPerRowChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaUint8 portsPerRow, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            // One-byte count, so the value is between 0 and 255.
            this.m_portsPerRow = portsPerRow;
        }

        /// <summary>
        /// Set only by the internal constructor.
        /// </summary>
        OcaUint8 m_portsPerRow;

        /// <summary>
        /// The value that changed.
        /// </summary>
        public OcaUint8 PortsPerRow
        {
            // Returns the row port count from the notification.
            get { return this.m_portsPerRow; }
        }
    }


    /// <summary>
    /// Event arguments for PortsPerColumnChanged routed events. Allows access
    /// to the event information.
    /// </summary>
    public sealed class OcaMatrixPortsPerColumnChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sessionID">Session ID associated with event.</param>
        /// <param name="context">Context.</param>
        /// <param name="emitterONo">Object number of the event emitter.</param>
        /// <param name="portsPerColumn">Changed value.</param>
        /// <param name="changeType">Change type value.</param>
        internal OcaMatrixPortsPerColumnChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OcaUint8 portsPerColumn, OcaPropertyChangeType changeType) : base(sessionID, context, emitterONo, changeType)
        {
            // One-byte count with the same range as ports per row.
            this.m_portsPerColumn = portsPerColumn;
        }

        /// <summary>
        /// Set only by the internal constructor.
        /// </summary>
        OcaUint8 m_portsPerColumn;

        /// <summary>
        /// The value that changed.
        /// </summary>
        public OcaUint8 PortsPerColumn
        {
            // Returns the column port count from the notification.
            get { return this.m_portsPerColumn; }
        }
    }
}
