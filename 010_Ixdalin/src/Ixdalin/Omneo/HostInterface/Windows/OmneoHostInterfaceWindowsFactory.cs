/*
 * Ties the OMNEO host to an OCP.1 host through a native block whose model pairs this factory with
 * that host, which OmneoHostInterface.Initialize then reads. Only AES67 and Ixlato node events get
 * IDs, so events of the other four kinds are dropped before dispatch, and every Handle method
 * forwards to the same reflective dispatcher.
 */
using System;
using System.Collections.ObjectModel;
using System.Net.NetworkInformation;
using System.Security.Cryptography;

namespace Ixdalin.Omneo.HostInterface.Windows
{
  using Ixdalin.Omneo.HostInterface.Events;
  using Ixdalin.Omneo.HostInterface.Interfaces;
  using Oca.HostInterface.Interfaces;

  /// <summary>
  /// Platform factory of the OmneoHostInterface: shares the OCP.1 host (and with it the session ID subsystem and
  /// DNS-SD) with the OMNEO layer, and routes the platform events to their event handlers.
  /// </summary>
  public sealed unsafe class OmneoHostInterfaceWindowsFactory : OmneoHostInterfaceFactory, IDisposable
  {
    /// <summary>
    /// EventIDs yields 0..n-1, one ID per InternalOn method the handler type declares, and null
    /// yields an empty list, so ProcessEvents skips every event of a kind that returns s_none.
    /// </summary>
    private static readonly ReadOnlyCollection<int> s_none = NativeMethods.EventIDs(null);
    private static readonly ReadOnlyCollection<int> s_ixlatoNode = NativeMethods.EventIDs(typeof(OmneoIxlatoNodeEventHandler));
    private static readonly ReadOnlyCollection<int> s_aes67Node = NativeMethods.EventIDs(typeof(OmneoAes67NodeEventHandler));
    private global::OmneoHostInterfaceFactory* m_native;
    private ushort m_numberOfConnectedControllers;

    public OmneoHostInterfaceWindowsFactory(Ocp1HostInterface ocp1HostInterface)
    {
      if (ocp1HostInterface == null)
        throw new ArgumentNullException("ocp1HostInterface");
      // The block's model holds this factory and the OCP.1 host, and RetrieveServiceBrowser later
      // reaches the OCP.1 host through it.
      m_native = NativeMethods.NewFactory(this, ocp1HostInterface);
    }

    ~OmneoHostInterfaceWindowsFactory()
    {
      Dispose();
    }

    /// <summary>
    /// Frees the native block and nulls the field, so Native returns null afterwards; the finalizer
    /// takes this same path.
    /// </summary>
    public void Dispose()
    {
      NativeHeap.Delete(m_native);
      m_native = null;
      System.GC.SuppressFinalize(this);
    }

    public override ReadOnlyCollection<int> Aes67NodePlatformEventIDs { get { return s_aes67Node; } }
    public override ReadOnlyCollection<int> ArniPlatformEventIDs { get { return s_none; } }
    public override ReadOnlyCollection<int> BridgePlatformEventIDs { get { return s_none; } }
    public override ReadOnlyCollection<int> IxlatoNodePlatformEventIDs { get { return s_ixlatoNode; } }
    public override ReadOnlyCollection<int> NeighborDiscoveryPlatformEventIDs { get { return s_none; } }
    public override ReadOnlyCollection<int> PTPClockPlatformEventIDs { get { return s_none; } }

    /// <summary>
    /// While a host holds this factory, the host reads and writes its controller count here rather
    /// than in its own model.
    /// </summary>
    public override ushort NumberOfConnectedControllers
    {
      get { return m_numberOfConnectedControllers; }
      set { m_numberOfConnectedControllers = value; }
    }

    /// <summary>
    /// The dispatcher finds the handler object behind eventHandler, picks its InternalOn method by
    /// eventID in declaration order and invokes it with the argument array behind eventData; a null
    /// handler or an out-of-range ID is ignored.
    /// </summary>
    public override void HandleAes67NodeEvent(void* eventHandler, int eventID, byte* eventData) { NativeMethods.HandleEvent(eventHandler, eventID, eventData); }
    public override void HandleArniEvent(void* eventHandler, int eventID, byte* eventData) { NativeMethods.HandleEvent(eventHandler, eventID, eventData); }
    public override void HandleBridgeEvent(void* eventHandler, int eventID, byte* eventData) { NativeMethods.HandleEvent(eventHandler, eventID, eventData); }
    public override void HandleIxlatoNodeEvent(void* eventHandler, int eventID, byte* eventData) { NativeMethods.HandleEvent(eventHandler, eventID, eventData); }
    public override void HandleNeighborDiscoveryEvent(void* eventHandler, int eventID, byte* eventData) { NativeMethods.HandleEvent(eventHandler, eventID, eventData); }
    public override void HandlePTPClockEvent(void* eventHandler, int eventID, byte* eventData) { NativeMethods.HandleEvent(eventHandler, eventID, eventData); }

    /// <summary>Fills key with keySize cryptographically random bytes.</summary>
    public override bool GenerateAesKey(byte keySize, byte* key)
    {
      // A null key returns false, while a keySize of 0 copies nothing and still returns true.
      if (key == null)
        return false;
      var bytes = new byte[keySize];
      using (var rng = new RNGCryptoServiceProvider())
        rng.GetBytes(bytes);
      // Exactly keySize bytes are written, so key must have that many writable bytes, e.g. 16 for
      // a 128-bit key.
      System.Runtime.InteropServices.Marshal.Copy(bytes, 0, (IntPtr)key, keySize);
      return true;
    }

    [Obsolete("This event will be removed in a future version")]
    public override bool NetworkHealthy
    {
      get { return NetworkInterface.GetIsNetworkAvailable(); }
    }

    private protected override global::OmneoHostInterfaceFactory* Native
    {
      get { return m_native; }
    }
  }
}
