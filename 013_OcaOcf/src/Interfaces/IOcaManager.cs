/*
 * Declares managers as root objects, adding nothing to IOcaRoot.
 */
namespace Oca.Ocf.Interfaces
{
    public interface IOcaManager : IOcaRoot
    {
    }
}
