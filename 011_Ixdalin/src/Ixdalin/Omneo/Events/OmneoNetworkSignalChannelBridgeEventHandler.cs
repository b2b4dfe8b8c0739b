/*
** Version: 3.0.0.0
*/

using System;

namespace Ixdalin.Omneo.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Workers.Networking.Events;
    using Oca.Ocf.Interfaces;

    /// <summary>
    /// The Omneo network signal channel http bridge event data handler class. This event handler is an implementation
    /// of the OcaNetworkSignalChannelEventHandler class.
    /// </summary>
    public partial class OmneoNetworkSignalChannelBridgeEventHandler : OcaNetworkSignalChannelEventHandler
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="OmneoNetworkSignalChannelBridgeEventHandler"/> class from being created. This is
        /// necessary to ensure that the constructor is not used intentionally or otherwise to create new proxy instances.
        /// </summary>
        protected OmneoNetworkSignalChannelBridgeEventHandler() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OmneoNetworkSignalChannelBridgeEventHandler"/> class.
        /// </summary>
        /// <param name="objectNumber">The object number.</param>
        /// <param name="lockable">The initial lockable state.</param>
        /// <param name="role">The role string.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoNetworkSignalChannelBridgeEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }

        #endregion

        /// <summary>
        /// Occurs when the bridge connections property changes on the specified object.
        /// </summary>
        public event EventHandler<OmneoNetworkSignalChannelBridgeBridgeConnectionsChangedEventArgs> BridgeConnectionsChanged;

        /// <summary>
        /// Raises the bridge connections changed event on this object.
        /// </summary>
        /// <param name="value0">The event source.</param>
        /// <param name="value1">The event data.</param>
        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_BridgeConnectionsChanged(object value0, OmneoNetworkSignalChannelBridgeBridgeConnectionsChangedEventArgs value1)
        {
            // Copy the delegate to a local first, so an unsubscribe racing with this call cannot
            // cause a null dereference.
            EventHandler<OmneoNetworkSignalChannelBridgeBridgeConnectionsChangedEventArgs> bridgeConnectionsChangedHandler = BridgeConnectionsChanged;

            // With no subscribers the change is dropped.
            if (bridgeConnectionsChangedHandler == null)
            {
                return;
            }

            // Subscribers run on the calling thread in order, and an exception from one stops the
            // rest.
            bridgeConnectionsChangedHandler(value0, value1);
        }

        /// <summary>
        /// This method is intended to only be used internally by OCF.
        /// </summary>
        /// <param name="sessionID">The current session id.</param>
        /// <param name="context">The event context.</param>
        /// <param name="emitterONo">The emitter object number.</param>
        /// <param name="bridgeHosts">The bridge connections property.</param>
        /// <param name="changeType">The type of change that occurred.</param>
        internal unsafe void InternalOnBridgeConnectionsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, OmneoNetworkSignalChannelBridgeProxyOcaStringList* bridgeHosts, OcaPropertyChangeType changeType)
        {
            // bridgeHosts is a native list that is valid only for this call, so it must be copied
            // before the event is raised.
            OnBridgeConnectionsChanged(sessionID, context, emitterONo, bridgeHosts, changeType);
        }
    }
}
