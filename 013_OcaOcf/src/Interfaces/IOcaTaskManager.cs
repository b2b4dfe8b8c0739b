/*
 * Declares the task manager as an IOcaManager that adds no members.
 */
namespace Oca.Ocf.Interfaces
{
    public interface IOcaTaskManager : IOcaManager
    {
    }
}
