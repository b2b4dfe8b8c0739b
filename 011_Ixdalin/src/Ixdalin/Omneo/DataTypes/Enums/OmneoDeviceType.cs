namespace Ixdalin.Omneo.DataTypes
{
    /// <summary>The device type an OMNEO OCP.1 network presents (OCP.1: uint8).</summary>
    public enum OmneoDeviceType : byte
    {
        Undefined = 0,
    }
}
