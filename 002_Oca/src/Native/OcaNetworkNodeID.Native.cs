/*
 * Pairs the managed OcaNetworkNodeID with a native block whose model is the node ID as a byte
 * array. The NativeMethods entries copy a block or make one from an OcaBlob, return the bytes as a
 * new OcaBlob, and compare blocks. The wrapper class adopts a given pointer or rebuilds one from
 * serialized data. It writes the model's encoding under "byteStream" and deletes the block in
 * TakenCareOfDestruction.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

/// <summary>Native half of Oca.Occ.DataTypes.Network.OcaNetworkNodeID.</summary>
internal struct OcaNetworkNodeID
{
    internal IntPtr Model;
}

/// <summary>OcaNetworkNodeID: the node ID (blob).</summary>
internal sealed class OcaNetworkNodeIDModel : NativeRecord
{
    /// <summary>
    /// An empty array, not null, until a value is set, so Io always has an array to visit.
    /// </summary>
    internal byte[] Value = new byte[0];

    internal override void Io(Ocp1Io io)
    {
        io.Blob(ref Value);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkNodeID* OcaNetworkNodeID_OcaNetworkNodeID_1(OcaNetworkNodeID* block, OcaNetworkNodeID* source) { return NativeRecords.Copy(block, source); }
    internal static OcaNetworkNodeID* OcaNetworkNodeID_OcaNetworkNodeID_1(OcaNetworkNodeID* block, OcaBlob* value) { return NativeRecords.Make<OcaNetworkNodeID>(block, new OcaNetworkNodeIDModel { Value = NativeRecords.Blob(value) }); }
    /// <summary>
    /// Each call returns a new OcaBlob built from the stored bytes.
    /// </summary>
    internal static OcaBlob* OcaNetworkNodeID_OcaNetworkNodeID_2(OcaNetworkNodeID* native) { return NativeRecords.NewBlob(NativeRecords.Of<OcaNetworkNodeIDModel>(native).Value); }
    /// <summary>
    /// Equality goes through NativeRecords.Equal on the two blocks rather than comparing the
    /// pointers themselves.
    /// </summary>
    internal static bool operator_Equals(OcaNetworkNodeID* lhs, OcaNetworkNodeID* rhs) { return NativeRecords.Equal(lhs, rhs); }
}

namespace Oca.Occ.DataTypes.Network
{
    public partial class OcaNetworkNodeID
    {
        internal unsafe OcaNetworkNodeID(global::OcaNetworkNodeID* value)
        {
            m_native = value;
        }

        protected unsafe OcaNetworkNodeID(SerializationInfo info, StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaNetworkNodeID, OcaNetworkNodeIDModel>(info);
        }

        ~OcaNetworkNodeID()
        {
            Dispose(false);
        }

        [System.Security.SecurityCritical]
        public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                // Throws before any native access when info is null.
                throw new ArgumentNullException("info");
            }
            info.AddValue("byteStream", NativeRecords.Of<NativeRecord>(m_native).Encode());
            // Holds this object alive past Encode, so finalization cannot release m_native in the
            // middle of the read.
            GC.KeepAlive(this);
        }

        private unsafe void TakenCareOfDestruction()
        {
            NativeHeap.Delete(m_native);
            // Nulling the field leaves no dangling pointer in the wrapper once the block is freed.
            m_native = null;
        }
    }
}
