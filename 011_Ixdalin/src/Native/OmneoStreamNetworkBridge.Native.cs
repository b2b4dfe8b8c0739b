using System;
using System.Collections;
using System.Collections.Generic;

internal struct OmneoStreamNetworkBridge_Native { internal IntPtr Model; }

/// <summary>
/// The device side of an OMNEO stream network bridge: the streams it sends (receiver address, channel, pin). The
/// channels it sends and receives are the stream network's SignalChannelsSource and SignalChannelsSink (OcaONo lists).
/// </summary>
internal sealed unsafe class OmneoStreamNetworkBridgeModel : OcaAgentModel
{
    internal sealed class Stream
    {
        /// <summary>The receiver's OcaNetworkAddress value (host and port).</summary>
        internal byte[] Receiver;
        internal uint Channel;
        internal byte PinIndex;

        internal bool Is(byte[] receiver, uint channel) { return Channel == channel && StructuralComparisons.StructuralEqualityComparer.Equals(Receiver, receiver); }
    }

    internal static readonly OcaMethodTable Table = new OcaMethodTable(AgentMethods);
    internal readonly List<Stream> Sending = new List<Stream>();

    static OmneoStreamNetworkBridgeModel()
    {
        M("StartSending", (b, c) => b.StartSending(c.Read<byte[]>(Ocp1Codec.ReadBlob), c.Read<uint>(Ocp1Codec.ReadUint32), c.Read<byte>(Ocp1Codec.ReadUint8)));
        M("StopSending", (b, c) => b.StopSending(c.Read<byte[]>(Ocp1Codec.ReadBlob), c.Read<uint>(Ocp1Codec.ReadUint32)));
        M("StopReceiving", (b, c) => b.StopReceiving(c.Read<uint>(Ocp1Codec.ReadUint32)));
    }

    private static void M(string method, Func<OmneoStreamNetworkBridgeModel, Ocp1Call, byte> fn)
    {
        OmneoMethodIDs.M(Table, OmneoMethodIDs.StreamNetworkBridge, method, (o, c) => fn((OmneoStreamNetworkBridgeModel)o, c), true);
    }

    internal OmneoStreamNetworkBridgeModel()
    {
        SetChannels("SignalChannelsSource", new List<uint>());
        SetChannels("SignalChannelsSink", new List<uint>());
    }

    internal override OcaMethodTable Methods { get { return Table; } }

    internal static OmneoStreamNetworkBridgeModel Of(void* native) { return NativeHeap.Get<OmneoStreamNetworkBridgeModel>(native); }

    internal static byte[] Address(Oca.Ocp1.Ocp1NetworkAddress address) { return NativeRecords.Of<OcaNetworkAddressModel>(address.op_Implicit()).Value; }

    private List<uint> Channels(string property)
    {
        LevelIndexModel id = OcaSetters.Id("OcaStreamNetwork", property);
        int p = 0;
        List<uint> channels;
        return Ocp1Codec.ReadList(GetProperty(id.DefLevel, id.Index) ?? new byte[] { 0, 0 }, ref p, Ocp1Codec.ReadUint32, out channels) ? channels : new List<uint>();
    }

    private byte SetChannels(string property, List<uint> channels)
    {
        LevelIndexModel id = OcaSetters.Id("OcaStreamNetwork", property);
        return SetProperty(id.DefLevel, id.Index, d => Ocp1Codec.WriteList(d, channels, Ocp1Codec.WriteUint32));
    }

    /// <summary>The source channels are the channels of the streams sent, each once.</summary>
    private byte SendingChanged()
    {
        var channels = new List<uint>();
        foreach (Stream s in Sending)
        {
            if (!channels.Contains(s.Channel))
                channels.Add(s.Channel);
        }
        return SetChannels("SignalChannelsSource", channels);
    }

    /// <summary>Sends the channel's pin to the receiver (a stream already sent there takes the new pin).</summary>
    internal byte StartSending(byte[] receiver, uint channel, byte pinIndex)
    {
        lock (Sending)
        {
            Sending.RemoveAll(s => s.Is(receiver, channel));
            Sending.Add(new Stream { Receiver = receiver, Channel = channel, PinIndex = pinIndex });
            return SendingChanged();
        }
    }

    /// <summary>Stops the stream of the channel to this receiver only; a parameter error when there is none.</summary>
    internal byte StopSending(byte[] receiver, uint channel)
    {
        lock (Sending)
            return Sending.RemoveAll(s => s.Is(receiver, channel)) == 0 ? ParameterError : SendingChanged();
    }

    /// <summary>Stops receiving on the channel; a parameter error when the channel is not a sink.</summary>
    internal byte StopReceiving(uint channel)
    {
        lock (Sending)
        {
            List<uint> sinks = Channels("SignalChannelsSink");
            return sinks.Remove(channel) ? SetChannels("SignalChannelsSink", sinks) : ParameterError;
        }
    }
}

namespace Ixdalin.Omneo
{
    using Oca.Ocp1;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    internal static unsafe partial class NativeMethods
    {
        internal static OcaStatus omneo_stream_network_bridge_start_sending(global::OcaRoot* n, Ocp1NetworkAddress receiverAddress, OcaONo channel, OcaUint8 pinIndex)
        {
            return (OcaStatus)OmneoStreamNetworkBridgeModel.Of(n).StartSending(OmneoStreamNetworkBridgeModel.Address(receiverAddress), (uint)channel, pinIndex);
        }

        internal static OcaStatus omneo_stream_network_bridge_stop_sending(global::OcaRoot* n, Ocp1NetworkAddress receiverAddress, OcaONo channel)
        {
            return (OcaStatus)OmneoStreamNetworkBridgeModel.Of(n).StopSending(OmneoStreamNetworkBridgeModel.Address(receiverAddress), (uint)channel);
        }

        internal static OcaStatus omneo_stream_network_bridge_stop_receiving(global::OcaRoot* n, OcaONo channel) { return (OcaStatus)OmneoStreamNetworkBridgeModel.Of(n).StopReceiving((uint)channel); }
    }
}
