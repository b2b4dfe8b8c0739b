/*
 * Holds a native neighbor discovery pointer given to it by the internal constructor. Both disposal
 * paths only set that pointer to null; nothing in this class frees the native object.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;

namespace Ixdalin.Omneo.HostInterface.Interfaces
{
  public class OmneoNeighborDiscovery : IDisposable
  {
    private bool m_bDisposed;
    [SecurityCritical]
    private unsafe IOmneoNeighborDiscovery* m_native;

    private unsafe void DisposeManaged()
    {
      if (!m_bDisposed)
      {
        m_native = null;
      }
      m_bDisposed = true;
    }

    /// <summary>
    /// The constructor is internal, so only code in this assembly can wrap a native pointer.
    /// </summary>
    internal unsafe OmneoNeighborDiscovery(IOmneoNeighborDiscovery* native)
    {
      m_bDisposed = false;
      m_native = native;
    }

    private unsafe void ReleaseNative()
    {
      m_native = null;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        DisposeManaged();
      }
      else
      {
        ReleaseNative();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
