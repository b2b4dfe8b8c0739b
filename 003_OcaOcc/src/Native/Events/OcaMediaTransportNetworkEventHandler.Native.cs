
/*
 * Forwards native callbacks for a media transport network to OcaEventRaise.Raise, each tagged with
 * its own event name. Pointers to native lists, connectors and status are cast to IntPtr so only
 * their addresses travel on, while enum arguments pass as values. The connector callbacks carry an
 * extra changedElement argument, and the status callback carries no change type.
 */
namespace Oca.Occ.Proxies.Networks.Events
{
    using global::System.Collections.ObjectModel;
    using global::System;
    using global::System.Runtime.CompilerServices;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network.MediaConnector;
    using Oca.Occ.Proxies.Events;
    partial class OcaMediaTransportNetworkEventHandler
    {
        /// <summary>
        /// Passes every argument straight to the base constructor; this part of the class adds
        /// nothing else.
        /// </summary>
        public OcaMediaTransportNetworkEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// Both pointers become IntPtr values; the port list itself is neither read nor copied
        /// here.
        /// </summary>
        internal unsafe void OnPortsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaMediaTransportNetworkProxyOcaPortList* ports, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "PortsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)ports, changeType);

        /// <summary>
        /// changedElement comes after changeType, so the argument order differs from the plain
        /// property callbacks.
        /// </summary>
        internal unsafe void OnSourceConnectorChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaMediaSourceConnector* sourceConnector, OcaPropertyChangeType changeType, OcaMediaConnectorElement changedElement)
            => OcaEventRaise.Raise(this, "SourceConnectorChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)sourceConnector, changeType, changedElement);

        /// <summary>
        /// Mirrors OnSourceConnectorChanged, with a sink connector pointer in place of the source
        /// one.
        /// </summary>
        internal unsafe void OnSinkConnectorChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaMediaSinkConnector* sinkConnector, OcaPropertyChangeType changeType, OcaMediaConnectorElement changedElement)
            => OcaEventRaise.Raise(this, "SinkConnectorChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)sinkConnector, changeType, changedElement);

        /// <summary>
        /// Has no changeType argument, so Raise receives four values after the name instead of
        /// five.
        /// </summary>
        internal unsafe void OnConnectorStatusChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaMediaConnectorStatus* connectorStatus)
            => OcaEventRaise.Raise(this, "ConnectorStatusChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)connectorStatus);
    }
}
