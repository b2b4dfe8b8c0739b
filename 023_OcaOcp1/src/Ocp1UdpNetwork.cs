/*
 * Exposes a native UDP network object, marked obsolete, through managed members that each make
 * exactly one native call. The members read the notification and insecure listen ports, open or
 * close the UDP notification socket, join or leave a multicast group, and test a session ID. Each
 * member casts base.Native to the native UDP network type, converts the native result to OcaUint16
 * or OcaBoolean, and calls GC.KeepAlive so the wrapper outlives the call. Address arguments are
 * null-checked and kept alive alongside the wrapper.
 */
using Oca.Occ.ControlClasses.Agents;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Ocf.Interfaces;
using System;

namespace Oca.Ocp1
{
    #region OCP 1 Control Classes

    // Define OcaUdpNetwork object.
    /// <summary>
    /// Defines the OcaUdpNetwork object.
    /// </summary>
    [Obsolete("This control class is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public partial class Ocp1UdpNetwork
        : Oca.Occ.ControlClasses.Agents.OcaNetwork
    {
        #region Surcharged Constructor(s)
        /// <summary>
        /// Stores an existing native object by upcasting its pointer for the base class. Members
        /// cast base.Native back to the UDP network type, so the pointer must really point to one.
        /// </summary>
        private protected unsafe Ocp1UdpNetwork
        (
            global::Ocp1UdpNetwork* native
        )
            : base((global::OcaNetwork*)native)
        {
            //
        }

        /// <summary>
        /// Constructor for derived types; no native pointer is passed in here.
        /// </summary>
        protected Ocp1UdpNetwork()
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
                // The value is read and converted before GC.KeepAlive, so the wrapper stays
                // reachable through the whole native read.
                OcaUint16 result = (OcaUint16)get_native_Ocp1UdpNetwork_UdpNotificationSocketPort((global::Ocp1UdpNetwork*)(base.Native));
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
                OcaUint16 result = (OcaUint16)get_native_Ocp1UdpNetwork_InsecureListenSocketPort((global::Ocp1UdpNetwork*)(base.Native));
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
            // Sends the port as a ushort and converts the native result to OcaBoolean.
            OcaBoolean result = (OcaBoolean)invoke_native_Ocp1UdpNetwork_OpenUdpNotificationSocket((global::Ocp1UdpNetwork*)(base.Native), (ushort)port);
            GC.KeepAlive(this);
            return result;
        }

        public unsafe OcaBoolean
        CloseUdpNotificationSocket()
        {
            // Takes no arguments; the native result alone decides the returned OcaBoolean.
            OcaBoolean result = (OcaBoolean)invoke_native_Ocp1UdpNetwork_CloseUdpNotificationSocket((global::Ocp1UdpNetwork*)(base.Native));
            GC.KeepAlive(this);
            return result;
        }

        public unsafe OcaBoolean
        JoinUdpNotificationMulticastGroup
        (
            Ocp1NetworkAddress address
        )
        {
            // A null address would fail when its native pointer is read below, so it is turned
            // into an ArgumentNullException first.
            if (null == address)
                throw new ArgumentNullException("address");

            OcaBoolean result = (OcaBoolean)invoke_native_Ocp1UdpNetwork_JoinUdpNotificationMulticastGroup((global::Ocp1UdpNetwork*)(base.Native), address.op_Implicit());
            // Keeps the address wrapper reachable, because native code receives only its raw
            // pointer.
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
            // The leave method needs the same null check and keep-alive order as the join method.
            if (null == address)
                throw new ArgumentNullException("address");

            OcaBoolean result = (OcaBoolean)invoke_native_Ocp1UdpNetwork_LeaveUdpNotificationMulticastGroup((global::Ocp1UdpNetwork*)(base.Native), address.op_Implicit());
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
            // Narrows the session ID to ushort for the native check.
            OcaBoolean result = (OcaBoolean)invoke_native_Ocp1UdpNetwork_IsSessionIDValid((global::Ocp1UdpNetwork*)(base.Native), (ushort)sessionID);
            GC.KeepAlive(this);
            return result;
        }

        #endregion Public Methods
    }

    #endregion OCP 1 Control Classes
}
