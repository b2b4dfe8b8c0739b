/*
 * Commands for an application network, as single bytes using the standard's numbering.
 */
namespace Oca.Occ.DataTypes.Network
{
    /// <summary>Application network command (AES70-2018 values).</summary>
    public enum OcaApplicationNetworkCommand : byte
    {
        None = 0,
        Prepare = 1,
        Start = 2,
        Pause = 3,
        Stop = 4,
        Reset = 5,
    }
}
