/*
 * Disposes a service browser that wraps a native pointer. Its own cleanup runs first, and the base
 * class is disposed afterwards in both paths.
 */
using System.Runtime.ExceptionServices;
using System.Security;
using Oca.HostInterface.Interfaces;

namespace Ixdalin.Omneo.HostInterface.Interfaces
{
  public partial class OmneoServiceBrowser : Ocp1ServiceBrowser
  {
    private bool m_bDisposed;
    [SecurityCritical]
    private unsafe IOmneoServiceBrowser* m_native;

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        try
        {
          DisposeManaged();
        }
        finally
        {
          // Because the base dispose is in a finally block, it still runs if the derived cleanup
          // throws.
          base.Dispose(true);
        }
      }
      else
      {
        try
        {
          ReleaseNative();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
  }
}
