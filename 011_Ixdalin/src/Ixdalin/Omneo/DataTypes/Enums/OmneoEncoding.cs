namespace Ixdalin.Omneo.DataTypes
{
    /// <summary>The audio encoding of an Ixlato flow (OCP.1: uint8).</summary>
    public enum OmneoEncoding : byte
    {
    }
}
