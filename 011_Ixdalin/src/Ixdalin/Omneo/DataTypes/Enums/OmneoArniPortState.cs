namespace Ixdalin.Omneo.DataTypes
{
    /// <summary>The state of an ARNI port (OCP.1: uint8).</summary>
    public enum OmneoArniPortState : byte
    {
    }
}
