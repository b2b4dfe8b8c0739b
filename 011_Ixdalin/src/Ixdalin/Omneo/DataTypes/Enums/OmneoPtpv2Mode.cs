namespace Ixdalin.Omneo
{
    /// <summary>The mode of a PTPv2 time source (OCP.1: uint8).</summary>
    public enum OmneoPtpv2Mode : byte
    {
    }
}
