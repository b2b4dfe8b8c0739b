/*
 * Connects the managed OcaNetworkMediaPortID to a native block whose model holds the port ID as
 * one byte array. NativeMethods creates a block by copying one or from an OcaBlob, reads the bytes
 * back as a new OcaBlob, and compares two blocks. The managed class wraps the pointer. It
 * serializes the model's encoding under "byteStream", rebuilds from serialized data through
 * FromStream, and frees the block in TakenCareOfDestruction.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

/// <summary>Native half of Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaPortID.</summary>
internal struct OcaNetworkMediaPortID
{
    internal IntPtr Model;
}

/// <summary>OcaNetworkMediaPortID: the port ID (blob).</summary>
internal sealed class OcaNetworkMediaPortIDModel : NativeRecord
{
    /// <summary>
    /// Starts as an empty array, never null, so a model made without a value still has bytes to
    /// encode.
    /// </summary>
    internal byte[] Value = new byte[0];

    internal override void Io(Ocp1Io io)
    {
        io.Blob(ref Value);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkMediaPortID* OcaNetworkMediaPortID_OcaNetworkMediaPortID_1(OcaNetworkMediaPortID* block, OcaNetworkMediaPortID* source) { return NativeRecords.Copy(block, source); }
    internal static OcaNetworkMediaPortID* OcaNetworkMediaPortID_OcaNetworkMediaPortID_1(OcaNetworkMediaPortID* block, OcaBlob* value) { return NativeRecords.Make<OcaNetworkMediaPortID>(block, new OcaNetworkMediaPortIDModel { Value = NativeRecords.Blob(value) }); }
    /// <summary>
    /// Builds a new OcaBlob from the stored bytes on every call rather than handing out the model's
    /// array.
    /// </summary>
    internal static OcaBlob* OcaNetworkMediaPortID_OcaNetworkMediaPortID_2(OcaNetworkMediaPortID* native) { return NativeRecords.NewBlob(NativeRecords.Of<OcaNetworkMediaPortIDModel>(native).Value); }
    internal static bool operator_Equals(OcaNetworkMediaPortID* lhs, OcaNetworkMediaPortID* rhs) { return NativeRecords.Equal(lhs, rhs); }
}

namespace Oca.Occ.DataTypes.Network.Media
{
    public partial class OcaNetworkMediaPortID
    {
        internal unsafe OcaNetworkMediaPortID(global::OcaNetworkMediaPortID* value)
        {
            m_native = value;
        }

        protected unsafe OcaNetworkMediaPortID(SerializationInfo info, StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaNetworkMediaPortID, OcaNetworkMediaPortIDModel>(info);
        }

        ~OcaNetworkMediaPortID()
        {
            Dispose(false);
        }

        [System.Security.SecurityCritical]
        public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                // A null info is rejected before the native block is touched.
                throw new ArgumentNullException("info");
            }
            // Stores the model's full encoding, which is the form the serialization constructor
            // reads back.
            info.AddValue("byteStream", NativeRecords.Of<NativeRecord>(m_native).Encode());
            // Keeps this wrapper reachable until Encode has finished, so the finalizer cannot
            // dispose m_native while its model is still being read.
            GC.KeepAlive(this);
        }

        private unsafe void TakenCareOfDestruction()
        {
            NativeHeap.Delete(m_native);
            // Clearing the field after Delete leaves the wrapper with no pointer to the freed
            // block.
            m_native = null;
        }
    }
}
