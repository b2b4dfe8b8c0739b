/*
 * Declares the firmware manager as an IOcaManager that adds no members.
 */
namespace Oca.Ocf.Interfaces
{
    public interface IOcaFirmwareManager : IOcaManager
    {
    }
}
