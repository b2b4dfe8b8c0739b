/*
 * Relays native property-change callbacks of a network agent to OcaEventRaise.Raise, with one
 * fixed event name per callback. Each callback passes the session ID, the context, the emitter
 * object number, a pointer to the new value and the change type. Each pointer is cast to IntPtr so
 * that only its address is forwarded. Nothing is decoded or stored here.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.DataTypes.Worker;
    partial class OcaNetworkEventHandler
    {
        /// <summary>
        /// Forwards all arguments to the base constructor without change.
        /// </summary>
        public OcaNetworkEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The node ID arrives as a pointer and only its address is passed on.
        /// </summary>
        internal unsafe void OnIDAdvertisedChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkNodeID* idAdvertised, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "IDAdvertisedChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)idAdvertised, changeType);

        /// <summary>
        /// The interface ID list stays in native memory; only its address reaches Raise.
        /// </summary>
        internal unsafe void OnSystemInterfacesChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkProxyOcaNetworkSystemInterfaceIDList* interfaces, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SystemInterfacesChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)interfaces, changeType);

        /// <summary>
        /// Has the same shape as OnSystemInterfacesChanged, but carries an object-number list of
        /// media ports.
        /// </summary>
        internal unsafe void OnMediaPortsChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkProxyOcaONoList* mediaPorts, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "MediaPortsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)mediaPorts, changeType);

        /// <summary>
        /// The statistics structure is passed by address; whatever reads it must do so through the
        /// IntPtr.
        /// </summary>
        internal unsafe void OnStatisticsChanged(ushort sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OcaNetworkStatistics* statistics, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StatisticsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)statistics, changeType);
    }
}
