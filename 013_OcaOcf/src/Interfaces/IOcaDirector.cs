using System;

namespace Oca.Ocf.Interfaces
{
    /// <summary>The director of the local device model; DirectorInstance holds the registered one.</summary>
    public interface IOcaDirector : IDisposable
    {
        IOcaCommandHandler CommandHandler { get; }
        IOcaCommandHandlerController CommandHandlerController { get; }
        IOcaBlock RootBlock { get; }
        IOcaDeviceManager DeviceManager { get; }
    }
}
