/*
 * Wraps a native network system interface descriptor. Interface index, subnet mask length, link
 * state, adapter speed, IP parameter mode and link type are read from native memory on every
 * access. Equality follows the pattern of the other wrappers: both Equals overloads test for null,
 * then use the == operator, and != negates it. GetHashCode XORs twelve descriptor fields,
 * op_Implicit returns the native pointer, and the explicit void* conversion wraps an existing
 * native descriptor.
 */
using System;
using System.Runtime.InteropServices;
using Oca.Occ.DataTypes;

namespace Oca.Ocp1
{
    /// <summary>
    /// Specifies the type implicit conversion operators
    /// and value initialization operators constructors for the Ocp1NetworkSystemInterfaceDescriptor class.
    /// </summary>
    [Serializable]
    public sealed partial class Ocp1NetworkSystemInterfaceDescriptor : Oca.Occ.DataTypes.Network.OcaNetworkSystemInterfaceDescriptor, IEquatable<Ocp1NetworkSystemInterfaceDescriptor>
    {
        public unsafe OcaUint32 InterfaceIndex
        {
            get
            {
                // The interface index comes back as a 32-bit value and is converted to OcaUint32;
                // the wrapper is kept alive until the conversion is done.
                OcaUint32 tmp = (OcaUint32)global::Ocp1NetworkSystemInterfaceDescriptor.InterfaceIndex((global::Ocp1NetworkSystemInterfaceDescriptor*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaUint8 SubnetMaskLength
        {
            get
            {
                OcaUint8 tmp = (OcaUint8)global::Ocp1NetworkSystemInterfaceDescriptor.SubnetMaskLength((global::Ocp1NetworkSystemInterfaceDescriptor*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaBoolean LinkUp
        {
            get
            {
                // The native flag is converted to OcaBoolean, so callers get the OCA boolean type
                // and not a plain bool.
                OcaBoolean tmp = (OcaBoolean)global::Ocp1NetworkSystemInterfaceDescriptor.LinkUp((global::Ocp1NetworkSystemInterfaceDescriptor*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe OcaUint64 AdapterSpeed
        {
            get
            {
                // Adapter speed is a 64-bit value, converted to OcaUint64 with no scaling applied
                // here.
                OcaUint64 tmp = (OcaUint64)global::Ocp1NetworkSystemInterfaceDescriptor.AdapterSpeed((global::Ocp1NetworkSystemInterfaceDescriptor*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe Ocp1IPParametersType ParametersType
        {
            get
            {
                // No cast is needed, because the native call already returns Ocp1IPParametersType,
                // whose values are static_, dhcp, autoIp and unset.
                Ocp1IPParametersType tmp = global::Ocp1NetworkSystemInterfaceDescriptor.ParametersType((global::Ocp1NetworkSystemInterfaceDescriptor*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        public unsafe Oca.Occ.DataTypes.Network.OcaNetworkLinkType LinkType
        {
            get
            {
                // The link type likewise comes back from the native call already as
                // OcaNetworkLinkType.
                Oca.Occ.DataTypes.Network.OcaNetworkLinkType tmp = global::Ocp1NetworkSystemInterfaceDescriptor.LinkType((global::Ocp1NetworkSystemInterfaceDescriptor*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // A null argument or an object of another type becomes null, so the typed Equals
            // returns false.
            Ocp1NetworkSystemInterfaceDescriptor tmp = obj as Ocp1NetworkSystemInterfaceDescriptor;
            return Equals(tmp);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(Ocp1NetworkSystemInterfaceDescriptor other)
        {
            // The test goes through object so that a null other returns false before == is
            // reached.
            bool tmp = null != (object)other;
            if (tmp)
            {
                tmp = ((this) == (other));
            }
            return tmp;
        }

        public sealed override int GetHashCode()
        {
            // Twelve component hashes are XORed, e.g. 6 ^ 3 = 5 for the first two. The six getters
            // declared above each make a native call, so one hash costs several native reads.
            int tmp = (InterfaceIndex.GetHashCode() ^ SubnetMaskLength.GetHashCode() ^ LinkUp.GetHashCode() ^ AdapterSpeed.GetHashCode() ^ NetworkAddress.GetHashCode() ^ MacAddress.GetHashCode() ^ DnsDomainName.GetHashCode() ^ DnsServers.GetHashCode() ^ DefaultGateway.GetHashCode() ^ Hostname.GetHashCode() ^ ParametersType.GetHashCode() ^ LinkType.GetHashCode());
            // Placed after all twelve reads so the wrapper cannot be collected while any of them
            // is still using Native.
            GC.KeepAlive(this);
            return tmp;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::Ocp1NetworkSystemInterfaceDescriptor* op_Implicit()
        {
            return (global::Ocp1NetworkSystemInterfaceDescriptor*)Native;
        }

        public static unsafe explicit operator Ocp1NetworkSystemInterfaceDescriptor(void* value)
        {
            // Wraps the given pointer as is; it shares the caller's native descriptor.
            return new Ocp1NetworkSystemInterfaceDescriptor((global::Ocp1NetworkSystemInterfaceDescriptor*)value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Ocp1NetworkSystemInterfaceDescriptor lhs, Ocp1NetworkSystemInterfaceDescriptor rhs)
        {
            return !((lhs) == (rhs));
        }
    }
}
