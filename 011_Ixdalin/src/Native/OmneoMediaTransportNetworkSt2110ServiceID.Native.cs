/*
 * Exposes the ST 2110 service name carried in an application network service ID. The static
 * ServiceName decodes the block's model value as one OCP.1 string. The managed wrapper's
 * ServiceName property passes its Native pointer to it, wraps the result in an OcaString and keeps
 * itself alive for the call. Its == operator defers to the base class's comparison.
 */
using System;

/// <summary>An OcaApplicationNetworkServiceID block whose blob holds the ST 2110 service name as OcaString.</summary>
internal unsafe struct OmneoMediaTransportNetworkSt2110ServiceID
{
    internal IntPtr Model;

    internal static string ServiceName(OmneoMediaTransportNetworkSt2110ServiceID* native)
    {
        string name = null;
        new Ocp1Io(NativeRecords.Of<OcaApplicationNetworkServiceIDModel>(native).Value).Str(ref name);
        return name;
    }
}

namespace Ixdalin.Omneo.DataTypes
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Network;

    public sealed partial class OmneoMediaTransportNetworkSt2110ServiceID
    {
        internal unsafe OmneoMediaTransportNetworkSt2110ServiceID(global::OmneoMediaTransportNetworkSt2110ServiceID* value)
            : base((global::OcaApplicationNetworkServiceID*)value)
        {
        }

        public unsafe OcaString ServiceName
        {
            get
            {
                var result = new OcaString(global::OmneoMediaTransportNetworkSt2110ServiceID.ServiceName((global::OmneoMediaTransportNetworkSt2110ServiceID*)Native));
                // Keeps the wrapper reachable until the native read finishes, so its block is not
                // released underneath it.
                GC.KeepAlive(this);
                return result;
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator ==(OmneoMediaTransportNetworkSt2110ServiceID lhs, OmneoMediaTransportNetworkSt2110ServiceID rhs)
        {
            // Casting both sides calls the base operator; without the casts this operator would
            // call itself without end.
            return (OcaApplicationNetworkServiceID)lhs == (OcaApplicationNetworkServiceID)rhs;
        }
    }
}
