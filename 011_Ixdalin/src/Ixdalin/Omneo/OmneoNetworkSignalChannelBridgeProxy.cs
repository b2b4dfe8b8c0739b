/*
** Version: 3.0.0.0
*/

using System;
using System.Runtime.CompilerServices;

namespace Ixdalin.Omneo
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Workers.Networking;
    using Oca.Ocf.Interfaces;
    using Ocp1 = Oca.Ocp1;

    /// <summary>
    /// The Omneo network signal channel http bridge proxy class. This object provides the ability to stream a
    /// channel to another device using http. 
    ///
    /// To begin streaming an output pin as a source for this device, <see cref="Oca.Occ.Proxies.Workers.Networking.OcaNetworkSignalChannelProxy.SetTransmitChannelPins"/>
    /// must first be used to configure the transmit pin properties.
    /// 
    /// When StartSending is called, this causes all connected remote interface instances to open a connection
    /// to this device. To determine the send duration, use either <see cref="Oca.Occ.Proxies.Workers.Networking.OcaNetworkSignalChannelProxy.StartSending"/> or use <see cref="Oca.Occ.Proxies.Workers.Networking.OcaNetworkSignalChannelProxy.SetDuration"/>
    /// to determine the duration after StartSending has been called.
    ///
    /// Calling StopSending will end the send transaction, prematurely or not, and close all connection between
    /// the interface instances and the device.
    /// 
    /// To begin streaming input pins as sinks to this device, <see cref="Oca.Occ.Proxies.Workers.Networking.OcaNetworkSignalChannelProxy.SetReceiveChannelPins"/>
    /// must first be used to configure the receive pin properties.
    /// 
    /// When StartReceiving is called, this causes the interface instance to open a port connections to the
    /// specified remote devices. To determine the receive duration, use either <see cref="Oca.Occ.Proxies.Workers.Networking.OcaNetworkSignalChannelProxy.StartReceiving"/>
    /// or use <see cref="Oca.Occ.Proxies.Workers.Networking.OcaNetworkSignalChannelProxy.SetDuration"/> to determine the duration after StartReceiving has been called.
    ///
    /// Calling StopReceiving will end the receive transaction, prematurely or not, and close all connections
    /// between the interface instances and the device.
    /// </summary>
    /// <seealso cref="Ixdalin.Omneo.Events.OmneoNetworkSignalChannelBridgeBridgeConnectionsChangedEventArgs"/>
    /// <seealso cref="Ixdalin.Omneo.Events.OmneoNetworkSignalChannelBridgeEventHandler"/>
    public partial class OmneoNetworkSignalChannelBridgeProxy : OcaNetworkSignalChannelProxy
    {
        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="OmneoNetworkSignalChannelBridgeProxy"/> class from being created. This is
        /// necessary to ensure that the constructor is not used intentionally or otherwise to create new proxy instances.
        /// </summary>
        /// <param name="controller">The controller.</param>
        protected OmneoNetworkSignalChannelBridgeProxy(IOcaCommandHandlerController controller) : base(controller)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OmneoNetworkSignalChannelBridgeProxy"/> class.
        /// </summary>
        /// <param name="sessionID">Representative of a device-managed connection with a controller. A SessionID of
        /// zero (0) is reserved for all commands and notifications that occur outside the scope of a particular
        /// client.</param>
        /// <param name="targetONo">The target object number.</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OmneoNetworkSignalChannelBridgeProxy(OcaSessionID sessionID, OcaONo targetONo) : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

        #endregion
        #region Public API

        #region Invokable methods
        #region StartSending
        #region StartSending
        /// <overloads>
        /// <summary>
        /// This command has three overloads. For more information, click on an overload below.
        /// </summary>
        /// <seealso cref="StartSending(Oca.Ocp1.Ocp1NetworkAddress,Oca.Occ.DataTypes.OcaUint8)"/>
        /// <seealso cref="AsyncStartSending(Oca.Ocp1.Ocp1NetworkAddress,Oca.Occ.DataTypes.OcaUint8)"/>
        /// </overloads>
        /// <summary>
        /// Initiates this device to be the source of a stream after calling SetTransmitChannelPins.
        /// </summary>
        /// <param name="host">The http bridge remote address to send the to.</param>
        /// <param name="pinIndex">The pin index of the specified port of the SetTransmitChannelPins to use.</param>
        /// <returns>OcaStatus representation of the transaction.</returns>
        /// <exception cref="ArgumentNullException">Thrown when one or more required arguments are null.</exception> 
        public unsafe OcaStatus StartSending(Ocp1.Ocp1NetworkAddress host, OcaUint8 pinIndex)
        {
            // Checked before any native call, so a null host fails in managed code instead of
            // passing a null pointer to native code.
            if (null == host)
            {
                throw new ArgumentNullException("host");
            }
            byte __result;
            // The converted address points into memory owned by host, so host must stay alive
            // until the native call returns.
            __result = OmneoNetworkSignalChannelBridgeProxy_StartSending((global::OmneoNetworkSignalChannelBridgeProxy*)Native, (Ocp1NetworkAddress*)host.op_Implicit(), pinIndex);
            // Without this, the garbage collector could collect host, and free its native memory,
            // while the native call is still using the pointer.
            GC.KeepAlive(host);
            // Keeps this proxy, and the object behind Native, alive for the whole native call.
            GC.KeepAlive(this);
            // The native status byte is cast straight to OcaStatus with no range check.
            return (OcaStatus)__result;
        }
        #endregion
        #region EndStartSending
        /// <overloads>
        /// <summary>
        /// This command has one overload. For more information, click on an overload below.
        /// </summary>
        /// <seealso cref="AsyncEndStartSending(Oca.Occ.DataTypes.OcaUint32)"/>
        /// <seealso cref="StartSending(Oca.Ocp1.Ocp1NetworkAddress,Oca.Occ.DataTypes.OcaUint8)"/>
        /// </overloads>
        /// <summary>
        /// This method is used to finish the start sending process once an asynchronous notification has been
        /// received.
        /// </summary>
        /// <param name="handle">The correlation id provided by the asynchronous notification.</param>
        /// <returns>OcaStatus representation of the transaction.</returns>
        public unsafe OcaStatus EndStartSending(OcaUint32 handle)
        {
            byte __result;
            // The handle comes from the asynchronous notification and must match the pending
            // StartSending; it is passed through unchecked.
            __result = OmneoNetworkSignalChannelBridgeProxy_EndStartSending((global::OmneoNetworkSignalChannelBridgeProxy*)Native, (uint)handle);
            // Keeps the native proxy from being finalized during the call.
            GC.KeepAlive(this);
            return (OcaStatus)__result;
        }
        #endregion
        #endregion
        #region StartReceiving
        #region StartReceiving
        /// <overloads>
        /// <summary>
        /// This command has three overloads. For more information, click on an overload below.
        /// </summary>
        /// <seealso cref="StartReceiving(Oca.Ocp1.Ocp1NetworkAddress,Oca.Occ.DataTypes.OcaUint16,Oca.Occ.DataTypes.OcaUint8)"/>
        /// <seealso cref="AsyncStartReceiving(Oca.Ocp1.Ocp1NetworkAddress,Oca.Occ.DataTypes.OcaUint16,Oca.Occ.DataTypes.OcaUint8)"/>
        /// </overloads>
        /// <summary>
        /// Initiates this device to be the receiver of a stream after calling SetReceiveChannelPins.
        /// </summary>
        /// <param name="host">The http bridge serve address to receive the stream from.</param>
        /// <param name="port">The port to accept the receive on.</param>
        /// <param name="pinIndex">The pin index of the port specified in SetReceiveChannelPins to use.</param>
        /// <returns>OcaStatus representation of the transaction.</returns>
        /// <exception cref="ArgumentNullException">Thrown when one or more required arguments are null.</exception> 
        public unsafe OcaStatus StartReceiving(Ocp1.Ocp1NetworkAddress host, OcaUint16 port, OcaUint8 pinIndex)
        {
            // Fails in managed code before any native pointer is made, so a null host never
            // reaches native code.
            if (null == host)
            {
                throw new ArgumentNullException("host");
            }
            byte __result;
            // Unlike StartSending this also passes a port, on which the receive is accepted.
            __result = OmneoNetworkSignalChannelBridgeProxy_StartReceiving((global::OmneoNetworkSignalChannelBridgeProxy*)Native, (Ocp1NetworkAddress*)host.op_Implicit(), port, pinIndex);
            // host owns the memory behind the converted pointer, so it must stay alive until the
            // native call returns.
            GC.KeepAlive(host);
            // Keeps the native proxy from being finalized during the call.
            GC.KeepAlive(this);
            return (OcaStatus)__result;
        }
        #endregion
        #region EndStartReceiving
        /// <overloads>
        /// <summary>
        /// This command has one overload. For more information, click on an overload below.
        /// </summary>
        /// <seealso cref="AsyncEndStartReceiving(Oca.Occ.DataTypes.OcaUint32)"/>
        /// <seealso cref="StartReceiving(Oca.Ocp1.Ocp1NetworkAddress,Oca.Occ.DataTypes.OcaUint16,Oca.Occ.DataTypes.OcaUint8)"/>
        /// </overloads>
        /// <summary>
        /// This method is used to finish the start receiving process once an asynchronous notification has been
        /// received.
        /// </summary>
        /// <param name="handle">The correlation id provided by the asynchronous notification.</param>
        /// <returns>OcaStatus representation of the transaction.</returns>
        public unsafe OcaStatus EndStartReceiving(OcaUint32 handle)
        {
            byte __result;
            // The handle correlates with the pending StartReceiving notification.
            __result = OmneoNetworkSignalChannelBridgeProxy_EndStartReceiving((global::OmneoNetworkSignalChannelBridgeProxy*)Native, (uint)handle);
            // Keeps the native proxy from being finalized during the call.
            GC.KeepAlive(this);
            return (OcaStatus)__result;
        }
        #endregion
        #endregion
        #region StopSending
        #region StopSending
        /// <overloads>
        /// <summary>
        /// This command has three overloads. For more information, click on an overload below.
        /// </summary>
        /// <seealso cref="StopSending(Oca.Ocp1.Ocp1NetworkAddress)"/>
        /// <seealso cref="AsyncStopSending(Oca.Ocp1.Ocp1NetworkAddress)"/>
        /// </overloads>
        /// <summary>
        /// Ends a send transaction, prematurely or not, closing all current remote connections to this device.
        /// </summary>
        /// <param name="host">The http bridge serve address to stop sending with.</param>
        /// <returns>OcaStatus representation of the transaction.</returns>
        /// <exception cref="ArgumentNullException">Thrown when one or more required arguments are null.</exception> 
        public unsafe OcaStatus StopSending(Ocp1.Ocp1NetworkAddress host)
        {
            // A null host is rejected before the native call.
            if (null == host)
            {
                throw new ArgumentNullException("host");
            }
            byte __result;
            // Stopping is addressed by host, so the address given must be the one used for
            // sending.
            __result = OmneoNetworkSignalChannelBridgeProxy_StopSending((global::OmneoNetworkSignalChannelBridgeProxy*)Native, (Ocp1NetworkAddress*)host.op_Implicit());
            // Keeps host and its native memory alive until the native call returns.
            GC.KeepAlive(host);
            GC.KeepAlive(this);
            return (OcaStatus)__result;
        }
        #endregion
        #region EndStopSending
        /// <overloads>
        /// <summary>
        /// This command has one overload. For more information, click on an overload below.
        /// </summary>
        /// <seealso cref="AsyncEndStopSending(Oca.Occ.DataTypes.OcaUint32)"/>
        /// <seealso cref="StopSending(Oca.Ocp1.Ocp1NetworkAddress)"/>
        /// </overloads>
        /// <summary>
        /// This method is used to finish the stop sending process once an asynchronous notification has been
        /// received.
        /// </summary>
        /// <param name="handle">The correlation id provided by the asynchronous notification.</param>
        /// <returns>OcaStatus representation of the transaction.</returns>
        public unsafe OcaStatus EndStopSending(OcaUint32 handle)
        {
            byte __result;
            // The handle correlates with the pending StopSending notification.
            __result = OmneoNetworkSignalChannelBridgeProxy_EndStopSending((global::OmneoNetworkSignalChannelBridgeProxy*)Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)__result;
        }
        #endregion
        #endregion
        #region StopReceiving
        #region StopReceiving
        /// <overloads>
        /// <summary>
        /// This command has two overloads. For more information, click on an overload below.
        /// </summary>
        /// <seealso cref="StopReceiving()"/>
        /// <seealso cref="AsyncStopReceiving()"/>
        /// </overloads>
        /// <summary>
        /// Ends a receive transaction, prematurely or not, closing all current remote connections to this device.
        /// </summary>
        /// <returns>OcaStatus representation of the transaction.</returns>
        public unsafe OcaStatus StopReceiving()
        {
            byte __result;
            // Takes no address, unlike StopSending; it ends all receive connections of this
            // object.
            __result = OmneoNetworkSignalChannelBridgeProxy_StopReceiving((global::OmneoNetworkSignalChannelBridgeProxy*)Native);
            // Keeps the native proxy from being finalized during the call.
            GC.KeepAlive(this);
            return (OcaStatus)__result;
        }
        #endregion
        #region EndStopReceiving
        /// <overloads>
        /// <summary>
        /// This command has one overload. For more information, click on an overload below.
        /// </summary>
        /// <seealso cref="AsyncEndStopReceiving(Oca.Occ.DataTypes.OcaUint32)"/>
        /// <seealso cref="StopReceiving()"/>
        /// </overloads>
        /// <summary>
        /// This method is used to finish the stop receiving process once an asynchronous notification has been
        /// received.
        /// </summary>
        /// <param name="handle">The correlation id provided by the asynchronous notification.</param>
        /// <returns>OcaStatus representation of the transaction.</returns>
        public unsafe OcaStatus EndStopReceiving(OcaUint32 handle)
        {
            byte __result;
            // The handle correlates with the pending StopReceiving notification.
            __result = OmneoNetworkSignalChannelBridgeProxy_EndStopReceiving((global::OmneoNetworkSignalChannelBridgeProxy*)Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)__result;
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
