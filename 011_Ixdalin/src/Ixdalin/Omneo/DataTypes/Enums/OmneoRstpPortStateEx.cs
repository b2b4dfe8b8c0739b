namespace Ixdalin.Omneo.DataTypes
{
    /// <summary>The RSTP state of a port (OCP.1: uint8).</summary>
    public enum OmneoRstpPortStateEx : byte
    {
    }
}
