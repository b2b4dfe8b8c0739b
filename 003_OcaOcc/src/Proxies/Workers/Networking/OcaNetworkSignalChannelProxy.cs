/*
 * Wraps a native network signal channel proxy so managed code can set the advertised ID, network,
 * connector membership and remote channel ID of a target object. The public constructor checks its
 * arguments and allocates 24 bytes of native memory. It constructs the native proxy there for the
 * given session and target object number, then stores the result in the inherited Native pointer.
 * Each Set, Add or Remove method converts its arguments to native form, calls the native proxy and
 * casts the native status back. The matching End method takes a uint handle and returns the native
 * status for it.
 */
using System;

namespace Oca.Occ.Proxies.Workers.Networking
{
  public class OcaNetworkSignalChannelProxy : OcaWorkerProxy
  {
    /// <summary>
    /// Runs only the base constructor and leaves Native unset; derived proxies such as the Ixlato
    /// one call this so they can install their own native object.
    /// </summary>
    protected OcaNetworkSignalChannelProxy(Ocf.Interfaces.IOcaCommandHandlerController controller)
      : base(controller)
    {
    }

    public OcaNetworkSignalChannelProxy(Ocf.Interfaces.IOcaCommandHandlerController controller, DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo)
      : base(controller)
    {
      // The checks sit inside the try, so an invalid argument also triggers the Dispose(true)
      // below before the exception propagates.
      try
      {
        if (null == controller)
        {
          throw new ArgumentNullException(nameof(controller));
        }

        if (DataTypes.Framework.OcaSessionID.Invalid == sessionID)
        {
          throw new ArgumentException("The session ID should not be invalid", nameof(sessionID));
        }

        if (DataTypes.Framework.OcaONo.Invalid == targetONo)
        {
          throw new ArgumentException("The target object number should not be invalid", nameof(targetONo));
        }

        unsafe
        {
          // If allocation returns null, the native constructor is skipped and Native ends up null
          // without an exception.
          var nativeMemory = (global::OcaNetworkSignalChannelProxy*)Module1.@new(24ul);
          global::OcaNetworkSignalChannelProxy* nativeProxy = null;

          try
          {
            if (null != nativeMemory)
            {
              // Session ID and target object number are narrowed to the native widths ushort and
              // uint; the controller is passed as its native interface pointer.
              nativeProxy = Module1.OcaNetworkSignalChannelProxyConstruct(nativeMemory, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
            }
          }
          catch (System.Exception)
          {
            // The native constructor threw; its memory is freed with the same 24-byte size before
            // the exception reaches the outer catch.
            Module1.delete(nativeMemory, 24ul);
            throw;
          }

          Native = (global::OcaRootProxy*)nativeProxy;
          // Keeps the controller and this instance reachable until native construction and the
          // Native assignment are done.
          GC.KeepAlive(controller);
          GC.KeepAlive(this);
        }
      }
      catch (System.Exception)
      {
        Dispose(true);
        throw;
      }
    }

#pragma warning disable CS0618
    /// <summary>
    /// Uses the director's command handler controller, so DirectorInstance.Director must be set
    /// before this constructor runs.
    /// </summary>
    [Obsolete("Use the constructor version that accepts a controller instance.")]
	public OcaNetworkSignalChannelProxy(DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController,  sessionID, targetONo)
    {
    }
#pragma warning restore CS0618

    /// <summary>
    /// Null is rejected here because the ID is converted to a native pointer.
    /// </summary>
    public DataTypes.Framework.OcaStatus SetIDAdvertised(DataTypes.Network.Media.OcaNetworkSignalChannelID idAdvertised)
    {
      if (null == idAdvertised)
      {
        throw new ArgumentNullException(nameof(idAdvertised));
      }
    
      unsafe
      {
        global::OcaStatus status = Module1.OcaNetworkSignalChannelProxySetIDAdvertised((global::OcaNetworkSignalChannelProxy*)Native, (global::OcaNetworkSignalChannelID*)idAdvertised.op_Implicit());
        // Keeps the ID object, whose native data the pointer refers to, alive through the native
        // call.
        GC.KeepAlive(idAdvertised);
        GC.KeepAlive(this);
        return (DataTypes.Framework.OcaStatus) status;
      }
    }

    public DataTypes.Framework.OcaStatus EndSetIDAdvertised(DataTypes.OcaUint32 handle)
    {      
      unsafe
      {
        global::OcaStatus status = Module1.OcaNetworkSignalChannelProxyEndSetIDAdvertised((global::OcaNetworkSignalChannelProxy*)Native, (uint) handle);
        GC.KeepAlive(this);
        return (DataTypes.Framework.OcaStatus) status;
      }
    }

    /// <summary>
    /// The network object number is cast to uint and forwarded without validation.
    /// </summary>
    public DataTypes.Framework.OcaStatus SetNetwork(DataTypes.Framework.OcaONo network)
    {      
      unsafe
      {
        global::OcaStatus status = Module1.OcaNetworkSignalChannelProxySetNetwork((global::OcaNetworkSignalChannelProxy*)Native, (uint) network);
        GC.KeepAlive(this);
        return (DataTypes.Framework.OcaStatus) status;
      }
    }

    public DataTypes.Framework.OcaStatus EndSetNetwork(DataTypes.OcaUint32 handle)
    {      
      unsafe
      {
        global::OcaStatus status = Module1.OcaNetworkSignalChannelProxyEndSetNetwork((global::OcaNetworkSignalChannelProxy*)Native, (uint) handle);
        GC.KeepAlive(this);
        return (DataTypes.Framework.OcaStatus) status;
      }
    }

    public DataTypes.Framework.OcaStatus AddToConnector(DataTypes.Framework.OcaONo connector, DataTypes.Network.Media.OcaStreamConnectorPinIndex index)
    {      
      unsafe
      {
        // The pin index is narrowed to ushort for the native call.
        global::OcaStatus status = Module1.OcaNetworkSignalChannelProxyAddToConnector((global::OcaNetworkSignalChannelProxy*)Native, (uint) connector, (ushort) index);
        GC.KeepAlive(this);
        return (DataTypes.Framework.OcaStatus) status;
      }
    }

    public DataTypes.Framework.OcaStatus EndAddToConnector(DataTypes.OcaUint32 handle)
    {      
      unsafe
      {
        global::OcaStatus status = Module1.OcaNetworkSignalChannelProxyEndAddToConnector((global::OcaNetworkSignalChannelProxy*)Native, (uint) handle);
        GC.KeepAlive(this);
        return (DataTypes.Framework.OcaStatus) status;
      }
    }

    public DataTypes.Framework.OcaStatus RemoveFromConnector(DataTypes.Framework.OcaONo connector)
    {      
      unsafe
      {
        // Takes only the connector number; no pin index is passed.
        global::OcaStatus status = Module1.OcaNetworkSignalChannelProxyRemoveFromConnector((global::OcaNetworkSignalChannelProxy*)Native, (uint) connector);
        GC.KeepAlive(this);
        return (DataTypes.Framework.OcaStatus) status;
      }
    }

    public DataTypes.Framework.OcaStatus EndRemoveFromConnector(DataTypes.OcaUint32 handle)
    {      
      unsafe
      {
        global::OcaStatus status = Module1.OcaNetworkSignalChannelProxyEndRemoveFromConnector((global::OcaNetworkSignalChannelProxy*)Native, (uint) handle);
        GC.KeepAlive(this);
        return (DataTypes.Framework.OcaStatus) status;
      }
    }

    /// <summary>
    /// Same steps as SetIDAdvertised: a null check, conversion to a native pointer, then KeepAlive
    /// on the argument after the call.
    /// </summary>
    public DataTypes.Framework.OcaStatus SetRemoteChannelID(DataTypes.Network.Media.OcaNetworkSignalChannelID remoteChannelID)
    {
      if (null == remoteChannelID)
      {
        throw new ArgumentNullException(nameof(remoteChannelID));
      }
    
      unsafe
      {
        global::OcaStatus status = Module1.OcaNetworkSignalChannelProxySetRemoteChannelID((global::OcaNetworkSignalChannelProxy*)Native, (global::OcaNetworkSignalChannelID*)remoteChannelID.op_Implicit());
        GC.KeepAlive(remoteChannelID);
        GC.KeepAlive(this);
        return (DataTypes.Framework.OcaStatus) status;
      }
    }

    /// <summary>
    /// Like the other End methods, this validates nothing and passes the handle straight to the
    /// native call.
    /// </summary>
    public DataTypes.Framework.OcaStatus EndSetRemoteChannelID(DataTypes.OcaUint32 handle)
    {      
      unsafe
      {
        global::OcaStatus status = Module1.OcaNetworkSignalChannelProxyEndSetRemoteChannelID((global::OcaNetworkSignalChannelProxy*)Native, (uint) handle);
        GC.KeepAlive(this);
        return (DataTypes.Framework.OcaStatus) status;
      }
    }
  }
}
