/*
 * Reads the AES67 service ID's name from its native block. The blob of the
 * OcaApplicationNetworkServiceIDModel is decoded as UTF-8 into a new native OcaString, which the
 * managed ServiceName property wraps. Equality defers to the base service ID.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

/// <summary>Native half of Oca.Aes67.DataTypes.OcaMediaTransportNetworkAes67ServiceID: the base's block, whose blob is the service name (UTF-8).</summary>
internal struct OcaMediaTransportNetworkAes67ServiceID
{
    internal IntPtr Model;
}

internal static unsafe partial class NativeMethods
{
    internal static OcaString* GetAes67ServiceName(OcaMediaTransportNetworkAes67ServiceID* p)
    {
        // An empty blob gives an empty name. Invalid UTF-8 bytes become replacement characters
        // rather than an exception, as Encoding.UTF8.GetString does.
        return OcaString.New(Encoding.UTF8.GetString(NativeRecords.Of<OcaApplicationNetworkServiceIDModel>(p).Value));
    }
}

namespace Oca.Aes67.DataTypes
{
    using global::Oca.Occ.DataTypes.Network;

    public sealed unsafe partial class OcaMediaTransportNetworkAes67ServiceID
    {
        internal unsafe OcaMediaTransportNetworkAes67ServiceID(global::OcaMediaTransportNetworkAes67ServiceID* value)
            : base((global::OcaApplicationNetworkServiceID*)value)
        {
        }

        private OcaMediaTransportNetworkAes67ServiceID(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public global::Oca.Occ.DataTypes.OcaString ServiceName
        {
            get
            {
                var name = (global::Oca.Occ.DataTypes.OcaString)(void*)NativeMethods.GetAes67ServiceName((global::OcaMediaTransportNetworkAes67ServiceID*)Native);
                // Placed after the native call so the wrapper and its block stay reachable until
                // the name has been read.
                GC.KeepAlive(this);
                return name;
            }
        }

        public static bool operator ==(OcaMediaTransportNetworkAes67ServiceID lhs, OcaMediaTransportNetworkAes67ServiceID rhs)
        {
            // The casts make the base operator run instead of this one, which avoids recursion.
            return (OcaApplicationNetworkServiceID)lhs == (OcaApplicationNetworkServiceID)rhs;
        }
    }
}
