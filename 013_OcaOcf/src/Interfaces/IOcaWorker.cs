/*
 * Declares workers as root objects, adding nothing to IOcaRoot.
 */
namespace Oca.Ocf.Interfaces
{
    public interface IOcaWorker : IOcaRoot
    {
    }
}
