using System;
using Oca.HostInterface.Interfaces;

namespace Ixdalin.Omneo.HostInterface.Interfaces
{
  public sealed partial class OmneoHostInterface
  {
    /// <summary>The OMNEO host without the optional Ixlato and AES67 host interfaces.</summary>
    public OmneoHostInterface(OcfHostInterface ocfHostInterface)
      : this(ocfHostInterface, null, null)
    {
    }

    ~OmneoHostInterface()
    {
      Dispose(false);
    }

    public static string DefaultPskIdentity
    {
      get { return NativeMethods.DefaultPskIdentity; }
    }

    public static string ArniDnsDomain
    {
      get { return NativeMethods.ArniDnsDomain; }
    }

    public static string ArniParentDomain
    {
      get { return NativeMethods.ArniParentDomain; }
    }

    /// <summary>
    /// Sets the host up with the platform factory and starts its run thread. The two limits sized the native
    /// stack's pools (0 = default); the managed stack has no fixed pools.
    /// </summary>
    public unsafe bool Initialize(OmneoHostInterfaceFactory factory, uint limit1, uint limit2)
    {
      if (factory == null)
        throw new ArgumentNullException("factory");
      if (!NativeMethods.InitializeOmneoHostInterface(m_native, factory.op_Implicit()))
        return false;
      m_factory = factory;
      StartThread();
      OcfHostInterface.LogInfo("OmneoHostInterface initialized");
      return true;
    }

    /// <summary>Stops the run thread and lets go of the factory Initialize took.</summary>
    public unsafe void Terminate()
    {
      StopThread();
      OmneoHostInterfaceModel m = NativeMethods.Of(m_native);
      if (m != null)
        lock (m)
          m.Factory = null;
      m_factory = null;
    }

    /// <summary>A new service browser; null when the host (or the OCP.1 host below it) is not initialized.</summary>
    public unsafe OmneoServiceBrowser RetrieveServiceBrowser()
    {
      return NativeMethods.RetrieveServiceBrowser(m_native);
    }

    private unsafe void ReleaseNative()
    {
      global::OmneoHostInterface* native = m_native;
      m_native = null;
      NativeHeap.Delete(native);
    }
  }

  /// <summary>The optional Ixlato layer of the OMNEO host; its native half holds the instance.</summary>
  public sealed unsafe class IxlatoHostInterface
  {
    private static IxlatoHostInterface s_singleton;
    private readonly global::IxlatoHostInterface* m_native;

    private IxlatoHostInterface()
    {
      m_native = (global::IxlatoHostInterface*)NativeHeap.New(this);
    }

    [Obsolete("Use the regular constructor to create an instance")]
    public static IxlatoHostInterface Instance
    {
      get { return s_singleton ?? (s_singleton = new IxlatoHostInterface()); }
    }

    internal global::IxlatoHostInterface* op_Implicit()
    {
      return m_native;
    }
  }

  /// <summary>The optional AES67 layer of the OMNEO host; its native half holds the instance.</summary>
  public sealed unsafe class Aes67HostInterface
  {
    private static Aes67HostInterface s_singleton;
    private readonly global::Aes67HostInterface* m_native;

    private Aes67HostInterface()
    {
      m_native = (global::Aes67HostInterface*)NativeHeap.New(this);
    }

    [Obsolete("Use the regular constructor to create an instance")]
    public static Aes67HostInterface Instance
    {
      get { return s_singleton ?? (s_singleton = new Aes67HostInterface()); }
    }

    internal global::Aes67HostInterface* op_Implicit()
    {
      return m_native;
    }
  }

  /// <summary>Native half of an OmneoServiceBrowser: a block whose model is the OCP.1 host that lists the browser.</summary>
  internal struct IOmneoServiceBrowser
  {
    internal IntPtr Model;
  }

  public partial class OmneoServiceBrowser
  {
    internal unsafe OmneoServiceBrowser(Ocp1HostInterfaceModel ocp1)
    {
      m_native = NativeMethods.NewServiceBrowser(ocp1);
    }

    private void DisposeManaged()
    {
      if (!m_bDisposed)
        ReleaseNative();
      m_bDisposed = true;
    }

    private unsafe void ReleaseNative()
    {
      IOmneoServiceBrowser* native = m_native;
      m_native = null;
      NativeMethods.DeleteServiceBrowser(native, this);
    }
  }
}
