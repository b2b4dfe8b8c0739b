/*
 * Wraps a native network system interface ID. Index, subnet mask length, link state, adapter speed
 * and IP parameter mode are read from native memory on every access. Equality ends in the ==
 * operator after a null test, and != negates it. GetHashCode XORs ten interface fields.
 * op_Implicit exposes the native pointer, and the explicit void* conversion builds a new wrapper
 * around one.
 */
using System;
using System.Runtime.InteropServices;
using Oca.Occ.DataTypes;

namespace Oca.Ocp1
{
    /// <summary>
    /// Specifies the type implicit conversion operators
    /// and value initialization operators constructors for the Ocp1NetworkSystemInterfaceID class.
    /// </summary>
    [Serializable]
    [Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public sealed partial class Ocp1NetworkSystemInterfaceID : Oca.Occ.DataTypes.Network.OcaNetworkSystemInterfaceID, IEquatable<Ocp1NetworkSystemInterfaceID>
    {
        public unsafe OcaUint32 InterfaceIndex
        {
            get
            {
                // Each read goes to native memory and converts the 32-bit result to OcaUint32.
                OcaUint32 tmp = (OcaUint32)global::Ocp1NetworkSystemInterfaceID.InterfaceIndex((global::Ocp1NetworkSystemInterfaceID*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaUint8 SubnetMaskLength
        {
            get
            {
                OcaUint8 tmp = (OcaUint8)global::Ocp1NetworkSystemInterfaceID.SubnetMaskLength((global::Ocp1NetworkSystemInterfaceID*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaBoolean LinkUp
        {
            get
            {
                // The native flag is converted to OcaBoolean before it is returned.
                OcaBoolean tmp = (OcaBoolean)global::Ocp1NetworkSystemInterfaceID.LinkUp((global::Ocp1NetworkSystemInterfaceID*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaUint64 AdapterSpeed
        {
            get
            {
                OcaUint64 tmp = (OcaUint64)global::Ocp1NetworkSystemInterfaceID.AdapterSpeed((global::Ocp1NetworkSystemInterfaceID*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe Ocp1IPParametersType IpParametersType
        {
            get
            {
                // The native call returns the Ocp1IPParametersType enum directly, so no conversion
                // is applied; the values are static_, dhcp, autoIp and unset.
                Ocp1IPParametersType tmp = global::Ocp1NetworkSystemInterfaceID.IpParametersType((global::Ocp1NetworkSystemInterfaceID*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // The as cast turns null and objects of other types into null, so the typed Equals
            // returns false for them.
            Ocp1NetworkSystemInterfaceID tmp = obj as Ocp1NetworkSystemInterfaceID;
            return Equals(tmp);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(Ocp1NetworkSystemInterfaceID other)
        {
            // A reference test through object, so a null other gives false without calling ==.
            bool tmp = null != (object)other;
            if (tmp)
            {
                tmp = ((this) == (other));
            }
            return tmp;
        }

        public sealed override int GetHashCode()
        {
            // Ten component hashes are XORed. Since XOR does not depend on order, e.g. 9 ^ 4 and 4
            // ^ 9 are both 13, the order of the terms does not change the result.
            int tmp = (InterfaceIndex.GetHashCode() ^ SubnetMaskLength.GetHashCode() ^ LinkUp.GetHashCode() ^ AdapterSpeed.GetHashCode() ^ IpParametersType.GetHashCode() ^ IpAddress.GetHashCode() ^ DefaultGateway.GetHashCode() ^ DnsServer.GetHashCode() ^ DnsDomainName.GetHashCode() ^ MacAddress.GetHashCode());
            // Keeps the wrapper alive until all ten reads, several of them native, have finished.
            GC.KeepAlive(this);
            return tmp;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::Ocp1NetworkSystemInterfaceID* op_Implicit()
        {
            return (global::Ocp1NetworkSystemInterfaceID*)Native;
        }

        public static unsafe explicit operator Ocp1NetworkSystemInterfaceID(void* value)
        {
            // No copy is made; the new instance wraps the caller's native memory.
            return new Ocp1NetworkSystemInterfaceID((global::Ocp1NetworkSystemInterfaceID*)value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Ocp1NetworkSystemInterfaceID lhs, Ocp1NetworkSystemInterfaceID rhs)
        {
            return !((lhs) == (rhs));
        }
    }
}
