using System;
using static OcaSetters;

internal struct OmneoNetworkIxlato { internal IntPtr Model; }

/// <summary>The native OmneoAudioLineInputMux; same values as the managed one.</summary>
internal enum OmneoAudioLineInputMux : byte
{
}

/// <summary>One entry of the DirectFlows map (OCP.1: flow ID uint16, flow).</summary>
internal sealed class OmneoNetworkIxlatoDirectFlowModel : NativeRecord
{
    internal ushort FlowID;
    internal OmneoNetworkIxlatoFlowModel Flow = new OmneoNetworkIxlatoFlowModel();

    internal override void Io(Ocp1Io io)
    {
        io.U16(ref FlowID);
        io.Rec(ref Flow);
    }
}

/// <summary>OmneoNetworkIxlato (device side): the setters store the properties of the network's model.</summary>
internal static unsafe class _OmneoNative_OmneoNetworkIxlato
{
    internal static OcaStatus DeleteDirectFlow(OmneoNetworkIxlato* n, ushort flowId)
    {
        var flows = Items<OmneoNetworkIxlatoDirectFlowModel>(n, OmneoMethodIDs.NetworkIxlato, "DirectFlows");
        return flows.RemoveAll(f => f.FlowID == flowId) == 0 ? OcaStatus.ParameterError : (OcaStatus)SetItems(n, OmneoMethodIDs.NetworkIxlato, "DirectFlows", flows);
    }

    internal static OcaStatus SetTxLatency(OmneoNetworkIxlato* n, float txLatency) { return (OcaStatus)P(n, OmneoMethodIDs.NetworkIxlato, "TxLatency", F(txLatency)); }
    internal static OcaStatus SetAudioLineInputMux(OmneoNetworkIxlato* n, OmneoAudioLineInputMux mux) { return (OcaStatus)P(n, OmneoMethodIDs.NetworkIxlato, "AudioLineInputMux", U8((byte)mux)); }
}
