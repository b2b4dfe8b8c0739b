using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Network;
using Oca.Ocf.Interfaces;

namespace Oca.Occ.Proxies.Agents
{
  /// <summary>Represents an OCA network proxy.</summary>
  public unsafe class OcaNetworkProxy : OcaAgentProxy
  {
    /// <summary>Initializes a new instance of the <see cref="OcaNetworkProxy" /> class.</summary>
    /// <param name="controller">The command handler controller.</param>
    protected OcaNetworkProxy(Ocf.Interfaces.IOcaCommandHandlerController controller) : base(controller)
    {
    }

    /// <summary>Initializes a new instance of the <see cref="OcaNetworkProxy" /> class.</summary>
    /// <param name="controller">The command handler controller to use for sending commands.</param>
    /// <param name="sessionID">The session ID of the target device.</param>
    /// <param name="targetONo">The target object number on the target device.</param>
    /// <exception cref="System.ArgumentNullException">The controller is null.</exception>
    /// <exception cref="System.ArgumentException">The session ID is invalid. -or-, The target object number is invalid.</exception>
    public OcaNetworkProxy(Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo) : base(controller)
    {
      // Same ownership pattern as OcaMediaClockProxy: the base is disposed on any failure until
      // Native is attached.
      bool __disposeController = true;
      try
      {
        if (null == controller)
          throw new System.ArgumentNullException("controller");

        if (OcaSessionID.Invalid == sessionID)
          throw new System.ArgumentException("The session ID should not be invalid", "sessionID");

        if (OcaONo.Invalid == targetONo)
          throw new System.ArgumentException("The target object number should not be invalid", "targetONo");

        global::OcaNetworkProxy* __result0;
        // The 24-byte size here has to match the size given to delete in the finally block.
        global::OcaNetworkProxy* ptr1 = (global::OcaNetworkProxy*)Module1.@new(24ul);
        bool __allocationSuccess2 = false;
        try
        {
          if (null != ptr1)
            __result0 = Module1.NetworkProxyConstruct(ptr1, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (UInt16)sessionID, (UInt32)targetONo);
          else
            __result0 = (global::OcaNetworkProxy*)null;

          // This is reached only if NetworkProxyConstruct returns without throwing. Otherwise the
          // raw block is deleted.
          __allocationSuccess2 = true;
        }
        finally
        {
          if (!__allocationSuccess2)
            Module1.delete((void*)ptr1, 24ul);
        }

        // From here on Native owns the constructed object, and cleanup goes through the base
        // Dispose.
        Native = (global::OcaRootProxy*)__result0;
        GC.KeepAlive(controller);
        GC.KeepAlive(this);
        __disposeController = false;
      }
      finally
      {
        if (__disposeController)
          base.Dispose(true);
      }
    }

    /// <summary>Initializes a new instance of the <see cref="OcaNetworkProxy" /> class.</summary>
    /// <param name="sessionID">The session ID of the target device.</param>
    /// <param name="targetONo">The target object number on the target device.</param>
    /// <exception cref="System.NullReferenceException">The OCF director has not been initialized. Create an OCF director instance first.</exception>
    /// <exception cref="System.NullReferenceException">The embedded command handler controller is null.</exception>
    /// <exception cref="System.ArgumentException">The session ID is invalid. -or-, The target object number is invalid.</exception>
    [Obsolete("Use the constructor version that accepts a controller instance.")]
    public OcaNetworkProxy(OcaSessionID sessionID, OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
    {
    }

    /// <summary>Sets the advertised identification of a network device.</summary>
    /// <param name="name">The new advertised network identification value.</param>
    /// <exception cref="ArgumentNullException"><paramref name="name" /> is null.</exception>
    public Occ.DataTypes.Framework.OcaStatus SetIDAdvertised(Occ.DataTypes.Network.OcaNetworkNodeID name)
    {
      // The name is passed on as a raw native pointer, so null has to be caught here instead of in
      // native code.
      if (null == name)
        throw new System.ArgumentNullException("name");

      global::OcaStatus status = Module1.NetworkProxySetIDAdvertised(
        (global::OcaNetworkProxy*)Native, (global::OcaNetworkNodeID*)name.op_Implicit());

      // Keeps the name alive until the native call has read it through the pointer.
      GC.KeepAlive(name);
      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

    /// <summary>Completes the SetIDAdvertised command.</summary>
    /// <param name="handle">The command handle of the command to complete.</param>
    public Occ.DataTypes.Framework.OcaStatus EndSetIDAdvertised(OcaUint32 handle)
    {
      global::OcaStatus status = Module1.NetworkProxyEndSetIDAdvertised(
        (global::OcaNetworkProxy*)Native, (UInt32)handle);

      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

    /// <summary>Reset the network statistics.</summary>
    public Occ.DataTypes.Framework.OcaStatus ResetStatistics()
    {
      global::OcaStatus status = Module1.NetworkProxyResetStatistics(
        (global::OcaNetworkProxy*)Native);

      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

    /// <summary>Completes the ResetStatistics command.</summary>
    /// <param name="handle">The command handle of the command to complete.</param>
    public Occ.DataTypes.Framework.OcaStatus EndResetStatistics(OcaUint32 handle)
    {
      global::OcaStatus status = Module1.NetworkProxyEndResetStatistics(
        (global::OcaNetworkProxy*)Native, (UInt32)handle);

      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

    /// <summary>Completes the SetSystemInterfaces command.</summary>
    /// <param name="handle">The command handle of the command to complete.</param>
    public Occ.DataTypes.Framework.OcaStatus EndSetSystemInterfaces(OcaUint32 handle)
    {
      // EndSetSystemInterfaces completes a command started with the handle passed to it. This
      // proxy itself has no SetSystemInterfaces call that starts one.
      global::OcaStatus status = Module1.NetworkProxyEndSetSystemInterfaces(
        (global::OcaNetworkProxy*)Native, (UInt32)handle);

      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

    /// <summary>Starts up this network proxy.</summary>
    public Occ.DataTypes.Framework.OcaStatus Startup()
    {
      // Startup and Shutdown report failure only through the returned status, never by throwing.
      global::OcaStatus status = Module1.NetworkProxyStartup(
        (global::OcaNetworkProxy*)Native);

      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

    /// <summary>Completes the Startup command.</summary>
    /// <param name="handle">The command handle of the command to complete.</param>
    public Occ.DataTypes.Framework.OcaStatus EndStartup(OcaUint32 handle)
    {
      global::OcaStatus status = Module1.NetworkProxyEndStartup(
        (global::OcaNetworkProxy*)Native, (UInt32)handle);

      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

    /// <summary>Shuts down this network proxy.</summary>
    public Occ.DataTypes.Framework.OcaStatus Shutdown()
    {
      global::OcaStatus status = Module1.NetworkProxyShutdown(
        (global::OcaNetworkProxy*)Native);

      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }

    /// <summary>Completes the Shutdown command.</summary>
    /// <param name="handle">The command handle of the command to complete.</param>
    public Occ.DataTypes.Framework.OcaStatus EndShutdown(OcaUint32 handle)
    {
      global::OcaStatus status = Module1.NetworkProxyEndShutdown(
        (global::OcaNetworkProxy*)Native, (UInt32)handle);

      GC.KeepAlive(this);
      return (Occ.DataTypes.Framework.OcaStatus)status;
    }


    public Occ.DataTypes.Framework.OcaStatus GetControlProtocol(out Occ.DataTypes.Network.OcaNetworkControlProtocol protocol)
    {
      Occ.DataTypes.Framework.OcaStatus status = OcaProxyNative.Get(Native, "OcaNetwork", "GetControlProtocol", io => { byte v = 0; io.U8(ref v); return (Occ.DataTypes.Network.OcaNetworkControlProtocol)v; }, out protocol);
      GC.KeepAlive(this);
      return status;
    }

    public Occ.DataTypes.Framework.OcaStatus GetSystemInterfaces(out System.Collections.ObjectModel.ReadOnlyCollection<Occ.DataTypes.Network.OcaNetworkSystemInterfaceID> interfaces)
    {
      Occ.DataTypes.Framework.OcaStatus status = OcaProxyNative.Get(Native, "OcaNetwork", "GetSystemInterfaces", io => OcaProxyNative.List(io, x => OcaProxyNative.Rec<OcaNetworkSystemInterfaceIDModel, Occ.DataTypes.Network.OcaNetworkSystemInterfaceID>(x, p => (Occ.DataTypes.Network.OcaNetworkSystemInterfaceID)(void*)p)), out interfaces);
      GC.KeepAlive(this);
      return status;
    }
  }
}
