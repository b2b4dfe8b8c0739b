/*
 * Wraps a native worker proxy so managed code can send worker commands. The public constructor
 * validates its arguments, allocates a 24-byte native block, builds the native worker proxy in it
 * and stores the result in Native, disposing itself if anything throws first. Each command method
 * casts Native to the native worker type, calls the matching native function with converted
 * arguments, and returns the status cast to the managed type. Each set method has an End method
 * that takes an OcaUint32 handle. The commands cover the enabled state, port deletion and naming,
 * the label and the latency.
 */
using global::System;
using Oca.Ocf.Interfaces;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.BlockMatrix;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.Proxies.Workers;

public class OcaWorkerProxy
    : OcaRootProxy
{
    protected OcaWorkerProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
      : base(controller)
    {
    }

    public unsafe OcaWorkerProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
      : base(controller)
    {
      // Becomes true only once Native is assigned, so argument errors also go through
      // Dispose(true) below.
      bool succeeded = false;
      try
      {
        if ((object) controller == null)
          throw new ArgumentNullException(nameof (controller));
        if (OcaSessionID.Invalid == sessionID)
          throw new ArgumentException("The session ID should not be invalid", nameof (sessionID));
        if (OcaONo.Invalid == targetONo)
          throw new ArgumentException("The target object number should not be invalid", nameof (targetONo));
        // Same 24-byte raw block as the media transport network proxy, here filled by the worker
        // constructor.
        global::OcaWorkerProxy* ocaWorkerProxyPtr = (global::OcaWorkerProxy*) Module1.Allocate(24UL);
        global::OcaRootProxy* ocaRootProxyPtr;
        try
        {
          // If Allocate returns zero, Native is set to null and no exception is raised.
          if ((IntPtr) ocaWorkerProxyPtr != IntPtr.Zero)
            ocaRootProxyPtr = (global::OcaRootProxy*) Module1.WorkerProxyConstruct(ocaWorkerProxyPtr, (global::IOcaCommandHandlerController*) controller.op_Implicit(), (ushort) sessionID, (uint) targetONo);
          else
            ocaRootProxyPtr = (global::OcaRootProxy*) null;
        }
        catch
        {
          // Frees the block with its allocation size before rethrowing, so a constructor failure
          // does not keep it.
          Module1.Deallocate((void*) ocaWorkerProxyPtr, 24UL);
          throw;
        }
        this.Native = ocaRootProxyPtr;
        GC.KeepAlive((object) controller);
        GC.KeepAlive((object) this);
        succeeded = true;
      }
      catch
      {
        // Disposes the partly built proxy, then rethrows the original exception unchanged.
        if (!succeeded)
          this.Dispose(true);
        throw;
      }
    }

    /// <summary>
    /// Falls back to the static DirectorInstance.Director's command handler controller.
    /// </summary>
    [Obsolete("Use the constructor version that accepts a controller instance.")]
    public OcaWorkerProxy(OcaSessionID sessionID, OcaONo targetONo)
      : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
    {
    }

    /// <summary>
    /// bEnabled is passed to the native call as is, without the cast the other scalar arguments
    /// get.
    /// </summary>
    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetEnabled(OcaBoolean bEnabled)
    {
      OcaStatus status = Module1.WorkerProxySetEnabled((global::OcaWorkerProxy*) this.Native, bEnabled);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetEnabled(OcaUint32 handle)
    {
      OcaStatus status = Module1.WorkerProxyEndSetEnabled((global::OcaWorkerProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus DeletePort(Oca.Occ.DataTypes.BlockMatrix.OcaPortID id)
    {
      // id is a reference wrapper, so a null value is rejected before its native pointer is taken.
      if ((object) id == null)
        throw new ArgumentNullException(nameof (id));
      OcaStatus status = Module1.WorkerProxyDeletePort((global::OcaWorkerProxy*) this.Native, (OcaPortID*) id.op_Implicit());
      GC.KeepAlive((object) id);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndDeletePort(OcaUint32 handle)
    {
      OcaStatus status = Module1.WorkerProxyEndDeletePort((global::OcaWorkerProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetPortName(Oca.Occ.DataTypes.BlockMatrix.OcaPortID id, Oca.Occ.DataTypes.OcaString name)
    {
      if ((object) id == null)
        throw new ArgumentNullException(nameof (id));
      if ((object) name == null)
        throw new ArgumentNullException(nameof (name));
      OcaStatus status = Module1.WorkerProxySetPortName((global::OcaWorkerProxy*) this.Native, (OcaPortID*) id.op_Implicit(), (OcaString*) name.op_Implicit());
      // Both wrappers stay reachable until the native call has returned, keeping their pointers
      // valid.
      GC.KeepAlive((object) id);
      GC.KeepAlive((object) name);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetPortName(OcaUint32 handle)
    {
      OcaStatus status = Module1.WorkerProxyEndSetPortName((global::OcaWorkerProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetLabel(Oca.Occ.DataTypes.OcaString label)
    {
      // A null label is rejected; otherwise its native string pointer is passed.
      if ((object) label == null)
        throw new ArgumentNullException(nameof (label));
      OcaStatus status = Module1.WorkerProxySetLabel((global::OcaWorkerProxy*) this.Native, (OcaString*) label.op_Implicit());
      GC.KeepAlive((object) label);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetLabel(OcaUint32 handle)
    {
      OcaStatus status = Module1.WorkerProxyEndSetLabel((global::OcaWorkerProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetLatency(OcaTimeInterval latency)
    {
      // latency is narrowed to float for the native call.
      OcaStatus status = Module1.WorkerProxySetLatency((global::OcaWorkerProxy*) this.Native, (float) latency);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    /// <summary>
    /// Passes the handle as a uint with no validation, as every End method in this class does.
    /// </summary>
    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetLatency(OcaUint32 handle)
    {
      OcaStatus status = Module1.WorkerProxyEndSetLatency((global::OcaWorkerProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }
}
