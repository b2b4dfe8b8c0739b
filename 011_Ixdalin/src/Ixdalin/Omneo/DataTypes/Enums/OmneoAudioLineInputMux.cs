namespace Ixdalin.Omneo.DataTypes.Network
{
    /// <summary>The source multiplexed onto the audio line input (OCP.1: uint8).</summary>
    public enum OmneoAudioLineInputMux : byte
    {
    }
}
