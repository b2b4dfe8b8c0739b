/*
 * Keeps a network service ID's bytes in a managed model that a native block reaches through a
 * GCHandle in its first slot. NativeMethods builds, copies, reads and compares these blocks via
 * NativeRecords, and the managed wrapper owns one block pointer, serializing it as the model's
 * OCP.1 encoding under "byteStream" and rebuilding a block from that entry.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

/// <summary>Native half of Oca.Occ.DataTypes.Network.OcaApplicationNetworkServiceID.</summary>
internal struct OcaApplicationNetworkServiceID
{
    /// <summary>
    /// Sits at offset 0, the slot NativeHeap writes the model handle into, so it has to stay the
    /// first field.
    /// </summary>
    internal IntPtr Model;
}

/// <summary>OcaApplicationNetworkServiceID: the service ID (blob).</summary>
internal sealed class OcaApplicationNetworkServiceIDModel : NativeRecord
{
    internal byte[] Value = new byte[0];

    internal override void Io(Ocp1Io io)
    {
        io.Blob(ref Value);
    }
}

internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// The copy gets its own handle to the same model object, so destroying one block leaves the
    /// other's model alive.
    /// </summary>
    internal static OcaApplicationNetworkServiceID* ConstructNetworkServiceID(OcaApplicationNetworkServiceID* block, OcaApplicationNetworkServiceID* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// The bytes are cloned, so the model never aliases the pinned array of the OcaBlob passed in.
    /// </summary>
    internal static OcaApplicationNetworkServiceID* ConstructNetworkServiceID(OcaApplicationNetworkServiceID* block, OcaBlob* value) { return NativeRecords.Make<OcaApplicationNetworkServiceID>(block, new OcaApplicationNetworkServiceIDModel { Value = NativeRecords.Blob(value) }); }
    internal static OcaBlob* GetNetworkServiceIDValue(OcaApplicationNetworkServiceID* native) { return NativeRecords.NewBlob(NativeRecords.Of<OcaApplicationNetworkServiceIDModel>(native).Value); }
    internal static bool NetworkServiceIDEquals(OcaApplicationNetworkServiceID* lhs, OcaApplicationNetworkServiceID* rhs) { return NativeRecords.Equal(lhs, rhs); }
}

namespace Oca.Occ.DataTypes.Network
{
    public partial class OcaApplicationNetworkServiceID
    {
        internal unsafe OcaApplicationNetworkServiceID(global::OcaApplicationNetworkServiceID* value)
        {
            m_native = value;
        }

        protected unsafe OcaApplicationNetworkServiceID(SerializationInfo info, StreamingContext context)
        {
            // Null info throws ArgumentNullException, and malformed bytes throw FormatException
            // from Ocp1Io while decoding.
            m_native = NativeRecords.FromStream<global::OcaApplicationNetworkServiceID, OcaApplicationNetworkServiceIDModel>(info);
        }

        ~OcaApplicationNetworkServiceID()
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
            info.AddValue("byteStream", NativeRecords.Of<NativeRecord>(m_native).Encode());
            GC.KeepAlive(this);
        }

        private unsafe void ReleaseNative()
        {
            // Frees the handle and the block; setting the field to null afterwards makes a second
            // release a no-op.
            NativeHeap.Delete(m_native);
            m_native = null;
        }
    }
}
