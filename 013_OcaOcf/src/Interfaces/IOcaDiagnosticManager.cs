/*
 * Declares the diagnostic manager as an IOcaManager that adds no members.
 */
namespace Oca.Ocf.Interfaces
{
    public interface IOcaDiagnosticManager : IOcaManager
    {
    }
}
