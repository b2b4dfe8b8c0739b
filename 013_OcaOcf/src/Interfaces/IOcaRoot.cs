using System;

namespace Oca.Ocf.Interfaces
{
    /// <summary>An object of the device model (OcaRoot and everything derived from it).</summary>
    public interface IOcaRoot : IDisposable
    {
    }
}
