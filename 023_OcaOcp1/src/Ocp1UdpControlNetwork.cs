/*
 * Exposes a native UDP control network object to managed code through two port getters and through
 * methods that open or close the UDP notification socket, join or leave a multicast group, and
 * test a session ID. Each member casts base.Native to the native type, makes one native call,
 * converts the result to an OCA type, and then calls GC.KeepAlive so the wrapper stays reachable
 * for the duration of the call. The multicast methods also pass the native pointer of an
 * Ocp1NetworkAddress and keep that argument alive as well.
 */
using Oca.Occ.ControlClasses.Networks;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;
using System;

namespace Oca.Ocp1
{
    /// <summary>
    /// Defines the OcaUdpControlNetwork object.
    /// </summary>
    public partial class Ocp1UdpControlNetwork
        : Oca.Occ.ControlClasses.Networks.OcaControlNetwork
    {
        #region Surcharged Constructor(s)
        /// <summary>
        /// Wraps an existing native object. The pointer is upcast so the base class can store it,
        /// and every member below casts base.Native back to this native type.
        /// </summary>
        private protected unsafe Ocp1UdpControlNetwork
        (
            global::Ocp1UdpControlNetwork* native
        )
            : base((global::OcaControlNetwork*)native)
        {
            //
        }

        /// <summary>
        /// Parameterless constructor for derived types; it runs the base parameterless constructor
        /// and supplies no native pointer itself.
        /// </summary>
        protected Ocp1UdpControlNetwork()
        {
            //
        }
        #endregion Surcharged Constructor(s)

        #region Public Properties
        public unsafe OcaUint16
        UdpNotificationSocketPort
        {
            /// <summary>
            /// Gets the IP socket port on which the device is listening for UDP commands and queries, and sending
            /// UDP notifications.
            /// </summary>
            get
            {
                // The native port value is converted to OcaUint16 before the keep-alive call ends
                // the pointer's use.
                OcaUint16 result = (OcaUint16)get_native_Ocp1UdpControlNetwork_UdpNotificationSocketPort((global::Ocp1UdpControlNetwork*)(base.Native));
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16
        InsecureListenSocketPort
        {
            /// <summary>
            /// Gets the IP socket port on which the device is listening for unsecure connections.
            /// </summary>
            get
            {
                OcaUint16 result = (OcaUint16)get_native_Ocp1UdpControlNetwork_InsecureListenSocketPort((global::Ocp1UdpControlNetwork*)(base.Native));
                GC.KeepAlive(this);
                return result;
            }
        }
        #endregion Public Properties

        #region Public Methods
        public unsafe OcaBoolean
        OpenUdpNotificationSocket
        (
            OcaUint16 port
        )
        {
            // The port crosses into native code as a raw ushort, and the native result comes back
            // converted to OcaBoolean.
            OcaBoolean result = (OcaBoolean)invoke_native_Ocp1UdpControlNetwork_OpenUdpNotificationSocket((global::Ocp1UdpControlNetwork*)(base.Native), (ushort)port);
            GC.KeepAlive(this);
            return result;
        }

        public unsafe OcaBoolean
        CloseUdpNotificationSocket()
        {
            OcaBoolean result = (OcaBoolean)invoke_native_Ocp1UdpControlNetwork_CloseUdpNotificationSocket((global::Ocp1UdpControlNetwork*)(base.Native));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe OcaBoolean
        JoinUdpNotificationMulticastGroup
        (
            Ocp1NetworkAddress address
        )
        {
            // A null address is rejected before any native call, because the native pointer is
            // read from it on the next line.
            if (null == address)
                throw new ArgumentNullException("address");

            OcaBoolean result = (OcaBoolean)invoke_native_Ocp1UdpControlNetwork_JoinUdpNotificationMulticastGroup((global::Ocp1UdpControlNetwork*)(base.Native), address.op_Implicit());
            // The address is kept alive as well, since only its raw pointer reaches native code
            // and nothing else would keep it reachable during the call.
            GC.KeepAlive(address);
            GC.KeepAlive(this);
            return result;
        }

        public unsafe OcaBoolean
        LeaveUdpNotificationMulticastGroup
        (
            Ocp1NetworkAddress address
        )
        {
            // Applies the same null check as the join method, for the same reason.
            if (null == address)
                throw new ArgumentNullException("address");

            OcaBoolean result = (OcaBoolean)invoke_native_Ocp1UdpControlNetwork_LeaveUdpNotificationMulticastGroup((global::Ocp1UdpControlNetwork*)(base.Native), address.op_Implicit());
            GC.KeepAlive(address);
            GC.KeepAlive(this);
            return result;
        }

        public unsafe OcaBoolean
        IsSessionIDValid
        (
            OcaSessionID sessionID
        )
        {
            // The session ID crosses into native code as a ushort.
            OcaBoolean result = (OcaBoolean)invoke_native_Ocp1UdpControlNetwork_IsSessionIDValid((global::Ocp1UdpControlNetwork*)(base.Native), (ushort)sessionID);
            GC.KeepAlive(this);
            return result;
        }

        #endregion Public Methods
    }
}
