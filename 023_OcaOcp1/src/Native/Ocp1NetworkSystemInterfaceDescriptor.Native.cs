/*
 * Exposes an OCP.1 network interface descriptor stored as a native
 * OcaNetworkSystemInterfaceDescriptor. The descriptor's system interface parameters blob is an
 * encoded Ocp1NetworkSystemInterfaceDescriptorModel. The native struct's static accessors and the
 * managed class's properties all go through Fields, which decodes the complete blob on each call.
 * The managed side turns the decoded strings into OcaString and the MAC bytes into an
 * OcaBlobFixedLen.
 */
using System;

/// <summary>
/// Native half of Oca.Ocp1.Ocp1NetworkSystemInterfaceDescriptor: an OcaNetworkSystemInterfaceDescriptor block whose
/// system interface parameters blob holds the interface's fields (Ocp1NetworkSystemInterfaceDescriptorModel).
/// </summary>
internal unsafe struct Ocp1NetworkSystemInterfaceDescriptor
{
    internal IntPtr Model;

    internal static Ocp1NetworkSystemInterfaceDescriptorModel Fields(Ocp1NetworkSystemInterfaceDescriptor* native)
    {
        return NativeRecord.Decode<Ocp1NetworkSystemInterfaceDescriptorModel>(NativeRecords.Of<OcaNetworkSystemInterfaceDescriptorModel>(native).SystemInterfaceParameters);
    }

    /// <summary>
    /// Each of these one-line accessors decodes the whole blob just to return one field, so reading
    /// several fields means several full decodes.
    /// </summary>
    internal static uint InterfaceIndex(Ocp1NetworkSystemInterfaceDescriptor* native) { return Fields(native).InterfaceIndex; }
    internal static byte SubnetMaskLength(Ocp1NetworkSystemInterfaceDescriptor* native) { return Fields(native).SubnetMaskLength; }
    internal static bool LinkUp(Ocp1NetworkSystemInterfaceDescriptor* native) { return Fields(native).LinkUp; }
    internal static ulong AdapterSpeed(Ocp1NetworkSystemInterfaceDescriptor* native) { return Fields(native).AdapterSpeed; }
    internal static Oca.Ocp1.Ocp1IPParametersType ParametersType(Ocp1NetworkSystemInterfaceDescriptor* native) { return Fields(native).ParametersType; }
    internal static Oca.Occ.DataTypes.Network.OcaNetworkLinkType LinkType(Ocp1NetworkSystemInterfaceDescriptor* native) { return Fields(native).LinkType; }
}

/// <summary>
/// Io defines the blob layout. The field initialisers give a fresh model empty strings and a zeroed
/// 6-byte MAC, so an unset field still encodes.
/// </summary>
internal sealed class Ocp1NetworkSystemInterfaceDescriptorModel : NativeRecord
{
    internal uint InterfaceIndex;
    internal byte SubnetMaskLength;
    internal bool LinkUp;
    internal ulong AdapterSpeed;
    internal Oca.Ocp1.Ocp1IPParametersType ParametersType;
    internal Oca.Occ.DataTypes.Network.OcaNetworkLinkType LinkType;
    internal string NetworkAddress = string.Empty;
    internal string DefaultGateway = string.Empty;
    internal string DnsServers = string.Empty;
    internal string DnsDomainName = string.Empty;
    internal string Hostname = string.Empty;
    internal byte[] MacAddress = new byte[6];

    /// <summary>
    /// Io is used for both reading and writing, so the order of these calls is the binary format,
    /// and moving one breaks compatibility with stored blobs.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U32(ref InterfaceIndex);
        io.U8(ref SubnetMaskLength);
        io.Bool(ref LinkUp);
        io.U64(ref AdapterSpeed);
        // ParametersType is coded with an explicit width of 2, while LinkType on the next line
        // uses Enum's default width.
        io.Enum(ref ParametersType, 2);
        io.Enum(ref LinkType);
        io.Str(ref NetworkAddress);
        io.Str(ref DefaultGateway);
        io.Str(ref DnsServers);
        io.Str(ref DnsDomainName);
        io.Str(ref Hostname);
        // The MAC is coded with a fixed length of 6.
        io.Bytes(ref MacAddress, 6);
    }
}

namespace Oca.Ocp1
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Network;

    public sealed partial class Ocp1NetworkSystemInterfaceDescriptor
    {
        internal unsafe Ocp1NetworkSystemInterfaceDescriptor(global::Ocp1NetworkSystemInterfaceDescriptor* value)
            : base((global::OcaNetworkSystemInterfaceDescriptor*)value)
        {
        }

        /// <summary>
        /// The getter decodes afresh on every access, so each public property below is an
        /// independent decode of the current blob.
        /// </summary>
        private unsafe global::Ocp1NetworkSystemInterfaceDescriptorModel Fields
        {
            get { return global::Ocp1NetworkSystemInterfaceDescriptor.Fields((global::Ocp1NetworkSystemInterfaceDescriptor*)Native); }
        }

        public OcaString NetworkAddress { get { return Text(Fields.NetworkAddress); } }
        public OcaString DefaultGateway { get { return Text(Fields.DefaultGateway); } }
        public OcaString DnsServers { get { return Text(Fields.DnsServers); } }
        public OcaString DnsDomainName { get { return Text(Fields.DnsDomainName); } }
        public OcaString Hostname { get { return Text(Fields.Hostname); } }

        public OcaBlobFixedLen MacAddress
        {
            get
            {
                byte[] mac = Fields.MacAddress;
                // Called after Fields has decoded, so the wrapper stays alive through the native
                // read.
                GC.KeepAlive(this);
                // The blob length comes from the decoded array, which is 6 bytes for a record
                // coded with the fixed length above.
                return new OcaBlobFixedLen((OcaUint16)(ushort)mac.Length, mac);
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator ==(Ocp1NetworkSystemInterfaceDescriptor lhs, Ocp1NetworkSystemInterfaceDescriptor rhs)
        {
            return (OcaNetworkSystemInterfaceDescriptor)lhs == (OcaNetworkSystemInterfaceDescriptor)rhs;
        }

        /// <summary>
        /// The argument is evaluated before Text runs, so KeepAlive here still comes after the
        /// native read in each property that uses it.
        /// </summary>
        private OcaString Text(string value)
        {
            GC.KeepAlive(this);
            return new OcaString(value);
        }
    }
}
