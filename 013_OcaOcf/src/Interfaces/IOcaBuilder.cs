/*
 * Marker interface for builders whose only contract is IDisposable, so implementers must provide
 * Dispose.
 */
using System;

namespace Oca.Ocf.Interfaces
{
    public interface IOcaBuilder : IDisposable
    {
    }
}
