/*
 * Reads the OCP.1 service ID out of a native service ID block and wraps it for the managed class,
 * whose equality defers to the base OcaApplicationNetworkServiceID.
 */
using System;

/// <summary>Native half of Oca.Ocp1.Ocp1ApplicationNetworkServiceID: an OcaApplicationNetworkServiceID block whose blob holds the service ID as OcaString.</summary>
internal unsafe struct Ocp1ApplicationNetworkServiceID
{
    internal IntPtr Model;

    internal static string ServiceID(Ocp1ApplicationNetworkServiceID* native)
    {
        string id = null;
        // Ocp1Io reads the string from the start of the block's blob value into id by reference;
        // id starts as null.
        new Ocp1Io(NativeRecords.Of<OcaApplicationNetworkServiceIDModel>(native).Value).Str(ref id);
        return id;
    }
}

namespace Oca.Ocp1
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Network;

    public sealed partial class Ocp1ApplicationNetworkServiceID
    {
        internal unsafe Ocp1ApplicationNetworkServiceID(global::Ocp1ApplicationNetworkServiceID* value)
            : base((global::OcaApplicationNetworkServiceID*)value)
        {
        }

        public unsafe OcaString ServiceID
        {
            get
            {
                var result = new OcaString(global::Ocp1ApplicationNetworkServiceID.ServiceID((global::Ocp1ApplicationNetworkServiceID*)Native));
                // Keeps the wrapper reachable until the native block has been read through Native.
                GC.KeepAlive(this);
                return result;
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator ==(Ocp1ApplicationNetworkServiceID lhs, Ocp1ApplicationNetworkServiceID rhs)
        {
            // Both sides are cast to the base type so that the base operator does the comparison
            // instead of this one calling itself.
            return (OcaApplicationNetworkServiceID)lhs == (OcaApplicationNetworkServiceID)rhs;
        }
    }
}
