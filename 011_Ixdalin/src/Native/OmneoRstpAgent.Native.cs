/// <summary>
/// The device side of an OMNEO RSTP agent: properties 3.1 BridgePriority, 3.2 MaximumAge, 3.3 HelloTime and
/// 3.4 ForwardDelay (uint16 each, OCP.1); Initialize/Shutdown start and stop the agent.
/// </summary>
internal sealed class OmneoRstpAgentModel : OmneoRunnableAgentModel
{
    /// <summary>
    /// SetBridgePriority is added in the field initializer. C# runs static field initializers
    /// before the static constructor body, so Table already exists when Configure is added.
    /// </summary>
    internal static readonly OcaMethodTable Table = OmneoMethodIDs.M(new OcaMethodTable(AgentMethods), OmneoMethodIDs.RstpAgent, "SetBridgePriority",
                                                                      (o, c) => SetBridgePriority(o, c.Read<ushort>(Ocp1Codec.ReadUint16)), true);

    static OmneoRstpAgentModel()
    {
        // C# evaluates arguments left to right, so the three uint16 reads bind to maximumAge,
        // helloTime and forwardDelay in wire order.
        OmneoMethodIDs.M(Table, OmneoMethodIDs.RstpAgent, "Configure", (o, c) =>
            Configure(o, c.Read<ushort>(Ocp1Codec.ReadUint16), c.Read<ushort>(Ocp1Codec.ReadUint16), c.Read<ushort>(Ocp1Codec.ReadUint16)), true);
    }

    internal override OcaMethodTable Methods { get { return Table; } }

    /// <summary>
    /// Looks up the definition level and index of the named RstpAgent property and stores the value
    /// in its uint16 encoding.
    /// </summary>
    private static byte Set(OcaRootModel o, string property, ushort value)
    {
        LevelIndexModel id = OcaSetters.Id(OmneoMethodIDs.RstpAgent, property);
        return o.SetProperty(id.DefLevel, id.Index, d => Ocp1Codec.WriteUint16(d, value));
    }

    internal static byte SetBridgePriority(OcaRootModel o, ushort bridgePriority) { return Set(o, "BridgePriority", bridgePriority); }

    internal static byte Configure(OcaRootModel o, ushort maximumAge, ushort helloTime, ushort forwardDelay)
    {
        // The statuses of the MaximumAge and HelloTime writes are dropped; the result is the
        // status of the ForwardDelay write alone.
        Set(o, "MaximumAge", maximumAge);
        Set(o, "HelloTime", helloTime);
        return Set(o, "ForwardDelay", forwardDelay);
    }
}

namespace Ixdalin.Omneo
{
    using Ixdalin.Omneo.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// The bridge-priority enum is passed on as its ushort value.
        /// </summary>
        internal static OcaStatus OmneoRstpAgent_SetBridgePriority(global::OcaRoot* n, OmneoRstpBridgePriority bridgePriority) { return (OcaStatus)OmneoRstpAgentModel.SetBridgePriority(OcaRootModel.Of(n), (ushort)bridgePriority); }
        internal static OcaStatus OmneoRstpAgent_Configure(global::OcaRoot* n, ushort maximumAge, ushort helloTime, ushort forwardDelay) { return (OcaStatus)OmneoRstpAgentModel.Configure(OcaRootModel.Of(n), maximumAge, helloTime, forwardDelay); }
        /// <summary>
        /// Initialize returns Run(true)'s result; Shutdown calls Run(false) and returns nothing.
        /// </summary>
        internal static bool OmneoRstpAgent_Initialize(global::OcaRoot* n) { return NativeHeap.Get<OmneoRunnableAgentModel>(n).Run(true); }
        internal static void OmneoRstpAgent_Shutdown(global::OcaRoot* n) { NativeHeap.Get<OmneoRunnableAgentModel>(n).Run(false); }
    }
}
