namespace Ixdalin.Omneo.DataTypes
{
    /// <summary>The RSTP role of a port (OCP.1: uint8).</summary>
    public enum OmneoRstpPortRoleEx : byte
    {
    }
}
