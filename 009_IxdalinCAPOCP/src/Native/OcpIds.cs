/// <summary>A CAP OCP method: ID (level, index) and the number of parameters it takes.</summary>
internal struct OcpMethodDef
{
    internal readonly ushort Level;
    internal readonly ushort Index;
    internal readonly byte ParamCount;

    internal OcpMethodDef(ushort level, ushort index, byte paramCount)
    {
        Level = level;
        Index = index;
        ParamCount = paramCount;
    }
}

/// <summary>
/// The CAP OCP object numbers, method, property and event IDs in one place. CAP OCP classes number their
/// methods in the order their proxy declares them; level = depth below the root class (root 1, managers 3).
/// </summary>
internal static class OcpIds
{
    internal const uint DeviceManagerONo = 1;
    internal const uint FirmwareManagerONo = 3;
    internal const uint SubscriptionManagerONo = 4;

    internal static readonly OcpMethodDef Lock = new OcpMethodDef(1, 1, 0);
    internal static readonly OcpMethodDef Unlock = new OcpMethodDef(1, 2, 0);

    internal static readonly OcpMethodDef GetState = new OcpMethodDef(3, 1, 0);
    internal static readonly OcpMethodDef GetSerialNumber = new OcpMethodDef(3, 2, 0);
    internal static readonly OcpMethodDef GetModelID = new OcpMethodDef(3, 3, 0);
    internal static readonly OcpMethodDef GetMACAddress = new OcpMethodDef(3, 4, 0);
    internal static readonly OcpMethodDef GetNetworkConfigurationEx = new OcpMethodDef(3, 5, 0);
    internal static readonly OcpMethodDef GetNodeName = new OcpMethodDef(3, 6, 0);
    internal static readonly OcpMethodDef GetRole = new OcpMethodDef(3, 7, 0);
    internal static readonly OcpMethodDef GetUserInventoryCode = new OcpMethodDef(3, 8, 0);

    internal static readonly OcpMethodDef BeginHostProcessorImageUpdate = new OcpMethodDef(3, 1, 0);
    // 3.2 AddHostProcessorImageData, 3.3 VerifyHostProcessorImage (only their End halves are declared)
    internal static readonly OcpMethodDef EndHostProcessorImageUpdate = new OcpMethodDef(3, 4, 0);
    internal static readonly OcpMethodDef BeginCAPModuleUpdate = new OcpMethodDef(3, 5, 3);
    internal static readonly OcpMethodDef GetComponentVersions = new OcpMethodDef(3, 6, 0);

    internal static readonly OcpMethodDef AddSubscription = new OcpMethodDef(3, 1, 5);
    internal static readonly OcpMethodDef RemoveSubscription = new OcpMethodDef(3, 2, 2);

    /// <summary>Root event 1: PropertyChanged (property ID, value, change type).</summary>
    internal const ushort PropertyChangedEventIndex = 1;
    /// <summary>Device manager property 1: State (uint8).</summary>
    internal const ushort StatePropertyLevel = 3, StatePropertyIndex = 1;
    /// <summary>Method of a subscriber that takes notifications.</summary>
    internal static readonly OcpMethodDef Notify = new OcpMethodDef(1, 1, 2);
}
