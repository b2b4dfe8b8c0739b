/*
 * Backs OcaNetworkHostID with a native block whose model is the raw host ID byte array rather than
 * a NativeRecord, so it works through NativeHeap directly. A block is allocated by
 * new_OcaNetworkHostID__SAFE_ and filled by attaching either another host ID's array or an
 * OcaBlob's bytes. The value getter wraps the array in an OcaBlob, equality compares two arrays
 * byte by byte, and serialization writes the array as one OcaBlob.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Oca.Occ.DataTypes.Helpers;

/// <summary>Native OcaNetworkHostID; its model is the host ID bytes (OCP.1: an OcaBlob).</summary>
internal struct OcaNetworkHostID
{
    internal IntPtr Model;

    internal static unsafe byte[] Of(OcaNetworkHostID* value)
    {
        // Returns the byte array attached to the block, and every reader in this file goes through
        // it.
        return NativeHeap.Get<byte[]>(value);
    }
}

internal static unsafe partial class Native
{
    internal static void* new_OcaNetworkHostID__SAFE_(ulong size) { return NativeHeap.New(size); }
    internal static OcaNetworkHostID* OcaNetworkHostID___ctor__OcaNetworkHostID___SAFE_(OcaNetworkHostID* block, OcaNetworkHostID* source) { return (OcaNetworkHostID*)NativeHeap.Attach(block, OcaNetworkHostID.Of(source)); }
    internal static OcaNetworkHostID* OcaNetworkHostID___ctor__OcaBlob___SAFE_(OcaNetworkHostID* block, OcaBlob* value) { return (OcaNetworkHostID*)NativeHeap.Attach(block, OcaBlob.Of(value)); }
    internal static OcaBlob* METH_GRP_OcaNetworkHostID_QRY_Value_GET_OcaBlob__SAFE_(OcaNetworkHostID* value) { return OcaBlob.New(OcaNetworkHostID.Of(value)); }
}

internal static unsafe class Native_OcaNetworkHostID
{
    internal static class __SAFE_
    {
        /// <summary>
        /// True only when both arrays have the same length and the same bytes in the same order.
        /// </summary>
        internal static bool op_equalsEquals2(OcaNetworkHostID* lhs, OcaNetworkHostID* rhs) { return OcaNetworkHostID.Of(lhs).SequenceEqual(OcaNetworkHostID.Of(rhs)); }
    }
}

namespace Oca.Occ.DataTypes.Network
{
    public unsafe partial class OcaNetworkHostID
    {
        private OcaNetworkHostID(global::OcaNetworkHostID* value)
        {
            m_native = value;
        }

        ~OcaNetworkHostID()
        {
            Dispose(false);
        }

        /// <summary>OCP.1: the host ID as an OcaBlob.</summary>
        [System.Security.SecurityCritical]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            using (var writer = new SerializationWriter())
            {
                Ocp1Codec.WriteBlob(IOcaWriter.Of(writer.Writer), global::OcaNetworkHostID.Of(m_native));
                // The buffer is read inside the using block, while the writer has not yet been
                // disposed.
                info.AddValue("byteStream", writer.GetBuffer());
            }
            // Keeps the wrapper alive until the array has been written, so the finalizer cannot
            // release m_native during serialization.
            GC.KeepAlive(this);
        }

        private void DestructNative()
        {
            NativeHeap.Delete(m_native);
            m_native = null;
        }
    }
}
