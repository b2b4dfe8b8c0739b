/*
 * Gives the managed OcaNetworkAddress a native block whose model is a single address blob.
 * NativeModule builds a block from an OcaBlob or by copying another block, returns the bytes as an
 * OcaBlob, and compares two blocks. The managed class keeps the pointer in m_native and encodes
 * the model into a "byteStream" entry for serialization. It rebuilds the block with
 * NativeRecords.FromStream and frees it in ReleaseNative.
 */
using System;
using System.Runtime.Serialization;
using System.Text;

/// <summary>Native half of Oca.Occ.DataTypes.Network.OcaNetworkAddress.</summary>
internal struct OcaNetworkAddress
{
    internal IntPtr Model;
}

/// <summary>OcaNetworkAddress: the address (blob).</summary>
internal sealed class OcaNetworkAddressModel : NativeRecord
{
    /// <summary>
    /// Empty by default, so the model never holds a null array.
    /// </summary>
    internal byte[] Value = new byte[0];

    internal override void Io(Ocp1Io io)
    {
        io.Blob(ref Value);
    }
}

internal static unsafe partial class NativeModule
{
    internal static OcaNetworkAddress* NetworkAddressConstruct(OcaNetworkAddress* block, OcaNetworkAddress* source) { return NativeRecords.Copy(block, source); }
    internal static OcaNetworkAddress* NetworkAddressConstruct(OcaNetworkAddress* block, OcaBlob* value) { return NativeRecords.Make<OcaNetworkAddress>(block, new OcaNetworkAddressModel { Value = NativeRecords.Blob(value) }); }
    internal static OcaBlob* NetworkAddressGetValue(OcaNetworkAddress* native) { return NativeRecords.NewBlob(NativeRecords.Of<OcaNetworkAddressModel>(native).Value); }
    internal static bool NetworkAddressEqual(OcaNetworkAddress* lhs, OcaNetworkAddress* rhs) { return NativeRecords.Equal(lhs, rhs); }
}

namespace Oca.Occ.DataTypes.Network
{
    public partial class OcaNetworkAddress
    {
        internal unsafe OcaNetworkAddress(global::OcaNetworkAddress* value)
        {
            m_native = value;
        }

        protected unsafe OcaNetworkAddress(SerializationInfo info, StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaNetworkAddress, OcaNetworkAddressModel>(info);
        }

        ~OcaNetworkAddress()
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
            // Goes through the NativeRecord base, so the stored bytes are exactly what the model's
            // Io writes: one blob.
            info.AddValue("byteStream", NativeRecords.Of<NativeRecord>(m_native).Encode());
            // Keeps the wrapper alive until encoding ends, so its finalizer cannot release
            // m_native while it is still being read.
            GC.KeepAlive(this);
        }

        private unsafe void ReleaseNative()
        {
            NativeHeap.Delete(m_native);
            // Nulling the pointer after Delete leaves no freed address in the wrapper.
            m_native = null;
        }
    }
}
