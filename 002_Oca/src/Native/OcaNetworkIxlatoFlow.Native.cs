/*
 * Provides the native side of OcaNetworkIxlatoFlow: a flow ID and the object numbers of its media
 * ports. NativeMethods copies blocks, reads the two fields and compares blocks. NativeConverter
 * turns the raw port array into a read-only collection of OcaONo for the managed side. The managed
 * class serializes through the model's encoding, can be rebuilt from a stream, and defines == on
 * the native contents.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

/// <summary>Native half of Oca.Occ.DataTypes.Network.OcaNetworkIxlatoFlow.</summary>
internal struct OcaNetworkIxlatoFlow
{
    internal IntPtr Model;
}

/// <summary>OcaNetworkIxlatoFlow: FlowID (uint16), MediaPorts (list of ONo). Derived flows extend it.</summary>
internal class OcaNetworkIxlatoFlowModel : NativeRecord
{
    internal ushort FlowID;
    /// <summary>
    /// Empty by default, so an encoded flow always has a port list, possibly with zero entries.
    /// </summary>
    internal uint[] MediaPorts = new uint[0];

    /// <summary>
    /// FlowID is written first as a uint16, then MediaPorts as a list whose entries are each
    /// written as a uint32. Derived models that override this keep the same order.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U16(ref FlowID);
        io.List(ref MediaPorts, (o, a, i) => o.U32(ref a[i]));
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaNetworkIxlatoFlow* OcaNetworkIxlatoFlow_OcaNetworkIxlatoFlow_1(OcaNetworkIxlatoFlow* block, OcaNetworkIxlatoFlow* source) { return NativeRecords.Copy(block, source); }
    internal static ushort OcaNetworkIxlatoFlow_FlowID_1(OcaNetworkIxlatoFlow* native) { return NativeRecords.Of<OcaNetworkIxlatoFlowModel>(native).FlowID; }
    /// <summary>
    /// Returns the model's own array, and NativeConverter builds a separate collection from it.
    /// </summary>
    internal static uint[] OcaNetworkIxlatoFlow_MediaPorts_1(OcaNetworkIxlatoFlow* native) { return NativeRecords.Of<OcaNetworkIxlatoFlowModel>(native).MediaPorts; }
    internal static bool operator_Equals(OcaNetworkIxlatoFlow* lhs, OcaNetworkIxlatoFlow* rhs) { return NativeRecords.Equal(lhs, rhs); }
}

namespace Oca.Occ.DataTypes.Network
{
    using Oca.Occ.DataTypes.Framework;

    /// <summary>Converts a native list of object numbers.</summary>
    internal static class NativeConverter
    {
        internal static ReadOnlyCollection<OcaONo> ConvertNativeToManaged(uint[] value)
        {
            // Each uint becomes an OcaONo by cast, so an empty array gives an empty read-only
            // collection.
            return value.Select(o => (OcaONo)o).ToList().AsReadOnly();
        }
    }

    public partial class OcaNetworkIxlatoFlow
    {
        internal unsafe OcaNetworkIxlatoFlow(global::OcaNetworkIxlatoFlow* value)
        {
            m_native = value;
        }

        protected unsafe OcaNetworkIxlatoFlow(SerializationInfo info, StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaNetworkIxlatoFlow, OcaNetworkIxlatoFlowModel>(info);
        }

        ~OcaNetworkIxlatoFlow()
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

        public static unsafe bool operator ==(OcaNetworkIxlatoFlow lhs, OcaNetworkIxlatoFlow rhs)
        {
            // Casting to object stops the null checks from calling this operator again. Two nulls
            // are equal and a single null is unequal, so only two non-null flows reach the native
            // comparison.
            bool result = null == (object)lhs ? null == (object)rhs : null != (object)rhs && NativeMethods.operator_Equals(lhs.m_native, rhs.m_native);
            // Both operands stay reachable until the comparison of their native blocks has
            // finished.
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return result;
        }

        private unsafe void TakenCareOfDestruction()
        {
            NativeHeap.Delete(m_native);
            // Clears the pointer once the block is freed.
            m_native = null;
        }
    }
}
