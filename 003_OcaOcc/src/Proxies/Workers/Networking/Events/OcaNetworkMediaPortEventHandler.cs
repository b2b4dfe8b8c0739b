using System;
using System.Collections.Concurrent;

namespace Oca.Occ.Proxies.Workers.Networking.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.Proxies.Workers.Events;
    using Oca.Occ.Proxies.Workers.Networking;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.DataTypes;
    /// <summary>
    /// Implements an event handler that receives change notifications from an <see cref="OcaNetworkMediaPortProxy"/> instance.
    /// </summary>
    public partial class OcaNetworkMediaPortEventHandler : OcaWorkerEventHandler
    {
        #region Constructors
        /// <summary>
        /// Initializes an instance of the <see cref="OcaNetworkMediaPortEventHandler"/> class.
        /// </summary>
        /// <param name="objectNumber">The object's object number.</param>
        /// <param name="lockable">The object's lockable state (whether the object can be locked).</param>
        /// <param name="role">The object's user role string.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaNetworkMediaPortEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }
        #endregion

        #region Events

        #region NetworkChanged
        /// <summary>
        /// Handles notification of changes to the 'NetworkChanged' property.
        /// </summary>
        public event EventHandler<OcaNetworkMediaPortNetworkChangedEventArgs> NetworkChanged;

        /// <summary>
        /// Raises the 'NetworkChanged' property changed event.
        /// </summary>        
        /// <param name="sender">Sender Object</param>
        /// <param name="value">A <see cref="OcaNetworkMediaPortNetworkChangedEventArgs"/> containing the event data.</param> 
        protected void raise_NetworkChanged(Object sender,OcaNetworkMediaPortNetworkChangedEventArgs value)
        {
            // The delegate is copied to a local first so that a subscriber removed on another
            // thread between the null check and the call cannot leave a null delegate to be
            // invoked.
            EventHandler<OcaNetworkMediaPortNetworkChangedEventArgs> networkChanged = NetworkChanged;
            // With no subscribers the notification is dropped silently; nothing is queued for
            // handlers that subscribe later.
            if (networkChanged != null)
                networkChanged(sender, value);
        }
        #endregion

        #region IDAdvertisedChanged
        /// <summary>
        /// Handles notification of changes to the 'IDAdvertisedChanged' property.
        /// </summary>
        public event EventHandler<OcaNetworkMediaPortIDAdvertisedChangedEventArgs> IDAdvertisedChanged;

        /// <summary>
        /// Raises the 'IDAdvertisedChanged' property changed event.
        /// </summary>        
        /// <param name="sender">Sender Object</param>
        /// <param name="value">A <see cref="OcaNetworkMediaPortIDAdvertisedChangedEventArgs"/> containing the event data.</param> 
        protected void raise_IDAdvertisedChanged(Object sender,OcaNetworkMediaPortIDAdvertisedChangedEventArgs value)
        {
            // Copying to a local keeps the null check and the invocation on the same delegate even
            // if subscriptions change concurrently.
            EventHandler<OcaNetworkMediaPortIDAdvertisedChangedEventArgs> idAdvertisedChanged = IDAdvertisedChanged;
            if (idAdvertisedChanged != null)
                idAdvertisedChanged(sender, value);
        }
        #endregion

        #region SourceOrSinkChanged
        /// <summary>
        /// Handles notification of changes to the 'SourceOrSinkChanged' property.
        /// </summary>
        public event EventHandler<OcaNetworkMediaPortSourceOrSinkChangedEventArgs> SourceOrSinkChanged;

        /// <summary>
        /// Raises the 'SourceOrSinkChanged' property changed event.
        /// </summary>        
        /// <param name="sender">Sender Object</param>
        /// <param name="value">A <see cref="OcaNetworkMediaPortSourceOrSinkChangedEventArgs"/> containing the event data.</param> 
        protected void raise_SourceOrSinkChanged(Object sender,OcaNetworkMediaPortSourceOrSinkChangedEventArgs value)
        {
            // Reading the event once into a local avoids a race where the last handler
            // unsubscribes after the check but before the call.
            EventHandler<OcaNetworkMediaPortSourceOrSinkChangedEventArgs> sourceOrSinkChanged = SourceOrSinkChanged;
            if (sourceOrSinkChanged != null)
                sourceOrSinkChanged(sender, value);
        }
        #endregion

        #region MapChanged
        /// <summary>
        /// Handles notification of changes to the 'MapChanged' property.
        /// </summary>
        public event EventHandler<OcaNetworkMediaPortMapChangedEventArgs> MapChanged;

        /// <summary>
        /// Raises the 'MapChanged' property changed event.
        /// </summary>        
        /// <param name="sender">Sender Object</param>
        /// <param name="value">A <see cref="OcaNetworkMediaPortMapChangedEventArgs"/> containing the event data.</param> 
        protected void raise_MapChanged(Object sender,OcaNetworkMediaPortMapChangedEventArgs value)
        {
            // The local copy is the one that gets invoked, so a concurrent unsubscribe cannot turn
            // the call into a null dereference.
            EventHandler<OcaNetworkMediaPortMapChangedEventArgs> mapChanged = MapChanged;
            if (mapChanged != null)
                mapChanged(sender, value);
        }
        #endregion

        #region ConnectionsChanged
        /// <summary>
        /// Handles notification of changes to the 'ConnectionsChanged' property.
        /// </summary>
        public event EventHandler<OcaNetworkMediaPortConnectionsChangedEventArgs> ConnectionsChanged;

        /// <summary>
        /// Raises the 'ConnectionsChanged' property changed event.
        /// </summary>        
        /// <param name="sender">Sender Object</param>
        /// <param name="value">A <see cref="OcaNetworkMediaPortConnectionsChangedEventArgs"/> containing the event data.</param> 
        protected void raise_ConnectionsChanged(Object sender,OcaNetworkMediaPortConnectionsChangedEventArgs value)
        {
            // The same copy-then-check pattern as the other raisers; handlers run synchronously on
            // the thread that raised the notification.
            EventHandler<OcaNetworkMediaPortConnectionsChangedEventArgs> connectionsChanged = ConnectionsChanged;
            if (connectionsChanged != null)
                connectionsChanged(sender, value);
        }
        #endregion

        #region StatusChanged
        /// <summary>
        /// Handles notification of changes to the 'StatusChanged' property.
        /// </summary>
        public event EventHandler<OcaNetworkMediaPortStatusChangedEventArgs> StatusChanged;

        /// <summary>
        /// Raises the 'StatusChanged' property changed event.
        /// </summary>        
        /// <param name="sender">Sender Object</param>
        /// <param name="value">A <see cref="OcaNetworkMediaPortStatusChangedEventArgs"/> containing the event data.</param> 
        protected void raise_StatusChanged(Object sender,OcaNetworkMediaPortStatusChangedEventArgs value)
        {
            // Subscribers are invoked in order on the calling thread, and an exception from one
            // handler stops the rest and propagates to the caller.
            EventHandler<OcaNetworkMediaPortStatusChangedEventArgs> statusChanged = StatusChanged;
            if (statusChanged != null)
                statusChanged(sender, value);
        }
        #endregion

        #endregion
        #region Internal Members

        // Disable compiler warning in case this property isn't needed.
#pragma warning disable 67

        /// <summary>
        /// Invokes the appropriate code to handle a notification of changes to the 'NetworkChanged' property.
        /// </summary>
        /// <param name="sessionID">The session ID of the remote application which sent this notification.</param>
        /// <param name="context">The context for the command which generated this notification.</param>
        /// <param name="emitterONo">The emitter object of this notification.</param>
        /// <param name="network">The unmarshalled 'network' parameter.</param> 
        /// <param name="changeType">Specifies whether this notification is advising the current value or the effective value of the property.</param> 
        internal unsafe void InternalOnNetworkChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, uint network, OcaPropertyChangeType changeType)
        {
            // The pointer and raw numeric arguments come from the native layer and are handed on
            // unchanged; conversion to managed event args happens in OnNetworkChanged, not here.
            OnNetworkChanged(sessionID, context, emitterONo, network, changeType);
        }

        /// <summary>
        /// Invokes the appropriate code to handle a notification of changes to the 'IDAdvertisedChanged' property.
        /// </summary>
        /// <param name="sessionID">The session ID of the remote application which sent this notification.</param>
        /// <param name="context">The context for the command which generated this notification.</param>
        /// <param name="emitterONo">The emitter object of this notification.</param>
        /// <param name="idAdvertised">The unmarshalled 'idAdvertised' parameter.</param> 
        /// <param name="changeType">Specifies whether this notification is advising the current value or the effective value of the property.</param> 
        internal unsafe void InternalOnIDAdvertisedChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkMediaPortID* idAdvertised, OcaPropertyChangeType changeType)
        {
            // idAdvertised is a native pointer that is only passed through, so it must stay valid
            // for the whole synchronous call.
            OnIDAdvertisedChanged(sessionID, context, emitterONo, idAdvertised, changeType);
        }

        /// <summary>
        /// Invokes the appropriate code to handle a notification of changes to the 'SourceOrSinkChanged' property.
        /// </summary>
        /// <param name="sessionID">The session ID of the remote application which sent this notification.</param>
        /// <param name="context">The context for the command which generated this notification.</param>
        /// <param name="emitterONo">The emitter object of this notification.</param>
        /// <param name="sourceOrSink">The unmarshalled 'sourceOrSink' parameter.</param> 
        /// <param name="changeType">Specifies whether this notification is advising the current value or the effective value of the property.</param> 
        internal unsafe void InternalOnSourceOrSinkChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, OcaNetworkMediaSourceOrSink sourceOrSink, OcaPropertyChangeType changeType)
        {
            // This is a thin bridge from the native callback to the partial handler; sourceOrSink
            // is passed by value.
            OnSourceOrSinkChanged(sessionID, context, emitterONo, sourceOrSink, changeType);
        }

        /// <summary>
        /// Invokes the appropriate code to handle a notification of changes to the 'MapChanged' property.
        /// </summary>
        /// <param name="sessionID">The session ID of the remote application which sent this notification.</param>
        /// <param name="context">The context for the command which generated this notification.</param>
        /// <param name="emitterONo">The emitter object of this notification.</param>
        /// <param name="theMap">The unmarshalled 'theMap' parameter.</param> 
        /// <param name="changeType">Specifies whether this notification is advising the current value or the effective value of the property.</param> 
        internal unsafe void InternalOnMapChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkMediaPortProxyOcaUint16_OcaPortIDMap* theMap, OcaPropertyChangeType changeType)
        {
            // theMap points into native memory; any managed copy has to be made before this call
            // returns.
            OnMapChanged(sessionID, context, emitterONo, theMap, changeType);
        }

        /// <summary>
        /// Invokes the appropriate code to handle a notification of changes to the 'ConnectionsChanged' property.
        /// </summary>
        /// <param name="sessionID">The session ID of the remote application which sent this notification.</param>
        /// <param name="context">The context for the command which generated this notification.</param>
        /// <param name="emitterONo">The emitter object of this notification.</param>
        /// <param name="connections">The unmarshalled 'connections' parameter.</param> 
        /// <param name="changeType">Specifies whether this notification is advising the current value or the effective value of the property.</param> 
        internal unsafe void InternalOnConnectionsChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkMediaPortProxyOcaNetworkMediaConnectionList* connections, OcaPropertyChangeType changeType)
        {
            // connections is a native list pointer, valid only while this call is running.
            OnConnectionsChanged(sessionID, context, emitterONo, connections, changeType);
        }

        /// <summary>
        /// Invokes the appropriate code to handle a notification of changes to the 'StatusChanged' property.
        /// </summary>
        /// <param name="sessionID">The session ID of the remote application which sent this notification.</param>
        /// <param name="context">The context for the command which generated this notification.</param>
        /// <param name="emitterONo">The emitter object of this notification.</param>
        /// <param name="status">The unmarshalled 'status' parameter.</param> 
        /// <param name="changeType">Specifies whether this notification is advising the current value or the effective value of the property.</param> 
        internal unsafe void InternalOnStatusChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, OcaNetworkMediaPortStatus status, OcaPropertyChangeType changeType)
        {
            // status is passed by value, so unlike the pointer arguments it has no lifetime
            // concern.
            OnStatusChanged(sessionID, context, emitterONo, status, changeType);
        }
        // Restore compiler warning just in case we disabled it.
#pragma warning restore 67

        #endregion

        #region Protected
        /// <summary>
        /// Initializes an instance of the <see cref="OcaNetworkMediaPortEventHandler"/> class.
        /// </summary>
        /// <remarks>
        /// This constructor should only be called by derived classes that wish to control the eventHandler code themselves. If you simply wish to create a standard
        /// proxy, use the public version of this constructor.
        /// </remarks>
        protected OcaNetworkMediaPortEventHandler()
        {
        }
        #endregion
    }
}
