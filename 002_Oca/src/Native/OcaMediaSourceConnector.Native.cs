/*
 * Backs OcaMediaSourceConnector with a model that matches the sink connector's, except that it has
 * no AlignmentGain. NativeModule exposes the flat functions under descriptive names: copy
 * construction, destroy, one reader per field, comparison and writing. The list readers return the
 * raw model arrays. MediaCodingCollectionConverter forwards to the sink's pz, and
 * ChannelPinMapConverter builds a one-port-per-channel dictionary from the same ChannelPinModel
 * entries the sink uses.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

/// <summary>Native half of Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaSourceConnector.</summary>
internal struct OcaMediaSourceConnector
{
    internal IntPtr Model;
}

/// <summary>
/// OcaMediaSourceConnector: IDInternal (uint16), IDExternal (OcaString), Connection, AvailableCodings (list of
/// OcaMediaCoding), PinCount (uint16), ChannelPinMap (map uint16 to OcaPortID), AlignmentLevel (float32),
/// CurrentCoding.
/// </summary>
internal sealed class OcaMediaSourceConnectorModel : NativeRecord
{
    internal ushort IDInternal, PinCount;
    internal string IDExternal = string.Empty;
    internal OcaMediaConnectionModel Connection = new OcaMediaConnectionModel();
    internal OcaMediaCodingModel[] AvailableCodings = new OcaMediaCodingModel[0];
    internal ChannelPinModel[] ChannelPinMap = new ChannelPinModel[0];
    /// <summary>
    /// There is a level but no gain, so Io ends with one float before CurrentCoding, one fewer than
    /// the sink model.
    /// </summary>
    internal float AlignmentLevel;
    internal OcaMediaCodingModel CurrentCoding = new OcaMediaCodingModel();

    internal override void Io(Ocp1Io io)
    {
        io.U16(ref IDInternal);
        io.Str(ref IDExternal);
        io.Rec(ref Connection);
        io.List(ref AvailableCodings, (o, a, i) => o.Rec(ref a[i]));
        io.U16(ref PinCount);
        io.List(ref ChannelPinMap, (o, a, i) => o.Rec(ref a[i]));
        io.F32(ref AlignmentLevel);
        io.Rec(ref CurrentCoding);
    }
}

internal static unsafe partial class NativeModule
{
    internal static OcaMediaSourceConnector* MediaSourceConnectorConstruct(OcaMediaSourceConnector* block, OcaMediaSourceConnector* source) { return NativeRecords.Copy(block, source); }
    internal static void MediaSourceConnectorDestroy(OcaMediaSourceConnector* native) { NativeRecords.Destroy(native); }
    internal static ushort MediaSourceConnectorGetIDInternal(OcaMediaSourceConnector* native) { return NativeRecords.Of<OcaMediaSourceConnectorModel>(native).IDInternal; }
    internal static OcaString* MediaSourceConnectorGetIDExternal(OcaMediaSourceConnector* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaMediaSourceConnectorModel>(native).IDExternal); }
    internal static OcaMediaConnection* MediaSourceConnectorGetConnection(OcaMediaSourceConnector* native) { return NativeRecords.New<OcaMediaConnection>(NativeRecords.Of<OcaMediaSourceConnectorModel>(native).Connection); }
    /// <summary>
    /// Returns the model's array itself, which MediaCodingCollectionConverter can turn into a
    /// read-only list.
    /// </summary>
    internal static OcaMediaCodingModel[] MediaSourceConnectorGetAvailableCodings(OcaMediaSourceConnector* native) { return NativeRecords.Of<OcaMediaSourceConnectorModel>(native).AvailableCodings; }
    internal static OcaMediaCoding* MediaSourceConnectorGetCurrentCoding(OcaMediaSourceConnector* native) { return NativeRecords.New<OcaMediaCoding>(NativeRecords.Of<OcaMediaSourceConnectorModel>(native).CurrentCoding); }
    /// <summary>
    /// PinCount is a separately stored value; nothing here compares it with the number of
    /// ChannelPinMap entries.
    /// </summary>
    internal static ushort MediaSourceConnectorGetPinCount(OcaMediaSourceConnector* native) { return NativeRecords.Of<OcaMediaSourceConnectorModel>(native).PinCount; }
    internal static ChannelPinModel[] MediaSourceConnectorGetChannelPinMap(OcaMediaSourceConnector* native) { return NativeRecords.Of<OcaMediaSourceConnectorModel>(native).ChannelPinMap; }
    internal static float MediaSourceConnectorGetAlignmentLevel(OcaMediaSourceConnector* native) { return NativeRecords.Of<OcaMediaSourceConnectorModel>(native).AlignmentLevel; }
    internal static bool MediaSourceConnectorEqual(OcaMediaSourceConnector* lhs, OcaMediaSourceConnector* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void MediaSourceConnectorSerialize(OcaMediaSourceConnector* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Helpers
{
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Network.MediaCoding;

    internal static class MediaCodingCollectionConverter
    {
        internal static ReadOnlyCollection<OcaMediaCoding> ConvertNativeToManaged(OcaMediaCodingModel[] value)
        {
            // Delegates to pz, so source and sink connectors convert their codings the same way.
            return pz.ConvertNativeToManaged(value);
        }
    }

    /// <summary>Converts a native channel-pin map (one port per channel).</summary>
    internal static unsafe class ChannelPinMapConverter
    {
        internal static IDictionary<OcaUint16, OcaPortID> ConvertNativeToManaged(ChannelPinModel[] value)
        {
            var result = new Dictionary<OcaUint16, OcaPortID>();
            foreach (ChannelPinModel entry in value)
            {
                // Assigning by key replaces any earlier port for the same channel, so the last
                // entry wins: (1, A) then (1, B) maps 1 to B. Unlike qa, ports are never collected
                // into a set.
                result[(OcaUint16)entry.Channel] = (OcaPortID)NativeRecords.New<global::OcaPortID>(entry.Port);
            }
            // Empty input gives an empty dictionary.
            return result;
        }
    }
}

namespace Oca.Occ.DataTypes.Network.MediaConnector
{
    public sealed partial class OcaMediaSourceConnector
    {
        ~OcaMediaSourceConnector()
        {
            // Dispose(false) marks the call as coming from the finalizer, as in the standard
            // dispose pattern.
            Dispose(false);
        }

        internal unsafe OcaMediaSourceConnector(global::OcaMediaSourceConnector* value)
        {
            m_native = value;
        }

        private unsafe OcaMediaSourceConnector(SerializationInfo info, StreamingContext context)
        {
            // NativeRecords.FromStream receives both the native struct type and its model type, so
            // the stored fields are rebuilt into an OcaMediaSourceConnectorModel.
            m_native = NativeRecords.FromStream<global::OcaMediaSourceConnector, OcaMediaSourceConnectorModel>(info);
        }
    }
}
