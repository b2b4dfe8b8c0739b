/// <summary>
/// The device side of an OMNEO PTPv2 time source: properties 4.1 Mode .. 4.8 MulticastPortTtl (one byte each, OCP.1);
/// Initialize/Teardown start and stop the agent.
/// </summary>
internal sealed class OmneoPtpV2TimeSourceModel : OmneoRunnableAgentModel
{
    /// <summary>The settings in property order, which is also the order of SetMultiple's values and mask bits.</summary>
    private static readonly string[] Settings = { "Mode", "SlaveOnly", "Priority1", "Priority2", "DomainNumber", "SyncInterval", "AnnounceInterval", "MulticastPortTtl" };
    /// <summary>
    /// Starts from the methods every agent model shares (AgentMethods); the static constructor then
    /// adds the PTP setters to this same table, so Methods exposes both.
    /// </summary>
    internal static readonly OcaMethodTable Table = new OcaMethodTable(AgentMethods);

    /// <summary>
    /// Registers one setter per entry of Settings plus SetMultiple under the PtpV2TimeSource class;
    /// each handler decodes its OCP.1 arguments and hands the values to Set or SetMultiple.
    /// </summary>
    static OmneoPtpV2TimeSourceModel()
    {
        // foreach gives each iteration its own setting variable, so each lambda keeps its own
        // name; e.g. the third registration is SetPriority1 and writes Priority1 from one uint8
        // argument.
        foreach (string setting in Settings)
            OmneoMethodIDs.M(Table, OmneoMethodIDs.PtpV2TimeSource, "Set" + setting, (o, c) => Set(o, setting, c.Read<byte>(Ocp1Codec.ReadUint8)), true);
        OmneoMethodIDs.M(Table, OmneoMethodIDs.PtpV2TimeSource, "SetMultiple", (o, c) =>
        {
            // Wire layout: a uint16 mask followed by one uint8 per setting, in Settings order.
            ushort mask = c.Read<ushort>(Ocp1Codec.ReadUint16);
            var values = new byte[Settings.Length];
            // All eight values are read even when the mask selects fewer, so the request must
            // carry every byte.
            for (int k = 0; k < values.Length; k++)
                values[k] = c.Read<byte>(Ocp1Codec.ReadUint8);
            return SetMultiple(o, mask, values);
        }, true);
    }

    internal override OcaMethodTable Methods { get { return Table; } }

    /// <summary>
    /// Finds the definition level and index registered for the named PtpV2TimeSource property and
    /// stores the value as a one-byte encoding; the status byte comes from SetProperty.
    /// </summary>
    internal static byte Set(OcaRootModel o, string setting, byte value)
    {
        LevelIndexModel id = OcaSetters.Id(OmneoMethodIDs.PtpV2TimeSource, setting);
        return o.SetProperty(id.DefLevel, id.Index, new[] { value });
    }

    /// <summary>Bit k of the mask selects the k-th setting; the other values are ignored.</summary>
    internal static byte SetMultiple(OcaRootModel o, ushort mask, params byte[] values)
    {
        // Only bits 0 to 7 are tested, so bits 8 to 15 have no effect. Example: mask 0x0005 sets
        // Mode (bit 0) and Priority1 (bit 2) and leaves the other six settings untouched.
        for (int k = 0; k < Settings.Length; k++)
        {
            if ((mask & (1 << k)) != 0)
                Set(o, Settings[k], values[k]);
        }
        // The status of each Set call is not examined; OK is returned once the loop ends.
        return Ocp1Status.OK;
    }
}

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    internal static unsafe partial class NativeMethods
    {
        /// <summary>
        /// Shared by the native setters: resolves the model behind the native pointer and writes
        /// one byte.
        /// </summary>
        private static OcaStatus Ptp(global::OcaRoot* n, string setting, byte value) { return (OcaStatus)OmneoPtpV2TimeSourceModel.Set(OcaRootModel.Of(n), setting, value); }

        /// <summary>
        /// The uint mode is narrowed to its low byte, so 258 becomes 2.
        /// </summary>
        internal static OcaStatus omneo_ptp_v2_time_source_agent_set_mode(global::OcaRoot* n, uint mode) { return Ptp(n, "Mode", (byte)mode); }
        /// <summary>
        /// Booleans are stored as 1 for true and 0 for false.
        /// </summary>
        internal static OcaStatus omneo_ptp_v2_time_source_agent_set_slave_only(global::OcaRoot* n, OcaBoolean slaveOnly) { return Ptp(n, "SlaveOnly", (byte)((bool)slaveOnly ? 1 : 0)); }
        internal static OcaStatus omneo_ptp_v2_time_source_agent_set_priority1(global::OcaRoot* n, OcaUint8 priority) { return Ptp(n, "Priority1", priority); }
        internal static OcaStatus omneo_ptp_v2_time_source_agent_set_priority2(global::OcaRoot* n, OcaUint8 priority) { return Ptp(n, "Priority2", priority); }
        internal static OcaStatus omneo_ptp_v2_time_source_agent_set_domain_number(global::OcaRoot* n, OcaUint8 domainNumber) { return Ptp(n, "DomainNumber", domainNumber); }
        /// <summary>
        /// Going through sbyte keeps the two's-complement bits: -3 is stored as the byte 0xFD
        /// (253).
        /// </summary>
        internal static OcaStatus omneo_ptp_v2_time_source_agent_set_sync_interval(global::OcaRoot* n, OcaInt8 syncInterval) { return Ptp(n, "SyncInterval", (byte)(sbyte)syncInterval); }
        internal static OcaStatus omneo_ptp_v2_time_source_agent_set_announce_interval(global::OcaRoot* n, OcaInt8 announceInterval) { return Ptp(n, "AnnounceInterval", (byte)(sbyte)announceInterval); }
        internal static OcaStatus omneo_ptp_v2_time_source_agent_set_multicast_port_ttl(global::OcaRoot* n, OcaUint8 ttl) { return Ptp(n, "MulticastPortTtl", ttl); }

        /// <summary>
        /// The parameter order after the mask matches Settings, so each value lands on the bit that
        /// selects it.
        /// </summary>
        internal static OcaStatus omneo_ptp_v2_time_source_agent_set_multiple(global::OcaRoot* n, OcaParameterMask mask, uint mode, OcaBoolean slaveOnly, OcaUint8 priority1, OcaUint8 priority2,
                                                                              OcaUint8 domainNumber, OcaInt8 syncInterval, OcaInt8 announceInterval, OcaUint8 ttl)
        {
            return (OcaStatus)OmneoPtpV2TimeSourceModel.SetMultiple(OcaRootModel.Of(n), (ushort)mask, (byte)mode, (byte)((bool)slaveOnly ? 1 : 0), priority1, priority2, domainNumber,
                                                                   (byte)(sbyte)syncInterval, (byte)(sbyte)announceInterval, ttl);
        }

        /// <summary>
        /// Starts the agent and returns Run(true)'s result; teardown below calls Run(false).
        /// </summary>
        internal static bool omneo_ptp_v2_time_source_agent_initialize(global::OcaRoot* n) { return NativeHeap.Get<OmneoRunnableAgentModel>(n).Run(true); }
        internal static void omneo_ptp_v2_time_source_agent_teardown(global::OcaRoot* n) { NativeHeap.Get<OmneoRunnableAgentModel>(n).Run(false); }
    }
}
