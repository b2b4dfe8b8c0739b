/*
 * Describes a command handler with keep-alive and connection events, an Initialize/Shutdown
 * lifecycle and per-session reader and writer lookup. The controller variant adds heartbeat
 * settings and Connect, which yields an OcaSessionID of the kind that GetReader, GetWriter,
 * Disconnect and IsSessionIDValid take.
 */
using System;

namespace Oca.Ocf.Interfaces
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public interface IOcaCommandHandler
    {
        event EventHandler<KeepAliveReceivedEventArgs> KeepAliveReceived;
        event EventHandler<ConnectionEstablishedEventArgs> ConnectionEstablished;
        event EventHandler<ConnectionLostEventArgs> ConnectionLost;

        /// <summary>
        /// Takes the maximum local buffer size and reports success as an OcaBoolean.
        /// </summary>
        OcaBoolean Initialize(OcaUint32 maxLocalBufferSize);
        void Shutdown();
        OcaReader GetReader(OcaSessionID sessionID);
        OcaWriter GetWriter(OcaSessionID sessionID);

        OcaUint32 RunTimeout { get; set; }
    }

    public interface IOcaCommandHandlerController : IOcaCommandHandler
    {
        OcaUint16 HeartbeatTime { get; set; }
        OcaUint32 HeartbeatTimeInMilliseconds { get; set; }

        OcaSessionID Connect(OcaONo networkONo, OcaConnectParameters connectParameters);
        OcaBoolean Disconnect(OcaSessionID sessionID);
        OcaBoolean IsSessionIDValid(OcaSessionID sessionID);
    }
}
