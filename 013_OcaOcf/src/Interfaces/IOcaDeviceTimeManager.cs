/*
 * Declares the device time manager as an IOcaManager that adds no members.
 */
namespace Oca.Ocf.Interfaces
{
    public interface IOcaDeviceTimeManager : IOcaManager
    {
    }
}
