namespace Oca.Occ.DataTypes.BlockMatrix
{
    /// <summary>Direction of a port (AES70 OcaPortMode).</summary>
    public enum OcaPortMode : byte
    {
        Input = 1,
        Output = 2,
    }
}
