namespace Ixdalin.Omneo.DataTypes
{
    /// <summary>The device type configured on an ARNI (OCP.1: uint8).</summary>
    public enum OmneoArniDeviceType : byte
    {
    }
}
