/*
 * Gives the controller a managed face over a native block whose model slot holds an
 * Ocp1ControllerEngine. The heartbeat properties read and write that engine's
 * HeartbeatMilliseconds, and Connect, Disconnect and IsSessionIDValid pass session IDs through as
 * ushort.
 */
namespace Oca.Ocf
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public sealed partial class OcaCommandHandlerController
    {
        /// <summary>The native controller, as the proxies hold it.</summary>
        internal unsafe global::IOcaCommandHandlerController* Native
        {
            get { return (global::IOcaCommandHandlerController*)m_native; }
        }

        private unsafe global::Ocp1ControllerEngine Engine
        {
            get { return ((global::OcaCommandHandlerController*)m_native)->Engine; }
        }

        /// <summary>In seconds.</summary>
        public OcaUint16 HeartbeatTime
        {
            // Integer division drops the remainder, so 2500 ms reads as 2 seconds.
            get { return (OcaUint16)(ushort)(Engine.HeartbeatMilliseconds / 1000u); }
            // Seconds are widened to uint before multiplying, so 65535 s becomes 65535000 ms
            // without overflow; Connect reads the value when it opens a session.
            set { Engine.HeartbeatMilliseconds = (ushort)value * 1000u; }
        }

        public OcaUint32 HeartbeatTimeInMilliseconds
        {
            get { return (OcaUint32)Engine.HeartbeatMilliseconds; }
            set { Engine.HeartbeatMilliseconds = (uint)value; }
        }

        /// <summary>Opens a session with the OCP.1 connect parameters; OcaSessionID.Invalid when it fails.</summary>
        public unsafe OcaSessionID Connect(OcaONo networkONo, OcaConnectParameters connectParameters)
        {
            if (null == connectParameters)
                throw new System.ArgumentNullException("connectParameters");
            var p = NativeHeap.Get<global::Ocp1ConnectParametersModel>(connectParameters.op_Implicit());
            // A parameters model not found on the native heap yields 0, the same ID the engine
            // returns on failure. Any socket type other than TCP is passed as UDP.
            ushort id = null == p ? (ushort)0 : Engine.Connect(p.DestHostOrIPAddress, p.Port,
                                      p.SocketProtocolType != Oca.HostInterface.Interfaces.SocketNetworkProtocolType.Tcp, p.IsSecure, p.PskIdentity, p.Psk);
            // Keeps connectParameters reachable until the native model has been read.
            System.GC.KeepAlive(connectParameters);
            return (OcaSessionID)id;
        }

        public OcaBoolean Disconnect(OcaSessionID sessionID)
        {
            return (OcaBoolean)Engine.Disconnect((ushort)sessionID);
        }

        public OcaBoolean IsSessionIDValid(OcaSessionID sessionID)
        {
            return (OcaBoolean)Engine.IsSessionIDValid((ushort)sessionID);
        }
    }
}
