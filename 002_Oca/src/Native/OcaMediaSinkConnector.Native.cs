/*
 * Backs OcaMediaSinkConnector and supplies the converters that turn its list fields into managed
 * collections. The connector's data sits in OcaMediaSinkConnectorModel behind an IntPtr, including
 * nested connection and coding models and a channel-pin map kept as a flat array of
 * ChannelPinModel entries. Module1 copies, destroys, reads, compares and writes the record. fvq
 * and fvt return the raw model arrays, whose types match what pz and qa accept: pz builds a
 * read-only list of codings, and qa builds a dictionary from each channel to a set of ports. The
 * source connector reuses both ChannelPinModel and pz.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

/// <summary>Native half of Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaSinkConnector.</summary>
internal struct OcaMediaSinkConnector
{
    internal IntPtr Model;
}

/// <summary>A channel-pin entry: the channel and one port on it.</summary>
internal sealed class ChannelPinModel : NativeRecord
{
    internal ushort Channel;
    internal OcaPortIDModel Port = new OcaPortIDModel();

    internal override void Io(Ocp1Io io)
    {
        // Each pin entry is a channel number followed by its port record, and the connector
        // model's list repeats this pair.
        io.U16(ref Channel);
        io.Rec(ref Port);
    }
}

/// <summary>
/// OcaMediaSinkConnector: IDInternal (uint16), IDExternal (OcaString), Connection, AvailableCodings (list of
/// OcaMediaCoding), PinCount (uint16), ChannelPinMap (multimap uint16 to OcaPortID), AlignmentLevel,
/// AlignmentGain (float32), CurrentCoding.
/// </summary>
internal sealed class OcaMediaSinkConnectorModel : NativeRecord
{
    internal ushort IDInternal, PinCount;
    internal string IDExternal = string.Empty;
    internal OcaMediaConnectionModel Connection = new OcaMediaConnectionModel();
    internal OcaMediaCodingModel[] AvailableCodings = new OcaMediaCodingModel[0];
    /// <summary>
    /// There is one entry per channel-port pair, so a channel with three ports appears in three
    /// entries; qa groups them back by channel.
    /// </summary>
    internal ChannelPinModel[] ChannelPinMap = new ChannelPinModel[0];
    internal float AlignmentLevel, AlignmentGain;
    internal OcaMediaCodingModel CurrentCoding = new OcaMediaCodingModel();

    internal override void Io(Ocp1Io io)
    {
        io.U16(ref IDInternal);
        io.Str(ref IDExternal);
        io.Rec(ref Connection);
        // Both lists go through io.List with a lambda that handles element i as a nested record.
        io.List(ref AvailableCodings, (o, a, i) => o.Rec(ref a[i]));
        io.U16(ref PinCount);
        io.List(ref ChannelPinMap, (o, a, i) => o.Rec(ref a[i]));
        io.F32(ref AlignmentLevel);
        io.F32(ref AlignmentGain);
        io.Rec(ref CurrentCoding);
    }
}

internal unsafe partial class Module1
{
    internal static OcaMediaSinkConnector* fvl(OcaMediaSinkConnector* block, OcaMediaSinkConnector* source) { return NativeRecords.Copy(block, source); }
    internal static void fvm(OcaMediaSinkConnector* native) { NativeRecords.Destroy(native); }
    internal static ushort fvn(OcaMediaSinkConnector* native) { return NativeRecords.Of<OcaMediaSinkConnectorModel>(native).IDInternal; }
    internal static OcaString* fvo(OcaMediaSinkConnector* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaMediaSinkConnectorModel>(native).IDExternal); }
    internal static OcaMediaConnection* fvp(OcaMediaSinkConnector* native) { return NativeRecords.New<OcaMediaConnection>(NativeRecords.Of<OcaMediaSinkConnectorModel>(native).Connection); }
    /// <summary>
    /// Returns the model's own array rather than a copy, so changing its elements changes the
    /// stored record.
    /// </summary>
    internal static OcaMediaCodingModel[] fvq(OcaMediaSinkConnector* native) { return NativeRecords.Of<OcaMediaSinkConnectorModel>(native).AvailableCodings; }
    internal static OcaMediaCoding* fvr(OcaMediaSinkConnector* native) { return NativeRecords.New<OcaMediaCoding>(NativeRecords.Of<OcaMediaSinkConnectorModel>(native).CurrentCoding); }
    internal static ushort fvs(OcaMediaSinkConnector* native) { return NativeRecords.Of<OcaMediaSinkConnectorModel>(native).PinCount; }
    internal static ChannelPinModel[] fvt(OcaMediaSinkConnector* native) { return NativeRecords.Of<OcaMediaSinkConnectorModel>(native).ChannelPinMap; }
    internal static float fvu(OcaMediaSinkConnector* native) { return NativeRecords.Of<OcaMediaSinkConnectorModel>(native).AlignmentLevel; }
    internal static float fvv(OcaMediaSinkConnector* native) { return NativeRecords.Of<OcaMediaSinkConnectorModel>(native).AlignmentGain; }
    internal static bool fvw(OcaMediaSinkConnector* lhs, OcaMediaSinkConnector* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void fvy(OcaMediaSinkConnector* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Helpers
{
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Network.MediaCoding;

    /// <summary>Converts a native list of media codings.</summary>
    internal static unsafe class pz
    {
        internal static ReadOnlyCollection<OcaMediaCoding> ConvertNativeToManaged(OcaMediaCodingModel[] value)
        {
            // Each coding model is wrapped through NativeRecords.New and cast to the public class.
            // Array order is kept, and an empty array gives an empty read-only list.
            return value.Select(m => (OcaMediaCoding)NativeRecords.New<global::OcaMediaCoding>(m)).ToList().AsReadOnly();
        }
    }

    /// <summary>Converts a native channel-pin multimap.</summary>
    internal static unsafe class qa
    {
        internal static IDictionary<OcaUint16, HashSet<OcaPortID>> ConvertNativeToManaged(ChannelPinModel[] value)
        {
            var result = new Dictionary<OcaUint16, HashSet<OcaPortID>>();
            foreach (ChannelPinModel entry in value)
            {
                HashSet<OcaPortID> ports;
                // The first pin seen for a channel creates that channel's set, and later pins for
                // the same channel are added to it. For entries (1, A), (2, B), (1, C) the result
                // maps 1 to {A, C} and 2 to {B}.
                if (!result.TryGetValue((OcaUint16)entry.Channel, out ports))
                {
                    result[(OcaUint16)entry.Channel] = ports = new HashSet<OcaPortID>();
                }
                // HashSet.Add skips a port the set already holds under its equality rules, so a
                // repeated pair adds nothing.
                ports.Add((OcaPortID)NativeRecords.New<global::OcaPortID>(entry.Port));
            }
            // An empty array yields an empty dictionary, never null.
            return result;
        }
    }
}

namespace Oca.Occ.DataTypes.Network.MediaConnector
{
    public sealed partial class OcaMediaSinkConnector
    {
        ~OcaMediaSinkConnector()
        {
            Dispose(false);
        }

        internal unsafe OcaMediaSinkConnector(global::OcaMediaSinkConnector* value)
        {
            m_native = value;
        }

        private unsafe OcaMediaSinkConnector(SerializationInfo info, StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaMediaSinkConnector, OcaMediaSinkConnectorModel>(info);
        }
    }
}
