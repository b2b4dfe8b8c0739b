/*
 * Declares the audio processing manager as an IOcaManager that adds no members.
 */
namespace Oca.Ocf.Interfaces
{
    public interface IOcaAudioProcessingManager : IOcaManager
    {
    }
}
