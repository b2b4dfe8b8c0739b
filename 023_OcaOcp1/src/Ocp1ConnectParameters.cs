/*
 * Wraps a native OCP.1 connect-parameters object and exposes its port, socket protocol type,
 * security flag, and the lengths and bytes of a pre-shared key and a client certificate. Every
 * getter reads through the pointer held in base.Native, converts the result to an OCA type and
 * then calls GC.KeepAlive. The two byte getters pair a native buffer pointer with a separate
 * length property and copy that many bytes into a managed array. GetHashCode combines all these
 * values with inherited settings. The two conversion members move between the wrapper and its raw
 * native pointer.
 */
using Oca.HostInterface.Interfaces;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Helpers;
using Oca.Ocf;
using System;
using System.Runtime.CompilerServices;

namespace Oca.Ocp1
{
    /// <summary>
    /// Defines the Ocp1ConnectParameters type.
    /// </summary>
    public sealed partial class
    Ocp1ConnectParameters
        : Oca.Ocf.OcaConnectParameters
    {
        #region Public Properties
        public unsafe OcaUint16
        Port
        {
            get
            {
                OcaUint16 result = (OcaUint16)get_native_Ocp1ConnectParameters_Port((global::Ocp1ConnectParameters*)(base.Native));
                // Keeps this wrapper reachable until the native read has returned, so it cannot be
                // collected while the pointer taken from base.Native is still in use; every member
                // below repeats this step.
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe SocketNetworkProtocolType
        SocketProtocolType
        {
            get
            {
                SocketNetworkProtocolType result = get_native_Ocp1ConnectParameters_SocketProtocolType((global::Ocp1ConnectParameters*)(base.Native));
                GC.KeepAlive(this);
                return (SocketNetworkProtocolType)result;
            }
        }

        public unsafe OcaBoolean
        IsSecure
        {
            get
            {
                OcaBoolean result = (OcaBoolean)get_native_Ocp1ConnectParameters_IsSecure((global::Ocp1ConnectParameters*)(base.Native));
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16
        PskLength
        {
            get
            {
                OcaUint16 result = (OcaUint16)get_native_Ocp1ConnectParameters_PskLength((global::Ocp1ConnectParameters*)(base.Native));
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Returns a managed copy of the key bytes, so callers never hold the native pointer.
        /// </summary>
        public unsafe OcaUint8[]
        GetPsk()
        {
            byte* values = invoke_native_Ocp1ConnectParameters_GetPsk((global::Ocp1ConnectParameters*)(base.Native));
            OcaUint16 pskLength = PskLength;
            // The copy length comes from PskLength and not from the buffer itself, so the native
            // buffer must hold at least that many bytes. A length of 16 yields a 16-element array.
            OcaUint8[] result = Oca.Occ.DataTypes.Helpers.BufferHelpers.Copy(values, (ushort)pskLength);
            GC.KeepAlive(this);
            return result;
        }

        public unsafe OcaUint16
        ClientCrtLength
        {
            get
            {
                OcaUint16 result = (OcaUint16)get_native_Ocp1ConnectParameters_ClientCrtLength((global::Ocp1ConnectParameters*)(base.Native));
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Works like GetPsk, except that the byte count is taken from ClientCrtLength.
        /// </summary>
        public unsafe OcaUint8[]
        GetClientCrt()
        {
            byte* values = invoke_native_Ocp1ConnectParameters_GetClientCrt((global::Ocp1ConnectParameters*)(base.Native));
            OcaUint16 clientCrtLength = ClientCrtLength;
            OcaUint8[] result = Oca.Occ.DataTypes.Helpers.BufferHelpers.Copy(values, (ushort)clientCrtLength);
            GC.KeepAlive(this);
            return result;
        }
        #endregion Public Properties

        #region Public Methods
        /// <summary>
        /// XORs the hash codes of the scalar and inherited settings, then folds in at most the
        /// first 10 bytes of the key and of the certificate. Objects whose key or certificate
        /// differ only after the tenth byte therefore hash alike.
        /// </summary>
        public sealed override int
        GetHashCode()
        {
            OcaUint16 port = this.Port;
            OcaBoolean isSecure = this.IsSecure;
            OcaUint16 pskLength = this.PskLength;
            OcaUint16 clientCrtLength = this.ClientCrtLength;
            int result = SocketProtocolType.GetHashCode() ^
                         DestHostOrIPAddress.GetHashCode() ^
                         ServiceBrowser.GetHashCode() ^
                         DeviceName.GetHashCode() ^
                         PskIdentity.GetHashCode() ^
                         CrtPath.GetHashCode() ^
                         clientCrtLength.GetHashCode() ^
                         pskLength.GetHashCode() ^
                         isSecure.GetHashCode() ^
                         port.GetHashCode();
            OcaUint8[] psk = GetPsk();
            int index = 0;
            // Without this guard, the do-while would make one pass on an empty array and index
            // element 0. For a 3-byte key the loop XORs indices 0, 1 and 2; for a 40-byte key it
            // XORs only indices 0 through 9.
            if (0 < Math.Min(10, psk.Length))
                do
                {
                    result = result ^ psk[index++].GetHashCode();
                } while (index < Math.Min(10, psk.Length));
            // The certificate bytes are folded into the same running result, with the index reset
            // to 0.
            OcaUint8[] cert = GetClientCrt();
            index = 0;
            if (0 < Math.Min(10, cert.Length))
                do
                {
                    result = result ^ cert[index++].GetHashCode();
                } while (index < Math.Min(10, cert.Length));
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Internal accessor that returns the raw native pointer. SpecialName gives it the
        /// conversion-operator name, yet as a parameterless instance method it is called like any
        /// other method, as address.op_Implicit() is in the network classes.
        /// </summary>
        [SpecialName]
        internal unsafe global::Ocp1ConnectParameters*
        op_Implicit()
        {
            return (global::Ocp1ConnectParameters*)base.Native;
        }

        /// <summary>
        /// Wraps an arbitrary native pointer in a new managed instance. The pointer is not checked
        /// here, and each conversion creates a separate wrapper.
        /// </summary>
        public static unsafe explicit operator
        Ocp1ConnectParameters
        (
            void* value
        )
        {
            return new Ocp1ConnectParameters((global::Ocp1ConnectParameters*)value);
        }
        #endregion Public Methods
    }
}
