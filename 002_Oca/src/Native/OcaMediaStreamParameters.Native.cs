/*
 * Backs the managed OcaMediaStreamParameters with a native block whose Model handle leads to an
 * OcaMediaStreamParametersModel holding the parameter bytes. The Module1 helpers build a block by
 * copying another block or from an OcaBlob, return the bytes as an OcaBlob, and compare two
 * blocks. The managed class keeps the resulting pointer in m_native. Serialization uses one
 * "byteStream" entry in both directions: GetObjectData encodes the model, and the serialization
 * constructor rebuilds a block from that entry with NativeRecords.FromStream.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

/// <summary>Native half of Oca.Occ.DataTypes.Network.MediaStream.OcaMediaStreamParameters.</summary>
internal struct OcaMediaStreamParameters
{
    internal IntPtr Model;
}

/// <summary>OcaMediaStreamParameters: the stream parameters (blob).</summary>
internal sealed class OcaMediaStreamParametersModel : NativeRecord
{
    /// <summary>
    /// Starts as an empty array, so a new model never holds a null byte array.
    /// </summary>
    internal byte[] Value = new byte[0];

    internal override void Io(Ocp1Io io)
    {
        io.Blob(ref Value);
    }
}

internal unsafe partial class Module1
{
    internal static OcaMediaStreamParameters* fuq(OcaMediaStreamParameters* block, OcaMediaStreamParameters* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// This overload converts the blob's bytes with NativeRecords.Blob and attaches a new model
    /// built from them to the block.
    /// </summary>
    internal static OcaMediaStreamParameters* fuq(OcaMediaStreamParameters* block, OcaBlob* value) { return NativeRecords.Make<OcaMediaStreamParameters>(block, new OcaMediaStreamParametersModel { Value = NativeRecords.Blob(value) }); }
    internal static OcaBlob* fwo(OcaMediaStreamParameters* native) { return NativeRecords.NewBlob(NativeRecords.Of<OcaMediaStreamParametersModel>(native).Value); }
    internal static bool fwp(OcaMediaStreamParameters* lhs, OcaMediaStreamParameters* rhs) { return NativeRecords.Equal(lhs, rhs); }
}

namespace Oca.Occ.DataTypes.Network.MediaStream
{
    public partial class OcaMediaStreamParameters
    {
        internal unsafe OcaMediaStreamParameters(global::OcaMediaStreamParameters* value)
        {
            m_native = value;
        }

        protected unsafe OcaMediaStreamParameters(SerializationInfo info, StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaMediaStreamParameters, OcaMediaStreamParametersModel>(info);
        }

        ~OcaMediaStreamParameters()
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
            // Reads the model through the NativeRecord base, so the stored bytes are whatever the
            // model's Io writes, here a single blob.
            info.AddValue("byteStream", NativeRecords.Of<NativeRecord>(m_native).Encode());
            // Keeps this wrapper reachable until encoding ends, so its finalizer, which calls
            // Dispose(false), cannot run while m_native is still being read.
            GC.KeepAlive(this);
        }

        private unsafe void gws()
        {
            // Clears the pointer after freeing the block, so the wrapper holds no address of
            // released memory.
            NativeHeap.Delete(m_native);
            m_native = null;
        }
    }
}
