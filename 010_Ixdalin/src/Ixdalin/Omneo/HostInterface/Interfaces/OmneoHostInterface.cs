/*
 * Wraps a native OMNEO host interface built from a required OCF interface and optional Ixlato and
 * AES67 interfaces. The first instance constructed is stored in a static field, and the obsolete
 * Instance property returns that instance. While m_bRunning is true, a background thread calls
 * ProcessEvents on the native pointer every 100 ms. Disposal with disposing true clears the static
 * reference, stops that thread before releasing native state, and does so only once; with
 * disposing false it only releases native state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using Oca.HostInterface.Interfaces;

namespace Ixdalin.Omneo.HostInterface.Interfaces
{
  public sealed partial class OmneoHostInterface : IDisposable
  {
    private bool m_bDisposed;
    private OmneoHostInterfaceFactory m_factory;
    private Thread m_runThread;
    private bool m_bRunning;
    [SecurityCritical]
    private unsafe global::OmneoHostInterface* m_native;

    [Obsolete("Use the regular constructor to create an instance")]
    public static OmneoHostInterface Instance
    {
      get
      {
        // The new object is not kept here: its constructor stores itself in s_singleton, which is
        // then returned.
        if (s_singleton == null)
          new OmneoHostInterface(OcfHostInterface.Instance, IxlatoHostInterface.Instance, Aes67HostInterface.Instance);
        return s_singleton;
      }
    }

    public static bool IxlatoEnabledWhenSecure
    {
      get
      {
        return NativeMethods.GetIxlatoEnabledWhenSecure();
      }
    }

    /// <summary>
    /// Reads and writes go straight to the native object held in m_native.
    /// </summary>
    public unsafe ushort NumberOfConnectedControllers
    {
      get
      {
        return NativeMethods.GetNumberOfConnectedControllers(m_native);
      }
      set
      {
        NativeMethods.SetNumberOfConnectedControllers(m_native, value);
      }
    }

    public unsafe OmneoHostInterface(OcfHostInterface ocfHostInterface, IxlatoHostInterface ixlatoHostInterface, Aes67HostInterface aes67HostInterface)
    {
      m_bDisposed = false;
      m_factory = null;
      m_runThread = null;
      m_bRunning = false;
      m_native = null;
      if (ocfHostInterface == null)
        throw new ArgumentNullException("ocfHostInterface");
      // Only the first instance becomes the singleton, or the first one built after it is
      // disposed; later instances stay independent.
      if (s_singleton == null)
        s_singleton = this;

      // Ixlato and AES67 are optional and go to the native side as null pointers when not given.
      global::Aes67HostInterface* nativeAes67 = aes67HostInterface != null ? aes67HostInterface.op_Implicit() : null;
      global::IxlatoHostInterface* nativeIxlato = ixlatoHostInterface != null ? ixlatoHostInterface.op_Implicit() : null;
      m_native = NativeMethods.CreateOmneoHostInterface(ocfHostInterface.op_Implicit(), nativeIxlato, nativeAes67);
    }

    private void DisposeManaged()
    {
      // The singleton is cleared even on a repeated dispose, so a later constructor can register a
      // new one.
      if (this == s_singleton)
        s_singleton = null;
      if (!m_bDisposed)
      {
        // The thread is stopped before the native object is released because its loop keeps
        // passing m_native to ProcessEvents.
        StopThread();
        ReleaseNative();
      }
      m_bDisposed = true;
    }

    public static unsafe byte[] GetFactoryDefaultPsk()
    {
      // The size is read first so the managed array exactly matches the native buffer, and the
      // caller gets its own copy of the bytes.
      ushort size = NativeMethods.GetFactoryDefaultPskSize();
      byte[] psk = new byte[size];
      Marshal.Copy((IntPtr)NativeMethods.GetFactoryDefaultPskData(), psk, 0, size);
      return psk;
    }

    [SpecialName]
    internal unsafe global::OmneoHostInterface* op_Implicit()
    {
      return m_native;
    }

    internal OmneoHostInterfaceFactory Factory
    {
      get
      {
        return m_factory;
      }
    }

    private static unsafe void RunOmneoHostInterface(object obj)
    {
      var hostInterface = (OmneoHostInterface)obj;
      // The flag is checked on each pass, so after StopThread clears it the loop ends after at
      // most one more ProcessEvents call and one sleep.
      while (hostInterface.m_bRunning)
      {
        NativeMethods.ProcessEvents(hostInterface.m_native);
        Thread.Sleep(100);
      }
    }

    private void StartThread()
    {
      m_bRunning = true;
      var thread = new Thread(new ParameterizedThreadStart(RunOmneoHostInterface));
      m_runThread = thread;
      m_runThread.Name = "OmneoHostInterfaceRunThread";
      // A background thread does not keep the process alive at exit.
      m_runThread.IsBackground = true;
      m_runThread.Start(this);
    }

    private void StopThread()
    {
      if (m_bRunning)
      {
        m_bRunning = false;
        // The 5000 ms wait is normally far longer than one 100 ms pass of the loop.
        if (!m_runThread.Join(5000)) m_runThread.Abort();
        m_runThread = null;
      }
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose(bool disposing)
    {
      if (disposing)
      {
        DisposeManaged();
      }
      else
      {
        // With disposing false, the thread and singleton are left untouched and only native state
        // is released.
        ReleaseNative();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private static OmneoHostInterface s_singleton = null;
  }
}
