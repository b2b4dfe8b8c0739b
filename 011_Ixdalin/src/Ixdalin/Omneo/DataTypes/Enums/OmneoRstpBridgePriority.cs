namespace Ixdalin.Omneo.DataTypes
{
    /// <summary>The RSTP bridge priority of an OMNEO device (OCP.1: uint16).</summary>
    public enum OmneoRstpBridgePriority : ushort
    {
    }
}
