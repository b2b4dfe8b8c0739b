/*
 * Backs the managed OcaStreamParameters with a native block whose model holds one byte blob of
 * network-specific parameters. NativeMethods builds blocks by copying another block or from a
 * native OcaBlob, reads the blob back as a new OcaBlob block, and compares records. The managed
 * class keeps the block in m_native, encodes its model under "byteStream" when serialized, and
 * restores it through NativeRecords.FromStream.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

/// <summary>Native half of Oca.Occ.DataTypes.Network.Media.OcaStreamParameters.</summary>
internal struct OcaStreamParameters
{
    internal IntPtr Model;
}

/// <summary>OcaStreamParameters: the network-specific parameters (blob).</summary>
internal sealed class OcaStreamParametersModel : NativeRecord
{
    /// <summary>
    /// Starts empty, so the field is never null before a value is set.
    /// </summary>
    internal byte[] Value = new byte[0];

    internal override void Io(Ocp1Io io)
    {
        io.Blob(ref Value);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaStreamParameters* ConstructStreamParameters(OcaStreamParameters* block, OcaStreamParameters* source) { return NativeRecords.Copy(block, source); }
    internal static OcaStreamParameters* ConstructStreamParameters(OcaStreamParameters* block, OcaBlob* value) { return NativeRecords.Make<OcaStreamParameters>(block, new OcaStreamParametersModel { Value = NativeRecords.Blob(value) }); }
    /// <summary>
    /// Each call makes a new OcaBlob block from the stored bytes.
    /// </summary>
    internal static OcaBlob* GetStreamParametersValue(OcaStreamParameters* native) { return NativeRecords.NewBlob(NativeRecords.Of<OcaStreamParametersModel>(native).Value); }
    internal static bool StreamParametersEquals(OcaStreamParameters* lhs, OcaStreamParameters* rhs) { return NativeRecords.Equal(lhs, rhs); }
}

namespace Oca.Occ.DataTypes.Network.Media
{
    public partial class OcaStreamParameters
    {
        internal unsafe OcaStreamParameters(global::OcaStreamParameters* value)
        {
            m_native = value;
        }

        protected unsafe OcaStreamParameters(SerializationInfo info, StreamingContext context)
        {
            // FromStream reads the "byteStream" entry that GetObjectData writes below.
            m_native = NativeRecords.FromStream<global::OcaStreamParameters, OcaStreamParametersModel>(info);
        }

        ~OcaStreamParameters()
        {
            Dispose(false);
        }

        [System.Security.SecurityCritical]
        public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            // Stored under the same key that the serialization constructor reads.
            info.AddValue("byteStream", NativeRecords.Of<NativeRecord>(m_native).Encode());
            // Keeps this wrapper reachable until the model has been read from m_native.
            GC.KeepAlive(this);
        }

        private unsafe void DeleteNative()
        {
            // Clearing m_native after the delete leaves the wrapper with no pointer to the freed
            // block.
            NativeHeap.Delete(m_native);
            m_native = null;
        }
    }
}
