/*
 * Builds a managed proxy over a native Ixlato network signal channel proxy and adds channel-label
 * setting to the inherited network signal channel calls. Construction allocates and constructs the
 * native object and stores it in Native. If any step throws, the instance is disposed.
 * SetChannelLabel and EndSetChannelLabel then reach the native proxy through that pointer.
 */
using System;

namespace Oca.Occ.Proxies.Workers.Networking
{
  /// <summary>
  /// Adds channel labelling to the network signal channel proxy and builds its own Ixlato native
  /// object.
  /// </summary>
  public class OcaNetworkSignalChannelIxlatoProxy : OcaNetworkSignalChannelProxy
  {
    /// <summary>
    /// Passes only the controller to the base and creates no native object itself.
    /// </summary>
    protected OcaNetworkSignalChannelIxlatoProxy(Ocf.Interfaces.IOcaCommandHandlerController controller)
      : base(controller)
    {
    }

    /// <summary>
    /// Chains to the protected base constructor, so the base builds no native object of its own and
    /// this constructor installs the Ixlato one instead.
    /// </summary>
    public OcaNetworkSignalChannelIxlatoProxy(Ocf.Interfaces.IOcaCommandHandlerController controller, DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo)
      : base(controller)
    {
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
          // The same 24-byte allocation is used as in the base proxy. The size must match the
          // native Ixlato proxy, and it is used again for delete.
          var nativeMemory = (global::OcaNetworkSignalChannelIxlatoProxy*)Module1.@new(24ul);
          global::OcaNetworkSignalChannelIxlatoProxy* nativeProxy = null;

          try
          {
            if (null != nativeMemory)
            {
              nativeProxy = Module1.OcaNetworkSignalChannelIxlatoProxyConstruct(nativeMemory, (global::IOcaCommandHandlerController*)controller.op_Implicit(), (ushort)sessionID, (uint)targetONo);
            }
          }
          catch (System.Exception)
          {
            // The native constructor threw, so the raw memory is released here before the outer
            // handler disposes the instance.
            Module1.delete(nativeMemory, 24ul);
            throw;
          }

          Native = (global::OcaRootProxy*)nativeProxy;
          GC.KeepAlive(controller);
          GC.KeepAlive(this);
        }
      }
      catch (System.Exception)
      {
        // Any validation or native failure disposes the partly built instance before the exception
        // reaches the caller.
        Dispose(true);
        throw;
      }
    }

#pragma warning disable CS0618
    [Obsolete("Use the constructor version that accepts a controller instance.")]
	public OcaNetworkSignalChannelIxlatoProxy(DataTypes.Framework.OcaSessionID sessionID, DataTypes.Framework.OcaONo targetONo) : this(Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController,  sessionID, targetONo)
    {
    }
#pragma warning restore CS0618

    public DataTypes.Framework.OcaStatus SetChannelLabel(DataTypes.OcaString label)
    {
      if (null == label)
      {
        throw new ArgumentNullException(nameof(label));
      }
    
      unsafe
      {
        global::OcaStatus status = Module1.OcaNetworkSignalChannelIxlatoProxySetChannelLabel((global::OcaNetworkSignalChannelIxlatoProxy*)Native, (global::OcaString*)label.op_Implicit());
        // Keeps the label, whose native data the converted pointer refers to, alive until the
        // native call has returned.
        GC.KeepAlive(label);
        GC.KeepAlive(this);
        return (DataTypes.Framework.OcaStatus) status;
      }
    }

    /// <summary>
    /// Passes the handle to the native end call and returns its status; the handle isn't checked
    /// here.
    /// </summary>
    public DataTypes.Framework.OcaStatus EndSetChannelLabel(DataTypes.OcaUint32 handle)
    {      
      unsafe
      {
        global::OcaStatus status = Module1.OcaNetworkSignalChannelIxlatoProxyEndSetChannelLabel((global::OcaNetworkSignalChannelIxlatoProxy*)Native, (uint) handle);
        GC.KeepAlive(this);
        return (DataTypes.Framework.OcaStatus) status;
      }
    }
  }
}
