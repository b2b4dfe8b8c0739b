/*
 * A managed model stands in for the native CAP controller. Each native struct holds an IntPtr
 * Model that NativeHeap or a GCHandle resolves to a managed object, and Module1's functions act on
 * the OcpControllerModel behind it. One controller is created on first use and shared. A command's
 * parameters sit in an unmanaged buffer registered under a fresh handle; every send path takes
 * that buffer back by handle, frees it and gives the bytes to the OCP.1 engine. Results return in
 * a new unmanaged buffer that TakeNativeOutput frees. Asynchronous sends map the parameter handle
 * to the engine's handle in Pending until End removes the entry. Notifications go to proxy event
 * handlers by their target ONo.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>Model of the CAP controller's native instance: its own OCP.1 engine, PSK and pending commands.</summary>
internal sealed unsafe class OcpControllerModel
{
    /// <summary>
    /// Each model owns its engine; the constructor hooks OnNotification to it.
    /// </summary>
    internal readonly Ocp1ControllerEngine Engine = new Ocp1ControllerEngine();
    internal NativeOcfHostInterface* Ocf;
    /// <summary>
    /// Key used for a secure session when the PSK store has none for the identity; SetPskKey stores
    /// a copy here.
    /// </summary>
    internal byte[] Psk;
    /// <summary>Command buffers handed out by GetNativeCommandBuffer, by command handle.</summary>
    internal readonly Dictionary<uint, KeyValuePair<IntPtr, ushort>> Buffers = new Dictionary<uint, KeyValuePair<IntPtr, ushort>>();
    /// <summary>Engine handle of each command sent with BeginSendNativeCommandWithResponse.</summary>
    internal readonly Dictionary<uint, uint> Pending = new Dictionary<uint, uint>();
    /// <summary>Proxy event handlers by their subscriber ONo.</summary>
    internal readonly Dictionary<uint, OcpProxyEventHandlerModel> EventHandlers = new Dictionary<uint, OcpProxyEventHandlerModel>();
    /// <summary>
    /// Last command handle handed out. GetNativeCommandBuffer increments it and skips 0 and any
    /// handle still in use, so wrap-around is tolerated: after 4294967295 the value wraps to 0,
    /// which is skipped, and 1 follows unless 1 is still in Buffers or Pending.
    /// </summary>
    internal uint LastHandle;
    internal uint LastSubscriberONo = 0x10000;

    internal OcpControllerModel()
    {
        Engine.NotificationReceived = OnNotification;
    }

    private void OnNotification(ushort sessionID, Ocp1Message m)
    {
        OcpProxyEventHandlerModel h;
        // Only the lookup is locked; the proxy is called outside the lock, so the model stays
        // unlocked while the event is handled.
        lock (this)
            EventHandlers.TryGetValue(m.TargetONo, out h);
        // A handler receives only notifications from its own session. A notification is dropped
        // when its target ONo has a handler on another session, or when there is no handler or
        // proxy.
        if (h != null && h.SessionID == sessionID)
            h.Proxy?.OnEvent(m.EmitterONo, m.EventLevel, m.EventIndex, m.EventParameters);
    }
}

/// <summary>The native command handler (base view of the controller block).</summary>
internal struct OcpCommandHandler
{
    internal IntPtr Model;

    internal Ocp1ControllerEngine Engine
    {
        // Model must hold a GCHandle to an OcpControllerModel; the engine is looked up through it
        // on every access.
        get { return ((OcpControllerModel)GCHandle.FromIntPtr(Model).Target).Engine; }
    }
}

/// <summary>The native CAP command handler controller; its model is an OcpControllerModel.</summary>
internal struct OcpCommandHandlerController
{
    internal IntPtr Model;

    /// <summary>Block whose model is the Action&lt;uint, IntPtr&gt; taking (handle, context) of a response.</summary>
    internal struct IAsyncDelegate
    {
        internal IntPtr Model;
    }

    /// <summary>Block whose model is the Action&lt;ushort&gt; taking the session ID of a lost connection.</summary>
    internal struct IConnectionLostDelegate
    {
        internal IntPtr Model;
    }
}

internal struct ControllerAsyncDelegate
{
    internal IntPtr Model;
}

internal struct ControllerConnectionLostDelegate
{
    internal IntPtr Model;
}

internal unsafe partial class Module1
{
    /// <summary>
    /// The single controller instance, created by the first call to GetNativeInstance.
    /// </summary>
    private static OcpCommandHandlerController* s_ocpController;

    internal static OcpCommandHandlerController* GetNativeInstance()
    {
        // The lock makes the null check and the creation one step, so concurrent first calls still
        // create only one controller.
        lock (typeof(OcpControllerModel))
        {
            if (s_ocpController == null)
                s_ocpController = (OcpCommandHandlerController*)NativeHeap.New(new OcpControllerModel());
            return s_ocpController;
        }
    }

    internal static OcpControllerModel Of(OcpCommandHandlerController* controller)
    {
        return NativeHeap.Get<OcpControllerModel>(controller);
    }

    internal static ushort GetHeartbeatTime(OcpCommandHandlerController* controller)
    {
        // The heartbeat is kept in milliseconds and reported in whole seconds, truncated: 2500 ms
        // reads as 2.
        return (ushort)(Of(controller).Engine.HeartbeatMilliseconds / 1000u);
    }

    internal static void SetHeartbeatTime(OcpCommandHandlerController* controller, ushort seconds)
    {
        // Stays within uint: the largest input, 65535 s, becomes 65535000 ms.
        Of(controller).Engine.HeartbeatMilliseconds = seconds * 1000u;
    }

    internal static bool InitializeController(OcpCommandHandlerController* controller, NativeOcfHostInterface* ocf, NativeOcp1HostInterface* ocp1, uint messageBufferSize)
    {
        OcpControllerModel m = Of(controller);
        m.Ocf = ocf;
        m.Engine.Initialize(messageBufferSize);
        return true;
    }

    internal static void AddConnectionLostHandler(OcpCommandHandlerController* controller, OcpCommandHandlerController.IConnectionLostDelegate* handler)
    {
        Of(controller).Engine.ConnectionLost += NativeHeap.Get<Action<ushort>>(handler);
    }

    internal static void RemoveConnectionLostHandler(OcpCommandHandlerController* controller, OcpCommandHandlerController.IConnectionLostDelegate* handler)
    {
        Of(controller).Engine.ConnectionLost -= NativeHeap.Get<Action<ushort>>(handler);
    }

    internal static ControllerAsyncDelegate* ConstructControllerAsyncDelegate(ControllerAsyncDelegate* block, Ixdalin.CAP.OCP.OcpCommandHandlerController controller)
    {
        // The async delegate forwards each response's command handle and the caller's context
        // pointer to controller.OnResponseReceived.
        return (ControllerAsyncDelegate*)NativeHeap.Attach(block, (Action<uint, IntPtr>)((handle, context) => controller.OnResponseReceived(handle, (void*)context)));
    }

    internal static ControllerConnectionLostDelegate* ConstructControllerConnectionLostDelegate(ControllerConnectionLostDelegate* block, Ixdalin.CAP.OCP.OcpCommandHandlerController controller)
    {
        return (ControllerConnectionLostDelegate*)NativeHeap.Attach(block, (Action<ushort>)controller.OnConnectionLost);
    }

    internal static bool DisconnectSession(OcpCommandHandlerController* controller, ushort sessionID)
    {
        return Of(controller).Engine.Disconnect(sessionID);
    }

    internal static bool IsSessionValid(OcpCommandHandlerController* controller, ushort sessionID)
    {
        return Of(controller).Engine.IsSessionIDValid(sessionID);
    }

    /// <summary>A zeroed buffer for the parameters of the next command; handle names the command.</summary>
    internal static byte* GetNativeCommandBuffer(OcpCommandHandlerController* controller, ushort bufferSize, uint* handle)
    {
        OcpControllerModel m = Of(controller);
        // At least one byte is allocated, so a zero-size command still gets a real pointer that
        // can be freed.
        IntPtr buffer = Marshal.AllocHGlobal(Math.Max(1, (int)bufferSize));
        // AllocHGlobal does not initialise memory, so the buffer is zeroed here.
        for (int i = 0; i < bufferSize; i++)
            ((byte*)buffer)[i] = 0;
        lock (m)
        {
            // A handle already in Buffers or Pending is skipped, so two live commands never share
            // a handle.
            do
                *handle = ++m.LastHandle;
            while (*handle == 0 || m.Buffers.ContainsKey(*handle) || m.Pending.ContainsKey(*handle));
            // The buffer stays registered until TakeCommandBuffer removes and frees it.
            m.Buffers.Add(*handle, new KeyValuePair<IntPtr, ushort>(buffer, bufferSize));
        }
        return (byte*)buffer;
    }

    /// <summary>Takes (and frees) the parameter buffer of a command.</summary>
    private static byte[] TakeCommandBuffer(OcpControllerModel m, uint handle)
    {
        KeyValuePair<IntPtr, ushort> b;
        lock (m)
        {
            // An unknown or already-taken handle yields empty parameters rather than an error.
            if (!m.Buffers.TryGetValue(handle, out b))
                return new byte[0];
            m.Buffers.Remove(handle);
        }
        // The copy uses the stored size, not the allocation: a zero-size buffer gives an empty
        // array even though one byte was allocated.
        byte[] parameters = new byte[b.Value];
        Marshal.Copy(b.Key, parameters, 0, parameters.Length);
        Marshal.FreeHGlobal(b.Key);
        return parameters;
    }

    /// <summary>Copies a command's result into a new native buffer (freed by TakeNativeOutput).</summary>
    private static void PutOutput(byte[] result, byte** outputParameters, ushort* outputParamSize)
    {
        result = result ?? new byte[0];
        // At least one byte, so even an empty result gets a non-null pointer; the size written is
        // 0, and TakeNativeOutput still frees the pointer.
        IntPtr p = Marshal.AllocHGlobal(Math.Max(1, result.Length));
        Marshal.Copy(result, 0, p, result.Length);
        *outputParameters = (byte*)p;
        *outputParamSize = (ushort)result.Length;
    }

    internal static byte[] TakeNativeOutput(byte* outputParameters, ushort outputParamSize)
    {
        // Null means no output was produced, as when End finds no pending handle, so there is
        // nothing to free.
        if (outputParameters == null)
            return new byte[0];
        byte[] result = new byte[outputParamSize];
        Marshal.Copy((IntPtr)outputParameters, result, 0, result.Length);
        Marshal.FreeHGlobal((IntPtr)outputParameters);
        return result;
    }

    internal static bool SendNativeCommand(OcpCommandHandlerController* controller, ushort sessionID, uint targetONo, OcpMethodID* methodID, uint handle)
    {
        OcpControllerModel m = Of(controller);
        OcpMethodIDModel id = NativeHeap.Get<OcpMethodIDModel>(methodID);
        byte[] parameters = TakeCommandBuffer(m, handle);
        Ocp1Session s = m.Engine.GetSession(sessionID);
        // The buffer is taken before the session lookup, so it is freed even when the session is
        // unknown and false is returned.
        return s != null && s.Send(Ocp1Pdu.Command(false, handle, targetONo, id.Level, id.Index, id.ParamCount, parameters));
    }

    internal static OcpStatus SendNativeCommandWithResponse(OcpCommandHandlerController* controller, ushort sessionID, uint targetONo, OcpMethodID* methodID, uint handle,
                                                            byte** outputParameters, ushort* outputParamSize)
    {
        OcpControllerModel m = Of(controller);
        OcpMethodIDModel id = NativeHeap.Get<OcpMethodIDModel>(methodID);
        byte count;
        byte[] result;
        // A blocking round trip: the status and the result bytes come straight from the engine.
        byte status = m.Engine.SendCommand(sessionID, targetONo, id.Level, id.Index, id.ParamCount, TakeCommandBuffer(m, handle), out count, out result);
        PutOutput(result, outputParameters, outputParamSize);
        return (OcpStatus)status;
    }

    internal static bool BeginSendNativeCommandWithResponse(OcpCommandHandlerController* controller, ushort sessionID, uint targetONo, OcpMethodID* methodID, uint handle,
                                                            OcpCommandHandlerController.IAsyncDelegate* callback, void* context)
    {
        OcpControllerModel m = Of(controller);
        OcpMethodIDModel id = NativeHeap.Get<OcpMethodIDModel>(methodID);
        // Taken before the session check, so the buffer is freed even on false; that handle then
        // has no Pending entry, and End returns InvalidRequest.
        byte[] parameters = TakeCommandBuffer(m, handle);
        if (!m.Engine.IsSessionIDValid(sessionID))
            return false;
        Action<uint, IntPtr> done = NativeHeap.Get<Action<uint, IntPtr>>(callback);
        IntPtr ctx = (IntPtr)context;
        lock (m)
        {
            // The callback runs on a pool thread and waits for this lock, so the handle is mapped before it is reported.
            m.Pending[handle] = m.Engine.Begin(sessionID, targetONo, id.Level, id.Index, id.ParamCount, parameters, (s, h, st, pc, p) =>
            {
                // The empty lock only waits for Begin's block to release m, and it holds nothing
                // while done runs.
                lock (m) { }
                // The caller's handle is reported, not the engine's; the engine's status and
                // output are not read here, because End collects them.
                done?.Invoke(handle, ctx);
            });
        }
        return true;
    }

    internal static OcpStatus EndSendNativeCommandWithResponse(OcpCommandHandlerController* controller, uint handle, byte** outputParameters, ushort* outputParamSize)
    {
        OcpControllerModel m = Of(controller);
        uint engineHandle;
        lock (m)
        {
            // Each handle can be ended once: it is removed here, so a second End returns
            // InvalidRequest.
            if (!m.Pending.TryGetValue(handle, out engineHandle))
                return OcpStatus.InvalidRequest;
            m.Pending.Remove(handle);
        }
        byte count;
        byte[] result;
        // Runs outside the lock, so other commands can begin or end while this result is
        // collected.
        byte status = m.Engine.End(engineHandle, out count, out result);
        PutOutput(result, outputParameters, outputParamSize);
        return (OcpStatus)status;
    }

    /// <summary>Opens a CAP OCP session (TLS-PSK on secure: the identity's key from the PSK store, else the key set by SetPskKey).</summary>
    internal static ushort ConnectSession(OcpCommandHandlerController* controller, string host, ushort port, bool secure, bool udp, string pskIdentity)
    {
        OcpControllerModel m = Of(controller);
        byte[] psk = null;
        if (secure)
        {
            // The PSK store is consulted only after InitializeController has set the OCF host
            // interface. A key found there for the identity takes precedence over the key from
            // SetPskKey.
            psk = m.Ocf != null ? Oca.HostInterface.Interfaces.NativeModule.GetPsk(m.Ocf, pskIdentity) : null;
            psk = psk ?? m.Psk;
            // A secure connect with no key at all fails with session ID 0 before the engine is
            // asked.
            if (psk == null)
                return 0;
        }
        return m.Engine.Connect(host, port, udp, secure, pskIdentity, psk);
    }

    internal static bool SetPskKey(OcpCommandHandlerController* controller, byte[] psk)
    {
        // A null or empty key is rejected, and any key set earlier stays in force.
        if (psk == null || psk.Length == 0)
            return false;
        // Cloned, so later changes to the caller's array do not alter the stored key.
        Of(controller).Psk = (byte[])psk.Clone();
        return true;
    }

    internal static void ShutdownController(OcpCommandHandler* handler)
    {
        handler->Engine.Shutdown();
    }

    internal static void DestructControllerDelegate(void* block)
    {
        NativeHeap.Delete(block);
    }
}
