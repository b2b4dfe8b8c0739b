/*
 * Managed side of the CAP OCP controller: it hands sessions, the PSK and commands to Module1 and
 * turns the results back into managed types. A command's parameters go first into a native buffer
 * obtained under a handle, which CopyParameters fills. The send call then names the command by
 * that handle. Results come back in a native output buffer that TakeNativeOutput copies into a
 * byte array and frees. The asynchronous path splits this work: Begin returns the handle, and End,
 * called with the same handle, takes the result.
 */
using System;
using System.Runtime.InteropServices;

namespace Ixdalin.CAP.OCP
{
    using Ixdalin.CAP.OCP.Data;
    using Ixdalin.CAP.OCP.IBonjourServices;

    public abstract partial class OcpCommandHandler
    {
        /// <summary>Stops the run thread and closes every session of the native handler.</summary>
        public virtual unsafe void Shutdown()
        {
            StopThread();
            Module1.ShutdownController(NativeObject);
            // Keeps this handler reachable until the native shutdown has returned, so the
            // collector cannot reclaim it while its NativeObject is in use.
            GC.KeepAlive(this);
        }

        /// <summary>The run thread: executes the incoming notifications of the native handler until StopThread.</summary>
        private unsafe void RunCommandHandler(object state)
        {
            // The handler comes from the thread's start state rather than from this.
            OcpCommandHandler handler = (OcpCommandHandler)state;
            // m_bRunning is checked only between Run calls, so a stop takes effect once the
            // current Run call returns.
            while (handler.m_bRunning)
                handler.NativeObject->Engine.Run((int)handler.m_runTimeout);
        }
    }

    public partial class OcpCommandHandlerController
    {
        /// <summary>The PSK identity of a secure connection opened without one.</summary>
        private const string DefaultPskIdentity = "CAP-PSK";

        /// <summary>Opens a session; SessionID.INVALID when it fails (the service browser, if any, is then asked to reconfirm the host).</summary>
        public unsafe SessionID Connect(string hostOrIpAddress, ushort port, bool secure, string pskIdentity, IServiceBrowser serviceBrowser)
        {
            // Plain TCP: udp is passed as false.
            return Connect(hostOrIpAddress, port, secure, false, pskIdentity, serviceBrowser);
        }

        /// <summary>Opens a session over TCP, or UDP when udp; a secure one uses the default CAP PSK identity.</summary>
        public unsafe SessionID Connect(string hostOrIpAddress, ushort port, bool secure, bool udp, IServiceBrowser serviceBrowser)
        {
            // DefaultPskIdentity is passed even for an insecure session; ConnectSession looks up a
            // key for it only when secure is true.
            return Connect(hostOrIpAddress, port, secure, udp, DefaultPskIdentity, serviceBrowser);
        }

        private unsafe SessionID Connect(string hostOrIpAddress, ushort port, bool secure, bool udp, string pskIdentity, IServiceBrowser serviceBrowser)
        {
            // 0 means no session was opened, for example a secure connect for which neither the
            // PSK store nor SetPskKey supplies a key.
            ushort id = Module1.ConnectSession(Module1.GetNativeInstance(), hostOrIpAddress, port, secure, udp, pskIdentity);
            if (id == 0)
                serviceBrowser?.ReconfirmService(hostOrIpAddress, 0, Oca.HostInterface.Interfaces.Ocp1HostInterface.LocalRegistrationDomain);
            GC.KeepAlive(this);
            return (SessionID)id;
        }

        /// <summary>Sets the pre-shared key of secure connections whose identity the PSK store does not know.</summary>
        public unsafe bool SetPskKey(byte[] psk)
        {
            // A null or empty key gives false; otherwise the native side keeps its own copy, so
            // later changes to psk do not affect it.
            bool val = Module1.SetPskKey(Module1.GetNativeInstance(), psk);
            GC.KeepAlive(this);
            return val;
        }

        private unsafe uint CopyParameters(byte[] inputParams)
        {
            // A null input becomes an empty array, so a command without parameters still gets a
            // buffer and a handle.
            inputParams = inputParams ?? new byte[0];
            uint handle;
            // The handle written here is what each send method passes on to name the parameters;
            // the native side takes the buffer back by it and frees it.
            byte* buffer = GetCommandBuffer((ushort)inputParams.Length, &handle);
            Marshal.Copy(inputParams, 0, (IntPtr)buffer, inputParams.Length);
            return handle;
        }

        internal unsafe bool SendCommand(SessionID sessionID, OcpONo targetONo, OcpMethodID methodID, byte[] inputParams)
        {
            bool val = SendCommand(sessionID.op_Implicit(), targetONo.op_Implicit(), methodID.op_Implicit(), CopyParameters(inputParams));
            // Keeps methodID reachable until the native call returns, because the native side
            // reads its data through the pointer that op_Implicit produced.
            GC.KeepAlive(methodID);
            return val;
        }

        internal unsafe Data.OcpStatus SendCommandWithResponse(SessionID sessionID, OcpONo targetONo, OcpMethodID methodID, byte[] inputParams, out byte[] outputParams)
        {
            byte* output = null;
            ushort size = 0;
            global::OcpStatus val = SendCommandWithResponse(sessionID.op_Implicit(), targetONo.op_Implicit(), methodID.op_Implicit(), CopyParameters(inputParams), &output, &size);
            // A null output gives an empty array; otherwise the native buffer is copied and freed.
            outputParams = Module1.TakeNativeOutput(output, size);
            GC.KeepAlive(methodID);
            return (Data.OcpStatus)val;
        }

        internal unsafe bool BeginSendCommandWithResponse(SessionID sessionID, OcpONo targetONo, OcpMethodID methodID, byte[] inputParams, IntPtr context, out uint handle)
        {
            // The parameter handle is also the key of the response: the callback reports it, and
            // EndSendCommandWithResponse must be called with it.
            handle = CopyParameters(inputParams);
            // context is not read here; it comes back unchanged, together with the handle, when
            // the response arrives.
            bool val = BeginSendCommandWithResponse(sessionID.op_Implicit(), targetONo.op_Implicit(), methodID.op_Implicit(), handle, AsyncDelegate, (void*)context);
            GC.KeepAlive(methodID);
            return val;
        }

        internal unsafe Data.OcpStatus EndSendCommandWithResponse(uint handle, out byte[] outputParams)
        {
            byte* output = null;
            ushort size = 0;
            // An unknown or already-ended handle gives InvalidRequest, and output stays null, so
            // outputParams is empty.
            global::OcpStatus val = EndSendCommandWithResponse(handle, &output, &size);
            outputParams = Module1.TakeNativeOutput(output, size);
            return (Data.OcpStatus)val;
        }

        private unsafe void ReleaseNative()
        {
            // Frees both native delegate blocks; clearing the fields afterwards leaves no
            // reference to freed memory.
            Module1.DestructControllerDelegate(m_asyncDelegate);
            Module1.DestructControllerDelegate(m_connectionLostDelegate);
            m_asyncDelegate = null;
            m_connectionLostDelegate = null;
        }
    }
}
