/*
 * Device-side setters for networking objects. Each one hands the class name, a property name and
 * an encoder or encoded value to P, then narrows the result to a byte status. The media-port
 * setters live once in MediaPort and take the object as a void pointer, so OcaNetworkMediaPort and
 * OcaBasicNetworkMediaPort share them. ConnectorPins and the OcaNetworkMediaPortIxlato Labels list
 * are edited by reading the stored bytes, changing the decoded collection and writing it all back.
 * OcaBasicWorker.DeletePort goes to the worker model instead.
 */
using System;
using System.Collections.Generic;
using static OcaSetters;

internal struct OcaNetworkSignalChannel { internal IntPtr Model; }
internal struct OcaNetworkSignalChannelIxlato { internal IntPtr Model; }

/// <summary>Native OcaBasicWorker: the worker's ports.</summary>
internal unsafe struct OcaBasicWorker
{
    internal IntPtr Model;

    /// <summary>
    /// fixed pins this struct so its address can be taken. The model found for that address is cast
    /// to OcaWorkerModel, and the cast throws InvalidCastException for any other model type.
    /// NativeRecords.Of resolves the port ID pointer to an OcaPortIDModel.
    /// </summary>
    internal byte DeletePort(OcaPortID* id) { fixed (OcaBasicWorker* p = &this) return ((OcaWorkerModel)OcaRootModel.Of(p)).DeletePort(NativeRecords.Of<OcaPortIDModel>(id)); }
}

/// <summary>Native OcaNetworkMediaPort: Network, IDAdvertised, SourceOrSink.</summary>
internal unsafe struct OcaNetworkMediaPort
{
    internal IntPtr Model;

    /// <summary>
    /// Each setter pins this struct and passes its address on as a void pointer, so MediaPort
    /// serves this struct and OcaBasicNetworkMediaPort alike.
    /// </summary>
    internal byte SetNetwork(uint network) { fixed (OcaNetworkMediaPort* p = &this) return MediaPort.SetNetwork(p, network); }
    internal byte SetIDAdvertised(OcaNetworkMediaPortID* id) { fixed (OcaNetworkMediaPort* p = &this) return MediaPort.SetIDAdvertised(p, id); }
    internal byte SetSourceOrSink<E>(E sourceOrSink) where E : IConvertible { fixed (OcaNetworkMediaPort* p = &this) return MediaPort.SetSourceOrSink(p, sourceOrSink); }
}

/// <summary>
/// Has the same single Model field and the same three setters as OcaNetworkMediaPort, all routed to
/// MediaPort.
/// </summary>
internal unsafe struct OcaBasicNetworkMediaPort
{
    internal IntPtr Model;

    internal byte SetNetwork(uint network) { fixed (OcaBasicNetworkMediaPort* p = &this) return MediaPort.SetNetwork(p, network); }
    internal byte SetIDAdvertised(OcaNetworkMediaPortID* id) { fixed (OcaBasicNetworkMediaPort* p = &this) return MediaPort.SetIDAdvertised(p, id); }
    internal byte SetSourceOrSink<E>(E sourceOrSink) where E : IConvertible { fixed (OcaBasicNetworkMediaPort* p = &this) return MediaPort.SetSourceOrSink(p, sourceOrSink); }
}

internal static unsafe class MediaPort
{
    /// <summary>
    /// All three setters name class "OcaNetworkMediaPort", whichever struct the pointer came from.
    /// The network number is encoded by Ocp1Codec.WriteUint32.
    /// </summary>
    internal static byte SetNetwork(void* n, uint network) { return (byte)P(n, "OcaNetworkMediaPort", "Network", d => Ocp1Codec.WriteUint32(d, network)); }
    internal static byte SetIDAdvertised(void* n, OcaNetworkMediaPortID* id) { return (byte)P(n, "OcaNetworkMediaPort", "IDAdvertised", R(id)); }
    /// <summary>
    /// Convert.ToByte turns the enum or other IConvertible into its byte value. A value outside 0
    /// to 255 makes it throw OverflowException instead of returning a status.
    /// </summary>
    internal static byte SetSourceOrSink<E>(void* n, E sourceOrSink) where E : IConvertible { return (byte)P(n, "OcaNetworkMediaPort", "SourceOrSink", U8(Convert.ToByte(sourceOrSink))); }
}

internal static unsafe partial class NativeMethods
{
    internal static byte occ_ocanetworksignalchannel_setidadvertised(global::OcaNetworkSignalChannel* n, OcaNetworkSignalChannelID* id) { return (byte)P(n, "OcaNetworkSignalChannel", "IDAdvertised", R(id)); }
    /// <summary>
    /// Network numbers are encoded as uint32, the same as on the media port.
    /// </summary>
    internal static byte occ_ocanetworksignalchannel_setnetwork(global::OcaNetworkSignalChannel* n, uint network) { return (byte)P(n, "OcaNetworkSignalChannel", "Network", d => Ocp1Codec.WriteUint32(d, network)); }
    internal static byte occ_ocanetworksignalchannel_setremotechannelid(global::OcaNetworkSignalChannel* n, OcaNetworkSignalChannelID* id) { return (byte)P(n, "OcaNetworkSignalChannel", "RemoteChannelID", R(id)); }
    /// <summary>
    /// OcaString.Of turns the label pointer into a managed string before it is encoded.
    /// </summary>
    internal static byte occ_ocanetworksignalchanneldante_setchannellabel(global::OcaNetworkSignalChannelIxlato* n, OcaString* label) { return (byte)P(n, "OcaNetworkSignalChannelIxlato", "ChannelLabel", S(OcaString.Of(label))); }

    /// <summary>ConnectorPins: a map of connector ONo (uint32) to pin index (uint16).</summary>
    private static SortedDictionary<uint, ushort> Pins(void* n)
    {
        LevelIndexModel id = Id("OcaNetworkSignalChannel", "ConnectorPins");
        // A missing property is read as the two-byte buffer of a zero count, so a channel with no
        // pins gives an empty map rather than failing.
        byte[] map = OcaRootModel.Of(n).GetProperty(id.DefLevel, id.Index) ?? new byte[] { 0, 0 };
        var pins = new SortedDictionary<uint, ushort>();
        int p = 0;
        ushort count;
        Ocp1Codec.ReadUint16(map, ref p, out count);
        // Reading stops after count entries or at the first read that fails, so a truncated buffer
        // keeps the pairs already read. If a connector repeats, its last index wins. For example,
        // count 2 with (10,1) and (5,3) gives the map {5:3, 10:1}.
        for (int i = 0; i < count && Ocp1Codec.ReadUint32(map, ref p, out uint connector) && Ocp1Codec.ReadUint16(map, ref p, out ushort index); i++)
            pins[connector] = index;
        return pins;
    }

    private static byte SetPins(void* n, SortedDictionary<uint, ushort> pins)
    {
        return (byte)P(n, "OcaNetworkSignalChannel", "ConnectorPins", d =>
        {
            // The count is written first, then each pair in ascending connector order because the
            // map is sorted. So {5:3, 10:1} encodes as 2, then 5,3, then 10,1.
            Ocp1Codec.WriteUint16(d, (ushort)pins.Count);
            foreach (KeyValuePair<uint, ushort> pin in pins)
            {
                Ocp1Codec.WriteUint32(d, pin.Key);
                Ocp1Codec.WriteUint16(d, pin.Value);
            }
        });
    }

    internal static byte occ_ocanetworksignalchannel_addtoconnector(global::OcaNetworkSignalChannel* n, uint connector, ushort index)
    {
        SortedDictionary<uint, ushort> pins = Pins(n);
        // Adding a connector that is already present replaces its index, so each connector keeps
        // exactly one pin.
        pins[connector] = index;
        return SetPins(n, pins);
    }

    internal static byte occ_ocanetworksignalchannel_removefromconnector(global::OcaNetworkSignalChannel* n, uint connector)
    {
        SortedDictionary<uint, ushort> pins = Pins(n);
        // Removing a connector that is not in the map returns ParameterError and leaves the stored
        // property as it was.
        return pins.Remove(connector) ? SetPins(n, pins) : (byte)Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError;
    }
}

internal struct OcaNetworkMediaPortIxlato { internal IntPtr Model; }

/// <summary>The device side of an Ixlato media port (obsolete since AES70-2018): its audio channel, set by the device that creates it.</summary>
internal sealed class OcaNetworkMediaPortIxlatoModel : OcaWorkerModel
{
    /// <summary>
    /// Read by the get_channel accessor below. Nothing in this file assigns it.
    /// </summary>
    internal ushort Channel;
}

internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// The as-cast gives null when the model is of another type, and then 0 is returned instead of
    /// an exception.
    /// </summary>
    internal static ushort occ_ocanetworkmediaportdante_get_channel(global::OcaNetworkMediaPortIxlato* n) { var model = OcaRootModel.Of(n) as OcaNetworkMediaPortIxlatoModel; return model != null ? model.Channel : (ushort)0; }
    internal static byte occ_ocanetworkmediaportdante_setmutestate<E>(global::OcaNetworkMediaPortIxlato* n, E muteState) where E : IConvertible { return (byte)P(n, "OcaNetworkMediaPortIxlato", "MuteState", U8(Convert.ToByte(muteState))); }
    /// <summary>
    /// Add, remove and replace all go through ReplaceLabel. A null old label means nothing is
    /// removed, and a null new label means nothing is added.
    /// </summary>
    internal static byte occ_ocanetworkmediaportdante_addlabel(global::OcaNetworkMediaPortIxlato* n, OcaString* label) { return ReplaceLabel(n, null, OcaString.Of(label)); }
    internal static byte occ_ocanetworkmediaportdante_removelabel(global::OcaNetworkMediaPortIxlato* n, OcaString* label) { return ReplaceLabel(n, OcaString.Of(label), null); }
    internal static byte occ_ocanetworkmediaportdante_replacelabel(global::OcaNetworkMediaPortIxlato* n, OcaString* oldLabel, OcaString* newLabel) { return ReplaceLabel(n, OcaString.Of(oldLabel), OcaString.Of(newLabel)); }

    /// <summary>Labels (a list of strings): takes out oldLabel (ParameterError when it is not there) and adds newLabel.</summary>
    private static byte ReplaceLabel(void* n, string oldLabel, string newLabel)
    {
        LevelIndexModel id = Id("OcaNetworkMediaPortIxlato", "Labels");
        int p = 0;
        List<string> labels;
        // A missing property reads as an empty list, and a buffer that fails to decode is also
        // treated as empty.
        if (!Ocp1Codec.ReadList(OcaRootModel.Of(n).GetProperty(id.DefLevel, id.Index) ?? new byte[] { 0, 0 }, ref p, Ocp1Codec.ReadString, out labels))
            labels = new List<string>();
        // List.Remove drops only the first match. When the old label is missing, the method
        // returns before adding, so a failed replace writes nothing.
        if (oldLabel != null && !labels.Remove(oldLabel))
            return (byte)Oca.Occ.DataTypes.Framework.OcaStatus.ParameterError;
        if (newLabel != null)
            labels.Add(newLabel);
        // The whole list is written back, with each entry encoded by Ocp1Codec.WriteString.
        return (byte)P(n, "OcaNetworkMediaPortIxlato", "Labels", d => Ocp1Codec.WriteList(d, labels, (x, s) => Ocp1Codec.WriteString(x, s)));
    }
}
