namespace Ixdalin.Omneo.DataTypes
{
    /// <summary>An audio interface an audio validator checks (OCP.1: uint8).</summary>
    public enum OmneoAudioInterface : byte
    {
    }
}
