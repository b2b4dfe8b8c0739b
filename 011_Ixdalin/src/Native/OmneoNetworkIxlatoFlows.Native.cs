/*
 * Models the two Ixlato flow records, the full flow and the local flow, as their OCP.1 fields
 * following the base Ixlato flow. Accessor classes keyed on a native pointer expose those fields
 * to managed code. Each accessor first resolves the pointer to its model with M. It then returns a
 * scalar directly, casts a byte to an enum, or hands out a native block built from a copy of an
 * array field through IxlatoFlowViews. acy turns a flow's destination address blobs into managed
 * address wrappers. The two managed partial classes wrap the native pointers by casting them to
 * the base flow type.
 */
using System;

internal struct OmneoNetworkIxlatoFlow
{
    internal IntPtr Model;
}

/// <summary>
/// OmneoNetworkIxlatoFlow: the Ixlato flow, then DestinationAddresses (list of OcaNetworkAddress), FramesPerPacket (uint16),
/// SampleRate (float32), Encoding (uint8), Latency (float32), NrSlots (uint16), MediaPortsPerSlot (list of uint16), Secure (boolean),
/// SecurityParameters (two 16-byte keys), SourceOrSink (uint8).
/// </summary>
internal sealed class OmneoNetworkIxlatoFlowModel : OcaNetworkIxlatoFlowModel
{
    /// <summary>
    /// The arrays start empty and the key block starts at its full 32 bytes, so a model that was
    /// never filled still gives the accessors something to read.
    /// </summary>
    internal byte[][] DestinationAddresses = new byte[0][];
    internal ushort FramesPerPacket;
    internal float SampleRate;
    internal byte Encoding;
    internal float Latency;
    internal ushort NrSlots;
    internal ushort[] MediaPortsPerSlot = new ushort[0];
    internal bool Secure;
    internal byte[] SecurityParameters = new byte[32];
    internal byte SourceOrSink;

    /// <summary>
    /// The call order is the OCP.1 field order from the summary, after the base flow's fields;
    /// moving one call shifts every field after it.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        base.Io(io);
        // Each destination address is kept as an opaque blob; acy turns these blobs into address
        // wrappers.
        io.List(ref DestinationAddresses, (o, a, i) => o.Blob(ref a[i]));
        io.U16(ref FramesPerPacket);
        io.F32(ref SampleRate);
        io.U8(ref Encoding);
        io.F32(ref Latency);
        io.U16(ref NrSlots);
        io.List(ref MediaPortsPerSlot, (o, a, i) => o.U16(ref a[i]));
        io.Bool(ref Secure);
        // Exactly 32 bytes, which matches the array's default size and the Security view that
        // copies sizeof(OmneoSecurityParameters) bytes out of it.
        io.Bytes(ref SecurityParameters, 32);
        io.U8(ref SourceOrSink);
    }
}

/// <summary>Converts a flow's destination addresses into OmneoNetworkAddress wrappers, each owning a copy.</summary>
internal static class acy
{
    /// <summary>
    /// Each blob is cloned before it goes into a new native address record, so later changes to the
    /// flow's array do not reach the wrappers; an empty list gives an empty read-only collection.
    /// </summary>
    internal static unsafe System.Collections.ObjectModel.ReadOnlyCollection<Ixdalin.Omneo.DataTypes.Network.OmneoNetworkAddress> ConvertNativeToManaged(byte[][] addresses)
    {
        var list = new System.Collections.Generic.List<Ixdalin.Omneo.DataTypes.Network.OmneoNetworkAddress>();
        foreach (byte[] address in addresses)
            list.Add(new Ixdalin.Omneo.DataTypes.Network.OmneoNetworkAddress((OmneoNetworkAddress*)NativeRecords.New<OcaNetworkAddress>(new OcaNetworkAddressModel { Value = (byte[])address.Clone() })));
        return list.AsReadOnly();
    }
}

internal static unsafe class _OmneoNative_OmneoNetworkIxlatoFlow
{
    /// <summary>
    /// Every accessor below goes through this lookup from native pointer to model.
    /// </summary>
    private static OmneoNetworkIxlatoFlowModel M(OmneoNetworkIxlatoFlow* native) { return NativeRecords.Of<OmneoNetworkIxlatoFlowModel>(native); }

    internal static byte[][] setting0(OmneoNetworkIxlatoFlow* native) { return M(native).DestinationAddresses; }
    internal static ushort setting1(OmneoNetworkIxlatoFlow* native) { return M(native).FramesPerPacket; }
    internal static float setting2(OmneoNetworkIxlatoFlow* native) { return M(native).SampleRate; }
    /// <summary>
    /// A plain cast: a byte with no named OmneoEncoding value passes through as its number,
    /// unchecked.
    /// </summary>
    internal static Ixdalin.Omneo.DataTypes.OmneoEncoding setting3(OmneoNetworkIxlatoFlow* native) { return (Ixdalin.Omneo.DataTypes.OmneoEncoding)M(native).Encoding; }
    internal static float setting4(OmneoNetworkIxlatoFlow* native) { return M(native).Latency; }
    internal static ushort setting5(OmneoNetworkIxlatoFlow* native) { return M(native).NrSlots; }
    /// <summary>
    /// Returns a per-thread view over a copy of the ports, so the caller sees the values as they
    /// were at the time of the call.
    /// </summary>
    internal static de* setting6(OmneoNetworkIxlatoFlow* native) { return IxlatoFlowViews.Uint16s(M(native).MediaPortsPerSlot); }
    internal static bool setting7(OmneoNetworkIxlatoFlow* native) { return M(native).Secure; }
    /// <summary>
    /// Unlike the list views, this allocates a fresh native block on every call.
    /// </summary>
    internal static OmneoSecurityParameters* setting8(OmneoNetworkIxlatoFlow* native) { return IxlatoFlowViews.Security(M(native).SecurityParameters); }
    internal static Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaSourceOrSink setting9(OmneoNetworkIxlatoFlow* native) { return (Oca.Occ.DataTypes.Network.Media.OcaNetworkMediaSourceOrSink)M(native).SourceOrSink; }
}

internal struct OmneoNetworkIxlatoLocalFlow
{
    internal IntPtr Model;
}

/// <summary>
/// OmneoNetworkIxlatoLocalFlow: the Ixlato flow, then SourceMediaPorts (list of ONo), SampleRate (float32), Encoding (uint8),
/// NrSlots (uint16), MediaPortsPerSlot (list of uint16), Secure (boolean), SecurityParameters (two 16-byte keys).
/// </summary>
internal sealed class OmneoNetworkIxlatoLocalFlowModel : OcaNetworkIxlatoFlowModel
{
    internal uint[] SourceMediaPorts = new uint[0];
    internal float SampleRate;
    internal byte Encoding;
    internal ushort NrSlots;
    internal ushort[] MediaPortsPerSlot = new ushort[0];
    internal bool Secure;
    internal byte[] SecurityParameters = new byte[32];

    internal override void Io(Ocp1Io io)
    {
        base.Io(io);
        // Source media ports are four-byte object numbers, where the full flow has destination
        // addresses and frames per packet; this record also ends at the key block, with no latency
        // or source-or-sink byte.
        io.List(ref SourceMediaPorts, (o, a, i) => o.U32(ref a[i]));
        io.F32(ref SampleRate);
        io.U8(ref Encoding);
        io.U16(ref NrSlots);
        io.List(ref MediaPortsPerSlot, (o, a, i) => o.U16(ref a[i]));
        io.Bool(ref Secure);
        io.Bytes(ref SecurityParameters, 32);
    }
}

/// <summary>Views into a flow's model handed to the converters: one scratch block per thread, valid until the next view.</summary>
internal static unsafe class IxlatoFlowViews
{
    /// <summary>
    /// Each thread gets its own pair of 8-byte blocks, allocated on first use and reused by every
    /// later call of that kind on that thread, so two views of the same kind on one thread share
    /// one block.
    /// </summary>
    [ThreadStatic] private static IntPtr s_onos, s_uint16s;

    internal static NativeObjectNumberList* Onos(uint[] items)
    {
        if (s_onos == IntPtr.Zero) s_onos = (IntPtr)NativeHeap.New(8UL);
        // Array.Copy into an object array boxes each uint, which is the form the attached list
        // holds.
        object[] boxed = new object[items.Length];
        Array.Copy(items, boxed, items.Length);
        return (NativeObjectNumberList*)NativeHeap.Attach((void*)s_onos, boxed);
    }

    internal static de* Uint16s(ushort[] items)
    {
        if (s_uint16s == IntPtr.Zero) s_uint16s = (IntPtr)NativeHeap.New(8UL);
        // A clone is attached, so the model's own array is never pinned or handed out.
        return (de*)NativeHeap.AttachPinned((void*)s_uint16s, (ushort[])items.Clone());
    }

    internal static OmneoSecurityParameters* Security(byte[] bytes)
    {
        OmneoSecurityParameters* native = (OmneoSecurityParameters*)NativeHeap.New((ulong)sizeof(OmneoSecurityParameters));
        // Copies sizeof(OmneoSecurityParameters) bytes from the start of the array, so the array
        // must be at least that long; the models keep it at 32 bytes.
        System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (IntPtr)native, sizeof(OmneoSecurityParameters));
        return native;
    }
}

internal static unsafe class _OmneoNative_OmneoNetworkIxlatoLocalFlow
{
    private static OmneoNetworkIxlatoLocalFlowModel M(OmneoNetworkIxlatoLocalFlow* native) { return NativeRecords.Of<OmneoNetworkIxlatoLocalFlowModel>(native); }

    internal static NativeObjectNumberList* setting0(OmneoNetworkIxlatoLocalFlow* native) { return IxlatoFlowViews.Onos(M(native).SourceMediaPorts); }
    internal static float setting1(OmneoNetworkIxlatoLocalFlow* native) { return M(native).SampleRate; }
    internal static Ixdalin.Omneo.DataTypes.OmneoEncoding setting2(OmneoNetworkIxlatoLocalFlow* native) { return (Ixdalin.Omneo.DataTypes.OmneoEncoding)M(native).Encoding; }
    internal static ushort setting3(OmneoNetworkIxlatoLocalFlow* native) { return M(native).NrSlots; }
    internal static de* setting4(OmneoNetworkIxlatoLocalFlow* native) { return IxlatoFlowViews.Uint16s(M(native).MediaPortsPerSlot); }
    internal static bool setting5(OmneoNetworkIxlatoLocalFlow* native) { return M(native).Secure; }
    internal static OmneoSecurityParameters* setting6(OmneoNetworkIxlatoLocalFlow* native) { return IxlatoFlowViews.Security(M(native).SecurityParameters); }
}

namespace Ixdalin.Omneo.DataTypes.Network
{
    public sealed partial class OmneoNetworkIxlatoFlow
    {
        internal unsafe OmneoNetworkIxlatoFlow(global::OmneoNetworkIxlatoFlow* value) : base((global::OcaNetworkIxlatoFlow*)value) { }
        /// <summary>
        /// Compares by casting the left side to the base flow class, so equality is the base
        /// class's comparison of the two flows.
        /// </summary>
        public static bool operator ==(OmneoNetworkIxlatoFlow lhs, OmneoNetworkIxlatoFlow rhs) { return (Oca.Occ.DataTypes.Network.OcaNetworkIxlatoFlow)lhs == rhs; }
    }

    public sealed partial class OmneoNetworkIxlatoLocalFlow
    {
        internal unsafe OmneoNetworkIxlatoLocalFlow(global::OmneoNetworkIxlatoLocalFlow* value) : base((global::OcaNetworkIxlatoFlow*)value) { }
        public static bool operator ==(OmneoNetworkIxlatoLocalFlow lhs, OmneoNetworkIxlatoLocalFlow rhs) { return (Oca.Occ.DataTypes.Network.OcaNetworkIxlatoFlow)lhs == rhs; }
    }
}
