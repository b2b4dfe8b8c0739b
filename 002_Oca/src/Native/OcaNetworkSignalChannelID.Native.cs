/*
 * Pairs the managed OcaNetworkSignalChannelID with a native block whose model holds the channel ID
 * as raw bytes. NativeMethods builds a block by copying one or from an OcaBlob, returns the bytes
 * as a new OcaBlob, and tests two blocks for equality. The managed class adopts a pointer or
 * rebuilds one from serialized data, and saves the model's encoding under "byteStream".
 * DeleteNative frees the block and clears the field. The same model type also backs
 * OcaNetworkSignalChannelIxlatoID, which stores its text as these bytes.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

/// <summary>Native half of Oca.Occ.DataTypes.Network.Media.OcaNetworkSignalChannelID.</summary>
internal struct OcaNetworkSignalChannelID
{
    internal IntPtr Model;
}

/// <summary>OcaNetworkSignalChannelID: the channel ID (blob).</summary>
internal sealed class OcaNetworkSignalChannelIDModel : NativeRecord
{
    /// <summary>
    /// Empty by default and never null before a value is assigned.
    /// </summary>
    internal byte[] Value = new byte[0];

    internal override void Io(Ocp1Io io)
    {
        io.Blob(ref Value);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkSignalChannelID* ConstructNetworkSignalChannelID(OcaNetworkSignalChannelID* block, OcaNetworkSignalChannelID* source) { return NativeRecords.Copy(block, source); }
    internal static OcaNetworkSignalChannelID* ConstructNetworkSignalChannelID(OcaNetworkSignalChannelID* block, OcaBlob* value) { return NativeRecords.Make<OcaNetworkSignalChannelID>(block, new OcaNetworkSignalChannelIDModel { Value = NativeRecords.Blob(value) }); }
    /// <summary>
    /// Returns a freshly built OcaBlob each time rather than the model's own array.
    /// </summary>
    internal static OcaBlob* GetNetworkSignalChannelIDValue(OcaNetworkSignalChannelID* native) { return NativeRecords.NewBlob(NativeRecords.Of<OcaNetworkSignalChannelIDModel>(native).Value); }
    internal static bool NetworkSignalChannelIDEquals(OcaNetworkSignalChannelID* lhs, OcaNetworkSignalChannelID* rhs) { return NativeRecords.Equal(lhs, rhs); }
}

namespace Oca.Occ.DataTypes.Network.Media
{
    public partial class OcaNetworkSignalChannelID
    {
        internal unsafe OcaNetworkSignalChannelID(global::OcaNetworkSignalChannelID* value)
        {
            m_native = value;
        }

        protected unsafe OcaNetworkSignalChannelID(SerializationInfo info, StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaNetworkSignalChannelID, OcaNetworkSignalChannelIDModel>(info);
        }

        ~OcaNetworkSignalChannelID()
        {
            Dispose(false);
        }

        [System.Security.SecurityCritical]
        public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                // A null info fails immediately with ArgumentNullException.
                throw new ArgumentNullException("info");
            }
            // The encoded model is what the serialization constructor reads back through
            // FromStream.
            info.AddValue("byteStream", NativeRecords.Of<NativeRecord>(m_native).Encode());
            // Keeps the wrapper alive until Encode returns, so its finalizer cannot release
            // m_native during the read.
            GC.KeepAlive(this);
        }

        private unsafe void DeleteNative()
        {
            NativeHeap.Delete(m_native);
            // Clears the field after freeing, so the wrapper holds no pointer to released memory.
            m_native = null;
        }
    }
}
