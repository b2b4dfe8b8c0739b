/*
 * Exposes a native OCP.1 TCP control network to managed code through OcaControlNetwork, offering
 * the same members as Ocp1Network. Each property and method casts Native to the native
 * Ocp1TcpControlNetwork pointer, calls the matching native function, converts the result to an OCA
 * type, and calls GC.KeepAlive so the wrapper outlives the native call. The UDP notification
 * socket, its multicast membership, the limit on processed UDP event messages and session ID
 * checks go through this path, and the operations return an OcaBoolean for their outcome.
 */
using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Ocp1
{
    /// <summary>
    /// [OCP.1 specific] Defines all generic networking parameters and functionality utilized when using the OCP.1 protocol
    /// </summary>
    public partial class Ocp1TcpControlNetwork : Oca.Occ.ControlClasses.Networks.OcaControlNetwork
    {
        /// <summary>
        /// Casts the derived native pointer to the base OcaControlNetwork pointer for storage as
        /// Native; the members below cast it back.
        /// </summary>
        private protected unsafe Ocp1TcpControlNetwork(global::Ocp1TcpControlNetwork* native) : base((global::OcaControlNetwork*)native) { }

        protected Ocp1TcpControlNetwork() { }

        public unsafe OcaUint16 UdpNotificationSocketPort
        {
            get
            {
                // Nothing is cached; each read fetches the port from native memory and converts it
                // to OcaUint16.
                OcaUint16 tmp = (OcaUint16)global::Ocp1TcpControlNetwork.UdpNotificationSocketPort((global::Ocp1TcpControlNetwork*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaUint16 SecureListenSocketPort
        {
            get
            {
                OcaUint16 tmp = (OcaUint16)global::Ocp1TcpControlNetwork.SecureListenSocketPort((global::Ocp1TcpControlNetwork*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaUint16 InsecureListenSocketPort
        {
            get
            {
                OcaUint16 tmp = (OcaUint16)global::Ocp1TcpControlNetwork.InsecureListenSocketPort((global::Ocp1TcpControlNetwork*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaUint8 MaximumReceivedUdpEventMessagesProcessed
        {
            get
            {
                // Returned as OcaUint8, so the limit ranges from 0 to 255.
                OcaUint8 tmp = (OcaUint8)global::Ocp1TcpControlNetwork.MaximumReceivedUdpEventMessagesProcessed((global::Ocp1TcpControlNetwork*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaBoolean OpenUdpNotificationSocket(OcaUint16 port)
        {
            // The port is cast from OcaUint16 to ushort for the native call, and the native bool
            // is wrapped as OcaBoolean.
            bool tmp = global::Ocp1TcpControlNetwork.OpenUdpNotificationSocket((global::Ocp1TcpControlNetwork*)Native, (ushort)port);
            GC.KeepAlive(this);
            return (OcaBoolean)tmp;
        }

        public unsafe OcaBoolean CloseUdpNotificationSocket()
        {
            // Takes no argument; the native object itself holds which socket to close.
            bool tmp = global::Ocp1TcpControlNetwork.CloseUdpNotificationSocket((global::Ocp1TcpControlNetwork*)Native);
            GC.KeepAlive(this);
            return (OcaBoolean)tmp;
        }

        public unsafe OcaBoolean SetMaximumReceivedUdpEventMessagesProcessed(OcaUint8 maxEventsProcessed)
        {
            // The new limit is cast to byte, matching the OcaUint8 range the getter reports.
            bool tmp = global::Ocp1TcpControlNetwork.SetMaximumReceivedUdpEventMessagesProcessed((global::Ocp1TcpControlNetwork*)Native, (byte)maxEventsProcessed);
            GC.KeepAlive(this);
            return (OcaBoolean)tmp;
        }

        public unsafe OcaBoolean JoinUdpNotificationMulticastGroup(Ocp1NetworkAddress address)
        {
            // Checked first, since calling op_Implicit on null would throw NullReferenceException
            // without naming the parameter.
            if (null == (object)address)
            {
                throw new ArgumentNullException("address");
            }

            bool tmp = global::Ocp1TcpControlNetwork.JoinUdpNotificationMulticastGroup((global::Ocp1TcpControlNetwork*)Native, address.op_Implicit());
            // The address is kept alive as well, because the native call reads it through the raw
            // pointer from op_Implicit.
            GC.KeepAlive(address);
            GC.KeepAlive(this);
            return (OcaBoolean)tmp;
        }

        public unsafe OcaBoolean LeaveUdpNotificationMulticastGroup(Ocp1NetworkAddress address)
        {
            if (null == (object)address)
            {
                throw new ArgumentNullException("address");
            }

            bool tmp = global::Ocp1TcpControlNetwork.LeaveUdpNotificationMulticastGroup((global::Ocp1TcpControlNetwork*)Native, address.op_Implicit());
            GC.KeepAlive(address);
            GC.KeepAlive(this);
            return (OcaBoolean)tmp;
        }

        public unsafe OcaBoolean IsSessionIDValid(OcaSessionID sessionID)
        {
            // The session ID is cast to ushort, so the native check receives a 16-bit value.
            bool tmp = global::Ocp1TcpControlNetwork.IsSessionIDValid((global::Ocp1TcpControlNetwork*)Native, (ushort)sessionID);
            GC.KeepAlive(this);
            return (OcaBoolean)tmp;
        }
    }
}
