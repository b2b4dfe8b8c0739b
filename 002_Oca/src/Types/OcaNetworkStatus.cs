/*
 * Network status as byte codes; zero, Unknown, is the enumeration's default value.
 */
namespace Oca.Occ.DataTypes.Network
{
    /// <summary>Network status (AES70-2015 values).</summary>
    public enum OcaNetworkStatus : byte
    {
        Unknown = 0,
        Ready = 1,
        StoppedOrPaused = 2,
        Fault = 3,
    }
}
