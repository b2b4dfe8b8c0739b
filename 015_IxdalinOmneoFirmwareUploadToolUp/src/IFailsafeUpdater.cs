using System.Collections.Generic;

namespace Ixdalin.Omneo.Interfaces
{
    /// <summary>
    /// Serves devices found in failsafe mode on the chosen network interface.
    /// </summary>
    public interface IFailsafeUpdater
    {
        bool Initialize(int networkInterfaceIndex, ICollection<string> failsafeDirectories, bool flag);
        void AddFailsafeDevice(string hostName);
        void Shutdown();
    }
}
