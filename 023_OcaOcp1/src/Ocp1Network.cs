/*
 * Exposes a native OCP.1 network agent to managed code. Each property and method casts Native to
 * the native Ocp1Network pointer, calls the matching native function, converts the result to an
 * OCA data type, and then calls GC.KeepAlive so the wrapper stays reachable until the native call
 * has returned. The UDP notification socket, its multicast group membership, the limit on
 * processed UDP event messages and session ID checks are all handled this way, with the outcome of
 * each operation returned as an OcaBoolean.
 */
using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;

namespace Oca.Ocp1
{
    /// <summary>
    /// [OCP.1 specific] Defines all generic networking parameters and functionality utilized when using the OCP.1 protocol
    /// </summary>
    [Obsolete("This control class is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public partial class Ocp1Network : Oca.Occ.ControlClasses.Agents.OcaNetwork
    {
        /// <summary>
        /// Casts the derived native pointer to the base OcaNetwork pointer so the base class holds
        /// it as Native; the members below cast it back to Ocp1Network.
        /// </summary>
        private protected unsafe Ocp1Network(global::Ocp1Network* native) : base((global::OcaNetwork*)native) { }

        protected Ocp1Network() { }

        public unsafe OcaUint16 UdpNotificationSocketPort
        {
            get
            {
                // Nothing is cached: every read of the port goes to the native object and converts
                // its value to OcaUint16.
                OcaUint16 tmp = (OcaUint16)global::Ocp1Network.UdpNotificationSocketPort((global::Ocp1Network*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaUint16 SecureListenSocketPort
        {
            get
            {
                OcaUint16 tmp = (OcaUint16)global::Ocp1Network.SecureListenSocketPort((global::Ocp1Network*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaUint16 InsecureListenSocketPort
        {
            get
            {
                OcaUint16 tmp = (OcaUint16)global::Ocp1Network.InsecureListenSocketPort((global::Ocp1Network*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaUint8 MaximumReceivedUdpEventMessagesProcessed
        {
            get
            {
                // The native limit is a byte, so it is converted to OcaUint8 with a range of 0 to
                // 255.
                OcaUint8 tmp = (OcaUint8)global::Ocp1Network.MaximumReceivedUdpEventMessagesProcessed((global::Ocp1Network*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaBoolean OpenUdpNotificationSocket(OcaUint16 port)
        {
            // The OcaUint16 port is cast to ushort for the native call, and the native bool is
            // converted to OcaBoolean on return.
            bool tmp = global::Ocp1Network.OpenUdpNotificationSocket((global::Ocp1Network*)Native, (ushort)port);
            GC.KeepAlive(this);
            return (OcaBoolean)tmp;
        }

        public unsafe OcaBoolean CloseUdpNotificationSocket()
        {
            bool tmp = global::Ocp1Network.CloseUdpNotificationSocket((global::Ocp1Network*)Native);
            GC.KeepAlive(this);
            return (OcaBoolean)tmp;
        }

        public unsafe OcaBoolean SetMaximumReceivedUdpEventMessagesProcessed(OcaUint8 maxEventsProcessed)
        {
            // The new limit is cast to byte, matching the OcaUint8 range the getter reports.
            bool tmp = global::Ocp1Network.SetMaximumReceivedUdpEventMessagesProcessed((global::Ocp1Network*)Native, (byte)maxEventsProcessed);
            GC.KeepAlive(this);
            return (OcaBoolean)tmp;
        }

        public unsafe OcaBoolean JoinUdpNotificationMulticastGroup(Ocp1NetworkAddress address)
        {
            // Checked before op_Implicit is called, since calling an instance method on null would
            // throw NullReferenceException instead of naming the parameter.
            if (null == (object)address)
            {
                throw new ArgumentNullException("address");
            }

            bool tmp = global::Ocp1Network.JoinUdpNotificationMulticastGroup((global::Ocp1Network*)Native, address.op_Implicit());
            // Both address and this are kept alive, because the native call reads each of them
            // through a raw pointer and not through a managed reference.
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

            bool tmp = global::Ocp1Network.LeaveUdpNotificationMulticastGroup((global::Ocp1Network*)Native, address.op_Implicit());
            GC.KeepAlive(address);
            GC.KeepAlive(this);
            return (OcaBoolean)tmp;
        }

        public unsafe OcaBoolean IsSessionIDValid(OcaSessionID sessionID)
        {
            // OcaSessionID is cast to ushort, so the native check receives a 16-bit session ID.
            bool tmp = global::Ocp1Network.IsSessionIDValid((global::Ocp1Network*)Native, (ushort)sessionID);
            GC.KeepAlive(this);
            return (OcaBoolean)tmp;
        }
    }
}
