/// <summary>OcaTimeOffset and OcaTimeNTP values: seconds in the upper 32 bits, the binary fraction of a second in the lower 32.</summary>
internal unsafe partial class Module1
{
    internal static ulong CreateTimeOffset(uint seconds, uint nanoSeconds)
    {
        return (ulong)seconds << 32 | (ulong)nanoSeconds * 0x100000000UL / 1000000000UL;
    }

    internal static ulong CreateTimeOffset(uint days, byte hours, byte minutes, byte seconds, uint nanoSeconds)
    {
        return CreateTimeOffset(days * 86400u + hours * 3600u + minutes * 60u + seconds, nanoSeconds);
    }
}
