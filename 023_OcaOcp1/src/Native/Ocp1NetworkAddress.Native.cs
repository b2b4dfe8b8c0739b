/*
 * Wraps an OCP.1 network address, meaning host name or IP text plus a 16-bit port, as a native
 * OcaNetworkAddress record. The record's opaque blob is an encoded Ocp1NetworkAddressModel. New
 * encodes the two fields into that blob, and every read decodes the whole blob again through
 * Fields. The managed Oca.Ocp1.Ocp1NetworkAddress class hands the native pointer to its base class
 * and converts between OcaString/OcaUint16 and plain string/ushort.
 */
using System;

/// <summary>
/// Native half of Oca.Ocp1.Ocp1NetworkAddress: an OcaNetworkAddress block whose blob holds the OCP.1 address
/// (AES70-3: host name or IP address as OcaString, then the port as uint16).
/// </summary>
internal unsafe struct Ocp1NetworkAddress
{
    internal IntPtr Model;

    /// <summary>
    /// Decodes the entire blob on every call and caches nothing, so each property read pays for a
    /// full decode.
    /// </summary>
    internal static Ocp1NetworkAddressModel Fields(Ocp1NetworkAddress* native)
    {
        return NativeRecord.Decode<Ocp1NetworkAddressModel>(NativeRecords.Of<OcaNetworkAddressModel>(native).Value);
    }

    internal static ushort Port(Ocp1NetworkAddress* native)
    {
        return Fields(native).Port;
    }

    internal static Ocp1NetworkAddress* New(string destHostOrIPAddress, ushort port)
    {
        var fields = new Ocp1NetworkAddressModel { DestHostOrIPAddress = destHostOrIPAddress, Port = port };
        // Encode writes the fields in the order Io visits them, and that order becomes the blob
        // layout that Fields later decodes.
        return NativeRecords.New<Ocp1NetworkAddress>(new OcaNetworkAddressModel { Value = fields.Encode() });
    }
}

internal sealed class Ocp1NetworkAddressModel : NativeRecord
{
    internal string DestHostOrIPAddress = string.Empty;
    internal ushort Port;

    /// <summary>
    /// Io serves both encoding and decoding, so the order (string first, then port) is the blob
    /// format, and reordering it would misread every existing blob.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.Str(ref DestHostOrIPAddress);
        io.U16(ref Port);
    }
}

namespace Oca.Ocp1
{
    using Oca.Occ.DataTypes;

    public sealed partial class Ocp1NetworkAddress
    {
        internal unsafe Ocp1NetworkAddress(global::Ocp1NetworkAddress* value)
            : base((global::OcaNetworkAddress*)value)
        {
        }

        public unsafe Ocp1NetworkAddress(OcaString destHostOrIPAddress, OcaUint16 port)
            : base((global::OcaNetworkAddress*)global::Ocp1NetworkAddress.New(Text(destHostOrIPAddress), (ushort)port))
        {
        }

        public unsafe OcaString DestHostOrIPAddress
        {
            get
            {
                var result = new OcaString(global::Ocp1NetworkAddress.Fields((global::Ocp1NetworkAddress*)Native).DestHostOrIPAddress);
                // Keeps this wrapper reachable until the native block has been read, so the object
                // that holds Native cannot be collected in the middle of the read.
                GC.KeepAlive(this);
                return result;
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator ==(Ocp1NetworkAddress lhs, Ocp1NetworkAddress rhs)
        {
            // The casts send the comparison to the base type's operator rather than recursing into
            // this one.
            return (Oca.Occ.DataTypes.Network.OcaNetworkAddress)lhs == (Oca.Occ.DataTypes.Network.OcaNetworkAddress)rhs;
        }

        private static string Text(OcaString value)
        {
            // Casting to object makes this a reference null test that bypasses any == operator
            // OcaString defines; the exception names the constructor parameter that fed it.
            if (null == (object)value)
                throw new ArgumentNullException("destHostOrIPAddress");
            return value.ToString();
        }
    }
}
