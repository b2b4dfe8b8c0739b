/*
 * Dynamics processing functions as byte codes, with None as zero.
 */
namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>Dynamics function (AES70-2018 values).</summary>
    public enum OcaDynamicsFunction : byte
    {
        None = 0,
        Compress = 1,
        Limit = 2,
        Expand = 3,
        Gate = 4,
    }
}
