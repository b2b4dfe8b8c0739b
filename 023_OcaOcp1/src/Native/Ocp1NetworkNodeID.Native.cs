/*
 * Reads the node ID of an OCP.1 network node ID record, whose OcaNetworkNodeID blob holds one
 * OcaString. The managed class returns that string as an OcaString.
 */
using System;

/// <summary>Native half of Oca.Ocp1.Ocp1NetworkNodeID: an OcaNetworkNodeID block whose blob holds the node ID as OcaString.</summary>
internal unsafe struct Ocp1NetworkNodeID
{
    internal IntPtr Model;

    internal static string NodeID(Ocp1NetworkNodeID* native)
    {
        string id = null;
        // Reads the string straight from the blob with Ocp1Io, with no model class; id starts as
        // null, and Str fills it.
        new Ocp1Io(NativeRecords.Of<OcaNetworkNodeIDModel>(native).Value).Str(ref id);
        return id;
    }
}

namespace Oca.Ocp1
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Network;

    public sealed partial class Ocp1NetworkNodeID
    {
        internal unsafe Ocp1NetworkNodeID(global::Ocp1NetworkNodeID* value)
            : base((global::OcaNetworkNodeID*)value)
        {
        }

        public unsafe OcaString NodeID
        {
            get
            {
                var result = new OcaString(global::Ocp1NetworkNodeID.NodeID((global::Ocp1NetworkNodeID*)Native));
                // Holds this wrapper alive until the native read above is finished.
                GC.KeepAlive(this);
                return result;
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator ==(Ocp1NetworkNodeID lhs, Ocp1NetworkNodeID rhs)
        {
            return (OcaNetworkNodeID)lhs == (OcaNetworkNodeID)rhs;
        }
    }
}
