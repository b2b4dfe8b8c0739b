/*
 * Abstract base for a host-interface factory. For each subsystem (AES67 node, ARNI, bridge, Ixlato
 * node, neighbor discovery and PTP clock), subclasses list the platform event IDs and provide a
 * handler that takes a native handler pointer, an event ID and raw event bytes. Subclasses also
 * generate AES keys into a caller buffer and supply the native factory pointer, which op_Implicit
 * passes on to native code.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace Ixdalin.Omneo.HostInterface.Interfaces
{
  public abstract class OmneoHostInterfaceFactory
  {
    public abstract ReadOnlyCollection<int> Aes67NodePlatformEventIDs { get; }

    public abstract ReadOnlyCollection<int> ArniPlatformEventIDs { get; }

    public abstract ReadOnlyCollection<int> BridgePlatformEventIDs { get; }

    public abstract ReadOnlyCollection<int> IxlatoNodePlatformEventIDs { get; }

    public abstract ReadOnlyCollection<int> NeighborDiscoveryPlatformEventIDs { get; }

    public abstract ReadOnlyCollection<int> PTPClockPlatformEventIDs { get; }

    public abstract ushort NumberOfConnectedControllers { get; set; }

    public abstract unsafe void HandleAes67NodeEvent(void* eventHandler, int eventID, byte* eventData);

    public abstract unsafe void HandleArniEvent(void* eventHandler, int eventID, byte* eventData);

    public abstract unsafe void HandleBridgeEvent(void* eventHandler, int eventID, byte* eventData);

    public abstract unsafe void HandleIxlatoNodeEvent(void* eventHandler, int eventID, byte* eventData);

    public abstract unsafe void HandleNeighborDiscoveryEvent(void* eventHandler, int eventID, byte* eventData);

    public abstract unsafe void HandlePTPClockEvent(void* eventHandler, int eventID, byte* eventData);

    public abstract unsafe bool GenerateAesKey(byte keySize, byte* key);

    [Obsolete("This event will be removed in a future version")]
    public abstract bool NetworkHealthy { get; }

    /// <summary>
    /// Because it is private protected, only subclasses in this assembly can supply the native
    /// factory pointer.
    /// </summary>
    private protected abstract unsafe global::OmneoHostInterfaceFactory* Native { get; }

    /// <summary>
    /// The constructor is protected, so the factory can only be created through a subclass.
    /// </summary>
    protected OmneoHostInterfaceFactory()
    {
    }

    [SpecialName]
    internal unsafe global::OmneoHostInterfaceFactory* op_Implicit()
    {
      return Native;
    }
  }
}
