/*
 * Builds and reads OCP.1 network interface IDs stored as native OcaNetworkSystemInterfaceID
 * records. The record's system interface handle blob holds an encoded
 * Ocp1NetworkSystemInterfaceIDModel, and its network address is an Ocp1NetworkAddress holding the
 * interface's IP text with port 0. OfHost gathers the fields from the local machine's network
 * interfaces, and New encodes them into a new native record. The managed class can also copy an
 * existing generic record through CreateFromBase. Its properties decode the handle blob again on
 * each read.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;

/// <summary>
/// Native half of Oca.Ocp1.Ocp1NetworkSystemInterfaceID: an OcaNetworkSystemInterfaceID block whose system
/// interface handle blob holds the interface's fields (Ocp1NetworkSystemInterfaceIDModel) and whose network
/// address is the interface's IP address (Ocp1NetworkAddress, port 0).
/// </summary>
internal unsafe struct Ocp1NetworkSystemInterfaceID
{
    internal IntPtr Model;

    internal static Ocp1NetworkSystemInterfaceIDModel Fields(Ocp1NetworkSystemInterfaceID* native)
    {
        return NativeRecord.Decode<Ocp1NetworkSystemInterfaceIDModel>(NativeRecords.Of<OcaNetworkSystemInterfaceIDModel>(native).SystemInterfaceHandle);
    }

    internal static uint InterfaceIndex(Ocp1NetworkSystemInterfaceID* native) { return Fields(native).InterfaceIndex; }
    internal static byte SubnetMaskLength(Ocp1NetworkSystemInterfaceID* native) { return Fields(native).SubnetMaskLength; }
    internal static bool LinkUp(Ocp1NetworkSystemInterfaceID* native) { return Fields(native).LinkUp; }
    internal static ulong AdapterSpeed(Ocp1NetworkSystemInterfaceID* native) { return Fields(native).AdapterSpeed; }
    internal static Oca.Ocp1.Ocp1IPParametersType IpParametersType(Ocp1NetworkSystemInterfaceID* native) { return Fields(native).IpParametersType; }

    /// <summary>
    /// Encodes the model twice: whole, as the handle blob, and through its IpAddress alone, as the
    /// address blob. The port is left at its default of 0.
    /// </summary>
    internal static Ocp1NetworkSystemInterfaceID* New(Ocp1NetworkSystemInterfaceIDModel fields)
    {
        var address = new Ocp1NetworkAddressModel { DestHostOrIPAddress = fields.IpAddress };
        return NativeRecords.New<Ocp1NetworkSystemInterfaceID>(new OcaNetworkSystemInterfaceIDModel
        {
            SystemInterfaceHandle = fields.Encode(),
            MyNetworkAddress = new OcaNetworkAddressModel { Value = address.Encode() }
        });
    }

    /// <summary>The fields of the host's network interface with this (IPv4) index; only the index when there is none.</summary>
    internal static Ocp1NetworkSystemInterfaceIDModel OfHost(uint interfaceIndex)
    {
        // These starting values are what the caller gets when no interface matches: the given
        // index, type unset, empty strings and a zeroed MAC.
        var fields = new Ocp1NetworkSystemInterfaceIDModel { InterfaceIndex = interfaceIndex, IpParametersType = Oca.Ocp1.Ocp1IPParametersType.unset };
        foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
        {
            IPInterfaceProperties ip = nic.GetIPProperties();
            IPv4InterfaceProperties v4;
            // Interfaces whose IPv4 properties cannot be read throw NetworkInformationException
            // and are skipped rather than failing the whole search.
            try { v4 = ip.GetIPv4Properties(); }
            catch (NetworkInformationException) { continue; }
            // Matches on the IPv4 interface index, compared as uint.
            if (v4 == null || (uint)v4.Index != interfaceIndex)
                continue;
            // Only the first IPv4 unicast address is used. With none, the address, prefix length
            // and parameter type keep their defaults, but the remaining fields are still filled.
            UnicastIPAddressInformation unicast = ip.UnicastAddresses.FirstOrDefault(a => a.Address.AddressFamily == AddressFamily.InterNetwork);
            if (unicast != null)
            {
                fields.IpAddress = unicast.Address.ToString();
                fields.SubnetMaskLength = (byte)(unicast.IPv4Mask == null ? 0 : unicast.IPv4Mask.GetAddressBytes().Sum(b => Convert.ToString(b, 2).Count(c => c == '1')));
                fields.IpParametersType = v4.IsDhcpEnabled ? Oca.Ocp1.Ocp1IPParametersType.dhcp : Oca.Ocp1.Ocp1IPParametersType.static_;
            }
            fields.LinkUp = nic.OperationalStatus == OperationalStatus.Up;
            // A negative Speed is clamped to 0, and on platforms without Speed the field stays 0.
            try { fields.AdapterSpeed = (ulong)Math.Max(0L, nic.Speed); }
            catch (PlatformNotSupportedException) { }
            // Only the first gateway and the first DNS server are kept, with an empty string when
            // there are none.
            fields.DefaultGateway = ip.GatewayAddresses.Select(g => g.Address.ToString()).FirstOrDefault() ?? string.Empty;
            fields.DnsServer = ip.DnsAddresses.Select(d => d.ToString()).FirstOrDefault() ?? string.Empty;
            fields.DnsDomainName = ip.DnsSuffix ?? string.Empty;
            byte[] mac = nic.GetPhysicalAddress().GetAddressBytes();
            // A physical address that is not exactly 6 bytes is dropped, leaving the zeroed
            // default, so the fixed 6-byte coding always holds.
            if (mac.Length == 6)
                fields.MacAddress = mac;
            // Stops at the first interface that matches the index.
            break;
        }
        return fields;
    }
}

/// <summary>
/// Io defines the blob layout; defaults are empty strings and a 6-byte zero MAC.
/// </summary>
internal sealed class Ocp1NetworkSystemInterfaceIDModel : NativeRecord
{
    internal uint InterfaceIndex;
    internal byte SubnetMaskLength;
    internal bool LinkUp;
    internal ulong AdapterSpeed;
    internal Oca.Ocp1.Ocp1IPParametersType IpParametersType;
    internal string IpAddress = string.Empty;
    internal string DefaultGateway = string.Empty;
    internal string DnsServer = string.Empty;
    internal string DnsDomainName = string.Empty;
    internal byte[] MacAddress = new byte[6];

    /// <summary>
    /// The call order here is the binary format for both directions.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U32(ref InterfaceIndex);
        io.U8(ref SubnetMaskLength);
        io.Bool(ref LinkUp);
        io.U64(ref AdapterSpeed);
        // IpParametersType is coded with a width of 2; the MAC uses the fixed length 6.
        io.Enum(ref IpParametersType, 2);
        io.Str(ref IpAddress);
        io.Str(ref DefaultGateway);
        io.Str(ref DnsServer);
        io.Str(ref DnsDomainName);
        io.Bytes(ref MacAddress, 6);
    }
}

namespace Oca.Ocp1
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Network;

    public sealed partial class Ocp1NetworkSystemInterfaceID
    {
        internal unsafe Ocp1NetworkSystemInterfaceID(global::Ocp1NetworkSystemInterfaceID* value)
            : base((global::OcaNetworkSystemInterfaceID*)value)
        {
        }

        /// <summary>The host's network interface with this index.</summary>
        public unsafe Ocp1NetworkSystemInterfaceID(uint interfaceIndex)
            : base((global::OcaNetworkSystemInterfaceID*)global::Ocp1NetworkSystemInterfaceID.New(global::Ocp1NetworkSystemInterfaceID.OfHost(interfaceIndex)))
        {
        }

        /// <summary>Reads an OCP.1 system interface ID out of the generic one (e.g. from a device's GetSystemInterfaces).</summary>
        public static unsafe Ocp1NetworkSystemInterfaceID CreateFromBase(OcaNetworkSystemInterfaceID value)
        {
            if (null == (object)value)
                throw new ArgumentNullException("value");
            // Allocates a pointer-sized native block to match the single Model field, then copies
            // the generic record into it, so the result owns its own copy. value stays alive until
            // the copy has been made.
            var result = new Ocp1NetworkSystemInterfaceID((global::Ocp1NetworkSystemInterfaceID*)NativeRecords.Copy(NativeHeap.New((ulong)IntPtr.Size), value.op_Implicit()));
            GC.KeepAlive(value);
            return result;
        }

        /// <summary>
        /// Each getter decodes the full handle blob to return one string.
        /// </summary>
        public unsafe OcaString IpAddress { get { return Text(global::Ocp1NetworkSystemInterfaceID.Fields((global::Ocp1NetworkSystemInterfaceID*)Native).IpAddress); } }
        public unsafe OcaString DefaultGateway { get { return Text(global::Ocp1NetworkSystemInterfaceID.Fields((global::Ocp1NetworkSystemInterfaceID*)Native).DefaultGateway); } }
        public unsafe OcaString DnsServer { get { return Text(global::Ocp1NetworkSystemInterfaceID.Fields((global::Ocp1NetworkSystemInterfaceID*)Native).DnsServer); } }
        public unsafe OcaString DnsDomainName { get { return Text(global::Ocp1NetworkSystemInterfaceID.Fields((global::Ocp1NetworkSystemInterfaceID*)Native).DnsDomainName); } }

        public unsafe OcaBlobFixedLen MacAddress
        {
            get
            {
                byte[] mac = global::Ocp1NetworkSystemInterfaceID.Fields((global::Ocp1NetworkSystemInterfaceID*)Native).MacAddress;
                // Holds the wrapper alive until after the native decode.
                GC.KeepAlive(this);
                // The length is taken from the decoded array.
                return new OcaBlobFixedLen((OcaUint16)(ushort)mac.Length, mac);
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator ==(Ocp1NetworkSystemInterfaceID lhs, Ocp1NetworkSystemInterfaceID rhs)
        {
            return (OcaNetworkSystemInterfaceID)lhs == (OcaNetworkSystemInterfaceID)rhs;
        }

        private OcaString Text(string value)
        {
            GC.KeepAlive(this);
            return new OcaString(value);
        }
    }
}
