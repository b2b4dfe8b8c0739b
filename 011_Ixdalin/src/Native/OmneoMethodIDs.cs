/// <summary>
/// Method IDs and class IDs of the OMNEO classes (outside AES70): methods numbered in the order their proxy declares
/// them, level = the level of the standard class they derive from + 1. Registered in OcaMethodIDs on first use of a name.
/// </summary>
internal static class OmneoMethodIDs
{
    internal static readonly string SerialNumberAgent = "OmneoSerialNumberAgent";
    internal static readonly string FirmwareManager = "OmneoFirmwareManager";

    /// <summary>Class IDs: the standard parent's ID, 65535 (proprietary), then the class's own field.</summary>
    internal static readonly ushort[] SerialNumberAgentClassID = { 1, 2, 65535, 1 };
    internal static readonly ushort[] FirmwareManagerClassID = { 1, 3, 3, 65535, 1 };

    static OmneoMethodIDs()
    {
        OcaMethodIDs.Add(SerialNumberAgent, "OcaAgent|3:SetSerialNumber,GetSerialNumber");
        OcaMethodIDs.Add(FirmwareManager, "OcaFirmwareManager|4:GetOperatingSystemComponentVersion");
    }
}
