/*
 * Wraps a native media transport network proxy so managed code can send it commands. The public
 * constructor checks its arguments, allocates a 24-byte native block, builds the native proxy in
 * it and stores the result in Native. Each command method casts Native back to the native proxy
 * type, converts its arguments to native form, calls the matching native function and casts the
 * returned status to the managed OcaStatus. Most commands come in pairs: a set or action method
 * that takes the values, and an End method that takes an OcaUint32 handle. Each command method
 * ends with GC.KeepAlive calls so the proxy and any argument wrappers stay reachable until the
 * native call returns.
 */
using global::System;
using Oca.Ocf.Interfaces;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.BlockMatrix;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Network.MediaConnection;
using Oca.Occ.DataTypes.Network.MediaConnector;
using Oca.Occ.DataTypes.Network.MediaCoding;
using Oca.Occ.DataTypes.Worker;

namespace Oca.Occ.Proxies.Networks;

/// <summary>
/// Native is not declared here and the class is not partial, so the native pointer comes from the
/// base proxy.
/// </summary>
public class OcaMediaTransportNetworkProxy
    : OcaApplicationNetworkProxy
{
    /// <summary>
    /// Passes only the controller to the base and never assigns Native.
    /// </summary>
    protected OcaMediaTransportNetworkProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
      : base(controller)
    {
    }

    public unsafe OcaMediaTransportNetworkProxy(
      Oca.Ocf.Interfaces.IOcaCommandHandlerController controller,
      OcaSessionID sessionID,
      OcaONo targetONo)
      : base(controller)
    {
      // Set to true only after Native is assigned. Any exception before that point, including the
      // argument checks, leads to Dispose(true) in the outer catch.
      bool succeeded = false;
      try
      {
        // Casting to object makes this a reference-equality test that ignores any == overload.
        if ((object) controller == null)
          throw new ArgumentNullException(nameof (controller));
        // Invalid session IDs and object numbers are rejected before any native memory is
        // allocated.
        if (OcaSessionID.Invalid == sessionID)
          throw new ArgumentException("The session ID should not be invalid", nameof (sessionID));
        if (OcaONo.Invalid == targetONo)
          throw new ArgumentException("The target object number should not be invalid", nameof (targetONo));
        // Allocates the raw 24-byte block that the native constructor fills in.
        global::OcaMediaTransportNetworkProxy* ocaMediaTransportNetworkProxyPtr = (global::OcaMediaTransportNetworkProxy*) Module1.Allocate(24UL);
        global::OcaRootProxy* ocaRootProxyPtr;
        try
        {
          // A zero result from Allocate does not throw: Native ends up null and the constructor
          // still completes successfully.
          if ((IntPtr) ocaMediaTransportNetworkProxyPtr != IntPtr.Zero)
            ocaRootProxyPtr = (global::OcaRootProxy*) Module1.MediaTransportNetworkProxyConstruct(ocaMediaTransportNetworkProxyPtr, (global::IOcaCommandHandlerController*) controller.op_Implicit(), (ushort) sessionID, (uint) targetONo);
          else
            ocaRootProxyPtr = (global::OcaRootProxy*) null;
        }
        catch
        {
          // Frees the block with the same 24-byte size used to allocate it, then rethrows, so a
          // failed construction does not keep the block.
          Module1.Deallocate((void*) ocaMediaTransportNetworkProxyPtr, 24UL);
          throw;
        }
        // Stored as a root proxy pointer; every command method casts it back to the media
        // transport network proxy type.
        this.Native = ocaRootProxyPtr;
        // Keeps the controller reachable until the native constructor, which was given its native
        // pointer, has returned.
        GC.KeepAlive((object) controller);
        GC.KeepAlive((object) this);
        succeeded = true;
      }
      catch
      {
        // Runs Dispose(true) and then rethrows the original exception. For example, with a null
        // controller the ArgumentNullException passes through here after disposal.
        if (!succeeded)
          this.Dispose(true);
        throw;
      }
    }

    /// <summary>
    /// Uses the static DirectorInstance.Director's command handler controller in place of a
    /// caller-supplied one.
    /// </summary>
    [Obsolete("Use the constructor version that accepts a controller instance.")]
    public OcaMediaTransportNetworkProxy(
      OcaSessionID sessionID,
      OcaONo targetONo)
      : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
    {
    }

    /// <summary>
    /// Both wrappers are required. Their native forms are obtained through op_Implicit and passed
    /// by pointer.
    /// </summary>
    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetPortName(Oca.Occ.DataTypes.BlockMatrix.OcaPortID id, Oca.Occ.DataTypes.OcaString name)
    {
      if ((object) id == null)
        throw new ArgumentNullException(nameof (id));
      if ((object) name == null)
        throw new ArgumentNullException(nameof (name));
      OcaStatus status = Module1.MediaTransportNetworkProxySetPortName((global::OcaMediaTransportNetworkProxy*) this.Native, (OcaPortID*) id.op_Implicit(), (OcaString*) name.op_Implicit());
      // The pointers from op_Implicit are only valid while id and name remain reachable, so both
      // are kept alive until after the native call.
      GC.KeepAlive((object) id);
      GC.KeepAlive((object) name);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    /// <summary>
    /// Passes the handle as a plain uint. Its value is not checked here.
    /// </summary>
    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetPortName(OcaUint32 handle)
    {
      OcaStatus status = Module1.MediaTransportNetworkProxyEndSetPortName((global::OcaMediaTransportNetworkProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    /// <summary>
    /// connectorID is a value type narrowed to ushort, so it gets no null check; command is passed
    /// through unchanged.
    /// </summary>
    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus ControlConnector(
      OcaMediaConnectorID connectorID,
      OcaMediaConnectorCommand command)
    {
      OcaStatus status = Module1.MediaTransportNetworkProxyControlConnector((global::OcaMediaTransportNetworkProxy*) this.Native, (ushort) connectorID, command);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndControlConnector(OcaUint32 handle)
    {
      OcaStatus status = Module1.MediaTransportNetworkProxyEndControlConnector((global::OcaMediaTransportNetworkProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    /// <summary>
    /// Same handle-only pattern as the other End methods, applied to the source connector pin map.
    /// </summary>
    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetSourceConnectorPinMap(OcaUint32 handle)
    {
      OcaStatus status = Module1.MediaTransportNetworkProxyEndSetSourceConnectorPinMap((global::OcaMediaTransportNetworkProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    /// <summary>
    /// Same handle-only pattern, applied to the sink connector pin map.
    /// </summary>
    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetSinkConnectorPinMap(OcaUint32 handle)
    {
      OcaStatus status = Module1.MediaTransportNetworkProxyEndSetSinkConnectorPinMap((global::OcaMediaTransportNetworkProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    /// <summary>
    /// Only the connection wrapper can be null and is checked; the connector ID is cast to ushort
    /// as in ControlConnector.
    /// </summary>
    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetConnectorConnection(
      OcaMediaConnectorID connectorID,
      Oca.Occ.DataTypes.Network.MediaConnection.OcaMediaConnection connection)
    {
      if ((object) connection == null)
        throw new ArgumentNullException(nameof (connection));
      OcaStatus status = Module1.MediaTransportNetworkProxySetConnectorConnection((global::OcaMediaTransportNetworkProxy*) this.Native, (ushort) connectorID, (OcaMediaConnection*) connection.op_Implicit());
      // Keeps the connection wrapper alive while its native pointer is used.
      GC.KeepAlive((object) connection);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetConnectorConnection(OcaUint32 handle)
    {
      OcaStatus status = Module1.MediaTransportNetworkProxyEndSetConnectorConnection((global::OcaMediaTransportNetworkProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    /// <summary>
    /// The coding wrapper is checked for null and passed by pointer, in the same way as the
    /// connection.
    /// </summary>
    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetConnectorCoding(
      OcaMediaConnectorID connectorID,
      Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCoding coding)
    {
      if ((object) coding == null)
        throw new ArgumentNullException(nameof (coding));
      OcaStatus status = Module1.MediaTransportNetworkProxySetConnectorCoding((global::OcaMediaTransportNetworkProxy*) this.Native, (ushort) connectorID, (OcaMediaCoding*) coding.op_Implicit());
      GC.KeepAlive((object) coding);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetConnectorCoding(OcaUint32 handle)
    {
      OcaStatus status = Module1.MediaTransportNetworkProxyEndSetConnectorCoding((global::OcaMediaTransportNetworkProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    /// <summary>
    /// level is cast to float before the native call, so the native side receives it at single
    /// precision.
    /// </summary>
    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetConnectorAlignmentLevel(
      OcaMediaConnectorID connectorID,
      OcaDBfs level)
    {
      OcaStatus status = Module1.MediaTransportNetworkProxySetConnectorAlignmentLevel((global::OcaMediaTransportNetworkProxy*) this.Native, (ushort) connectorID, (float) level);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetConnectorAlignmentLevel(OcaUint32 handle)
    {
      OcaStatus status = Module1.MediaTransportNetworkProxyEndSetConnectorAlignmentLevel((global::OcaMediaTransportNetworkProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    /// <summary>
    /// gain is cast to float as well, matching the alignment level setter.
    /// </summary>
    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus SetConnectorAlignmentGain(
      OcaMediaConnectorID connectorID,
      OcaDB gain)
    {
      OcaStatus status = Module1.MediaTransportNetworkProxySetConnectorAlignmentGain((global::OcaMediaTransportNetworkProxy*) this.Native, (ushort) connectorID, (float) gain);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndSetConnectorAlignmentGain(OcaUint32 handle)
    {
      OcaStatus status = Module1.MediaTransportNetworkProxyEndSetConnectorAlignmentGain((global::OcaMediaTransportNetworkProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    /// <summary>
    /// Passes only the ushort connector ID; no wrapper needs to be kept alive here.
    /// </summary>
    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus DeleteConnector(OcaMediaConnectorID connectorID)
    {
      OcaStatus status = Module1.MediaTransportNetworkProxyDeleteConnector((global::OcaMediaTransportNetworkProxy*) this.Native, (ushort) connectorID);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }

    /// <summary>
    /// Same handle-only pattern as the other End methods.
    /// </summary>
    public unsafe Oca.Occ.DataTypes.Framework.OcaStatus EndDeleteConnector(OcaUint32 handle)
    {
      OcaStatus status = Module1.MediaTransportNetworkProxyEndDeleteConnector((global::OcaMediaTransportNetworkProxy*) this.Native, (uint) handle);
      GC.KeepAlive((object) this);
      return (Oca.Occ.DataTypes.Framework.OcaStatus) status;
    }
}
