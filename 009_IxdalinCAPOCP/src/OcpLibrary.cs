/*
 * Wraps a native OCP library in managed types. The library has a base command handler that owns a
 * background run thread, and a shared controller that sends sessions, commands and heartbeat
 * settings to one native instance. It also has value types for object numbers and session IDs, and
 * proxies that address one remote object. A caller takes OcpCommandHandlerController.Instance and
 * calls Initialize with the host interfaces. Initialize sets up the native side, then registers
 * the connection-lost callback, and only then starts the run thread. Proxies store a session ID
 * and a target object number and send every command through that same Instance. Dispose stops the
 * run thread and clears the singleton, so a later Instance call builds a new controller.
 */
using System;
using System.Linq;

namespace Ixdalin.CAP.OCP
{
    public abstract partial class OcpCommandHandler : System.IDisposable
    {
        /// <summary>
        /// Native object behind this handler, supplied by each subclass. The controller returns the
        /// shared native instance here.
        /// </summary>
        private protected abstract unsafe global::OcpCommandHandler* NativeObject { get; }
        /// <summary>
        /// Base wait in milliseconds for StopThread. The join waits five times this value, so the
        /// default 500 allows 2500 ms before the thread is aborted.
        /// </summary>
        uint m_runTimeout;
        System.Threading.Thread m_runThread;
        /// <summary>
        /// Set true just before the thread starts and false before joining. StopThread returns at
        /// once while it is false, so a stop before Initialize or a second stop does no work.
        /// </summary>
        bool m_bRunning;

        protected OcpCommandHandler()
        {
            m_runTimeout = 500;
            m_runThread = null;
            m_bRunning = false;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected bool Initialize()
        {
            StartThread();
            return true;
        }
        private void StartThread()
        {
            // The flag is raised before Start, so the new thread sees a running state from its
            // first step.
            m_bRunning = true;
            System.Threading.Thread thread = new System.Threading.Thread(RunCommandHandler);
            m_runThread = thread;
            thread.Name = "OcpCommandHandlerRunThread";
            // This handler is passed as the start argument to RunCommandHandler. The name only
            // labels the thread.
            m_runThread.Start(this);
        }
        private void StopThread()
        {
            if (m_bRunning)
            {
                System.Threading.Thread thread = m_runThread;
                if (null != thread)
                {
                    // The flag is cleared before Join, so a run loop that checks it can finish
                    // while this method waits.
                    m_bRunning = false;
                    // Waits up to five times m_runTimeout; with the default of 500 that is 2500
                    // ms.
                    if (!thread.Join((int)m_runTimeout * 5))
                    {
                        // The thread did not end within the wait, so it is aborted.
                        m_runThread.Abort();
                    }
                    // Dropping the reference lets a later StartThread create a fresh thread.
                    m_runThread = null;
                }
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            // The run thread is stopped only on the explicit Dispose path, never when disposing is
            // false.
            if (disposing)
            {
                StopThread();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because Dispose(true) has already run. KeepAlive keeps
            // this object reachable until both calls have returned.
            System.GC.SuppressFinalize(this);
            System.GC.KeepAlive(this);
        }
    }
}

namespace Ixdalin.CAP.OCP.Data
{
    /// <summary>
    /// Object number of a remote object, held as a uint. The value 0 is reserved as INVALID, and
    /// default(OcpONo) is also 0.
    /// </summary>
    public struct OcpONo
    {
        uint m_value;

        public static OcpONo INVALID
        {
            get
            {
                // Zero is the invalid object number.
                return (OcpONo)0;
            }
        }
        public static explicit operator OcpONo(uint value)
        {
            return new OcpONo(value);
        }
        public override string ToString()
        {
            // The parameterless form uses the invariant culture, so the text does not depend on
            // the current thread's culture.
            return m_value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        public string ToString(System.IFormatProvider formatProvider)
        {
            return m_value.ToString(formatProvider);
        }
        public string ToString(string format, System.IFormatProvider formatProvider)
        {
            return m_value.ToString(format, formatProvider);
        }

        [System.Runtime.CompilerServices.SpecialName()]
        internal static OcpONo op_Decrement(OcpONo oNo)
        {
            return new OcpONo((oNo.m_value -= 1));
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal uint op_Implicit()
        {
            return m_value;
        }

        /// <summary>
        /// Private: outside this struct, values come only from the explicit uint cast, INVALID or
        /// default.
        /// </summary>
        private OcpONo(uint value)
        {
            m_value = value;
        }
    }
    /// <summary>
    /// 16-bit session identifier. As with OcpONo, 0 is INVALID.
    /// </summary>
    public struct SessionID
    {
        ushort m_value;

        public static SessionID INVALID
        {
            get
            {
                return (SessionID)0;
            }
        }
        public static explicit operator SessionID(ushort value)
        {
            return new SessionID(value);
        }
        public override string ToString()
        {
            return m_value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        public string ToString(System.IFormatProvider formatProvider)
        {
            return m_value.ToString(formatProvider);
        }
        public string ToString(string format, System.IFormatProvider formatProvider)
        {
            return m_value.ToString(format, formatProvider);
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator ==(SessionID lhs, SessionID rhs)
        {
            return (lhs.m_value == rhs.m_value);
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator !=(SessionID lhs, SessionID rhs)
        {
            return (lhs.m_value != rhs.m_value);
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal ushort op_Implicit()
        {
            return m_value;
        }

        private SessionID(ushort value)
        {
            m_value = value;
        }
    }
}

namespace Ixdalin.CAP.OCP
{
    /// <summary>
    /// Carries the handle and context of a response notification. The context is exposed as IntPtr
    /// so that subscribers need no unsafe code.
    /// </summary>
    public class ResponseReceivedEventArgs : System.EventArgs
    {
        uint m_handle;
        System.IntPtr m_context;

        public uint Handle
        {
            get
            {
                return m_handle;
            }
        }
        public System.IntPtr Context
        {
            get
            {
                return m_context;
            }
        }

        unsafe internal ResponseReceivedEventArgs(uint handle, void* context)
        {
            m_handle = handle;
            // Only the pointer value is stored; nothing is read through it here.
            m_context = (System.IntPtr)context;
        }
    }

    /// <summary>
    /// Reports which session lost its connection.
    /// </summary>
    public class ConnectionLostEventArgs : System.EventArgs
    {
        Ixdalin.CAP.OCP.Data.SessionID m_sessionID;

        public Ixdalin.CAP.OCP.Data.SessionID SessionID
        {
            get
            {
                return m_sessionID;
            }
        }

        internal ConnectionLostEventArgs(ushort sessionID)
        {
            // The raw session number is wrapped through SessionID's explicit cast.
            m_sessionID = (Ixdalin.CAP.OCP.Data.SessionID)sessionID;
        }
    }

    public partial class OcpCommandHandlerController : OcpCommandHandler
    {
        public event System.EventHandler<ResponseReceivedEventArgs> ResponseReceived;
        /// <summary>
        /// The delegate is copied into a local first. A handler removed on another thread between
        /// the null check and the call then cannot cause a null reference.
        /// </summary>
        protected void raise_ResponseReceived(object value0, ResponseReceivedEventArgs value1)
        {
            var value = ResponseReceived;
            if (value != null)
            {
                value(value0, value1);
            }
        }
        public event System.EventHandler<ConnectionLostEventArgs> ConnectionLost;
        protected void raise_ConnectionLost(object value0, ConnectionLostEventArgs value1)
        {
            var value = ConnectionLost;
            if (value != null)
            {
                value(value0, value1);
            }
        }

        /// <summary>
        /// Shared controller, created on the first access to Instance. Dispose(true) resets it to
        /// null.
        /// </summary>
        private static OcpCommandHandlerController s_singletonController = null;

        public static OcpCommandHandlerController Instance
        {
            get
            {
                // Creates the controller on first access, and again after a Dispose has cleared
                // the field.
                if (null == s_singletonController)
                {
                    s_singletonController = new OcpCommandHandlerController();
                }
                return s_singletonController;
            }
        }

        /// <summary>
        /// Native callback objects built in the constructor and bound to this controller.
        /// Initialize registers the connection-lost one and Shutdown removes it; the async one is
        /// exposed through AsyncDelegate.
        /// </summary>
        unsafe ControllerAsyncDelegate* m_asyncDelegate;
        unsafe ControllerConnectionLostDelegate* m_connectionLostDelegate;

        /// <summary>
        /// Reads and writes the heartbeat time on the shared native instance, not on state kept in
        /// this object.
        /// </summary>
        public unsafe ushort HeartbeatTime
        {
            get
            {
                ushort val = Module1.GetHeartbeatTime(Module1.GetNativeInstance());
                System.GC.KeepAlive(this);
                return val;
            }
            set
            {
                Module1.SetHeartbeatTime(Module1.GetNativeInstance(), value);
                System.GC.KeepAlive(this);
            }
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool Initialize(Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, Oca.HostInterface.Interfaces.Ocp1HostInterface ocp1HostInterface, uint messageBufferSize)
        {
            // Native setup runs first. The raw host interface pointers come from each interface's
            // op_Implicit.
            bool val = Module1.InitializeController(Module1.GetNativeInstance(), (NativeOcfHostInterface*)ocfHostInterface.op_Implicit(), (NativeOcp1HostInterface*)ocp1HostInterface.op_Implicit(), messageBufferSize);
            if (val)
            {
                // The connection-lost callback is registered and the run thread started only if
                // native setup succeeds. On failure neither happens and false is returned.
                Module1.AddConnectionLostHandler(Module1.GetNativeInstance(), (global::OcpCommandHandlerController.IConnectionLostDelegate*)m_connectionLostDelegate);
                val = Initialize();
            }
            return val;
        }

        public override unsafe void Shutdown()
        {
            // Unregisters the connection-lost callback before the base shutdown, reversing the
            // order Initialize used.
            Module1.RemoveConnectionLostHandler(Module1.GetNativeInstance(), (global::OcpCommandHandlerController.IConnectionLostDelegate*)m_connectionLostDelegate);
            base.Shutdown();
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool Disconnect(Ixdalin.CAP.OCP.Data.SessionID sessionID)
        {
            // Returns whatever the native disconnect reports for this session number.
            bool val = Module1.DisconnectSession(Module1.GetNativeInstance(), sessionID.op_Implicit());
            System.GC.KeepAlive(this);
            return val;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsSessionIDValid(Ixdalin.CAP.OCP.Data.SessionID sessionID)
        {
            bool val = Module1.IsSessionValid(Module1.GetNativeInstance(), sessionID.op_Implicit());
            System.GC.KeepAlive(this);
            return val;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal unsafe bool SendCommand(ushort sessionID, uint targetONo, OcpMethodID* methodID, uint handle)
        {
            bool val = Module1.SendNativeCommand(Module1.GetNativeInstance(), sessionID, targetONo, methodID, handle);
            System.GC.KeepAlive(this);
            return val;
        }
        /// <summary>
        /// Synchronous send. The native call writes the address of the response parameters and
        /// their size through the two pointers, and returns the status.
        /// </summary>
        internal unsafe OcpStatus SendCommandWithResponse(ushort sessionID, uint targetONo, OcpMethodID* methodID, uint handle, byte** outputParameters, ushort* outputParamSize)
        {
            OcpStatus val = Module1.SendNativeCommandWithResponse(Module1.GetNativeInstance(), sessionID, targetONo, methodID, handle, outputParameters, outputParamSize);
            System.GC.KeepAlive(this);
            return val;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        internal unsafe bool BeginSendCommandWithResponse(ushort sessionID, uint targetONo, OcpMethodID* methodID, uint handle, global::OcpCommandHandlerController.IAsyncDelegate* callback, void* context)
        {
            bool val = Module1.BeginSendNativeCommandWithResponse(Module1.GetNativeInstance(), sessionID, targetONo, methodID, handle, callback, context);
            System.GC.KeepAlive(this);
            return val;
        }
        internal unsafe OcpStatus EndSendCommandWithResponse(uint handle, byte** outputParameters, ushort* outputParamSize)
        {
            OcpStatus val = Module1.EndSendNativeCommandWithResponse(Module1.GetNativeInstance(), handle, outputParameters, outputParamSize);
            System.GC.KeepAlive(this);
            return val;
        }

        /// <summary>
        /// Protected, so instances come from Instance or from subclasses.
        /// </summary>
        protected unsafe OcpCommandHandlerController()
        {
            m_asyncDelegate = null;
            m_connectionLostDelegate = null;
            bool constructed = false;
            try
            {
                // Allocates 16 bytes for the native async delegate, then constructs it in place
                // with this controller. A null allocation leaves the delegate null.
                ControllerAsyncDelegate* asyncMemory = (ControllerAsyncDelegate*)Module1.@new(16ul);
                bool asyncCreated = false;
                ControllerAsyncDelegate* asyncDelegate;
                try
                {
                    if (asyncMemory != null)
                    {
                        asyncDelegate = Module1.ConstructControllerAsyncDelegate(asyncMemory, this);
                    }
                    else
                    {
                        asyncDelegate = null;
                    }
                    asyncCreated = true;
                }
                finally
                {
                    // If the in-place construction threw, asyncCreated is still false, so the raw
                    // memory is freed here instead of leaking.
                    if (!asyncCreated)
                    {
                        Module1.delete((void*)asyncMemory, 16ul);
                    }
                }
                m_asyncDelegate = asyncDelegate;

                // Same pattern for the connection-lost delegate: allocate 16 bytes, construct in
                // place, and free the memory if construction throws.
                ControllerConnectionLostDelegate* connectionLostMemory = (ControllerConnectionLostDelegate*)Module1.@new(16ul);
                bool connectionLostCreated = false;
                ControllerConnectionLostDelegate* connectionLostDelegate;
                try
                {
                    if (connectionLostMemory != null)
                    {
                        connectionLostDelegate = Module1.ConstructControllerConnectionLostDelegate(connectionLostMemory, this);
                    }
                    else
                    {
                        connectionLostDelegate = null;
                    }
                    connectionLostCreated = true;
                }
                finally
                {
                    if (!connectionLostCreated)
                    {
                        Module1.delete((void*)connectionLostMemory, 16ul);
                    }
                }
                m_connectionLostDelegate = connectionLostDelegate;
                constructed = true;
            }
            finally
            {
                // A failure in any step above runs the base Dispose. The run thread has not been
                // started, so StopThread finds m_bRunning false and does nothing.
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Every controller reports the same shared native instance.
        /// </summary>
        unsafe private protected override global::OcpCommandHandler* NativeObject
        {
            get
            {
                return (global::OcpCommandHandler*)Module1.GetNativeInstance();
            }
        }

        /// <summary>
        /// Wraps the handle and raw context in event arguments and raises ResponseReceived. With no
        /// subscribers, the notification is dropped.
        /// </summary>
        internal unsafe void OnResponseReceived(uint handle, void* context)
        {
            ResponseReceivedEventArgs e = new ResponseReceivedEventArgs(handle, context);
            ResponseReceived?.Invoke(this, e);
        }
        /// <summary>
        /// Wraps the session number in event arguments and raises ConnectionLost. With no
        /// subscribers, nothing happens.
        /// </summary>
        internal void OnConnectionLost(ushort sessionID)
        {
            ConnectionLostEventArgs e = new ConnectionLostEventArgs(sessionID);
            ConnectionLost?.Invoke(this, e);
        }

        /// <summary>
        /// Exposes the native async callback object in the form BeginSendCommandWithResponse
        /// accepts.
        /// </summary>
        unsafe internal global::OcpCommandHandlerController.IAsyncDelegate* AsyncDelegate
        {
            get
            {
                return (global::OcpCommandHandlerController.IAsyncDelegate*)m_asyncDelegate;
            }
        }
        /// <summary>
        /// Asks the native instance for a buffer of bufferSize bytes. The native call writes the
        /// buffer's handle through the handle pointer.
        /// </summary>
        internal unsafe byte* GetCommandBuffer(ushort bufferSize, uint* handle)
        {
            byte* val = Module1.GetNativeCommandBuffer(Module1.GetNativeInstance(), bufferSize, handle);
            System.GC.KeepAlive(this);
            return (byte*)val;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            // Explicit disposal clears the singleton before releasing native resources, so a later
            // Instance call builds a new controller. The base Dispose runs in finally, so the run
            // thread is stopped even if ReleaseNative throws.
            if (disposing)
            {
                try
                {
                    s_singletonController = null;
                    ReleaseNative();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // The finalizer path only releases native resources. Passing false makes the base
                // leave the run thread alone.
                try
                {
                    ReleaseNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}

namespace Ixdalin.CAP.OCP.Data
{
    public partial class OcpMethodID
    {
        /// <summary>
        /// Native method ID held by this wrapper. op_Implicit hands out the raw pointer that
        /// SendCommand and its variants take.
        /// </summary>
        unsafe global::OcpMethodID* m_native;

        [System.Runtime.CompilerServices.SpecialName()]
        internal unsafe global::OcpMethodID* op_Implicit()
        {
            return m_native;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseNative();
        }
    }
}

namespace Ixdalin.CAP.OCP.Data
{
    public partial class OcpClassID
    {
        /// <summary>
        /// Native class ID pointer, handed to native code through op_Implicit.
        /// </summary>
        unsafe global::OcpClassID* m_native;

        [System.Runtime.CompilerServices.SpecialName()]
        internal unsafe global::OcpClassID* op_Implicit()
        {
            return m_native;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseNative();
        }
    }
}

namespace Ixdalin.CAP.OCP.Data
{
    public partial class OcpEvent
    {
        /// <summary>
        /// Native event pointer, handed to native code through op_Implicit.
        /// </summary>
        unsafe global::OcpEvent* m_native;

        [System.Runtime.CompilerServices.SpecialName()]
        internal unsafe global::OcpEvent* op_Implicit()
        {
            return m_native;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseNative();
        }
    }

    public partial class OcpEventID
    {
        /// <summary>
        /// Native event ID pointer, used by the proxies to subscribe and unsubscribe.
        /// </summary>
        unsafe global::OcpEventID* m_native;

        [System.Runtime.CompilerServices.SpecialName()]
        internal unsafe global::OcpEventID* op_Implicit()
        {
            return m_native;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseNative();
        }
    }
}

namespace Ixdalin.CAP.OCP.Data
{
    public partial class OcpNetworkConfigurationEx
    {
        /// <summary>
        /// Native network configuration pointer, released whether disposing is true or false.
        /// </summary>
        unsafe global::OcpNetworkConfigurationEx* m_native;

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseNative();
        }
    }
}

namespace Ixdalin.CAP.OCP.Data
{
    public partial class OcpSubscription
    {
        /// <summary>
        /// Native subscription pointer, handed to native code through op_Implicit.
        /// </summary>
        unsafe global::OcpSubscription* m_native;

        [System.Runtime.CompilerServices.SpecialName()]
        internal unsafe global::OcpSubscription* op_Implicit()
        {
            return m_native;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseNative();
        }
    }
}

namespace Ixdalin.CAP.OCP.Data
{
    public partial class OcpVersion
    {
        /// <summary>
        /// Native version record. Each property below reads one field from it.
        /// </summary>
        unsafe global::OcpVersion* m_native;

        public unsafe OcpComponent Component
        {
            get
            {
                // The native component number is cast to the OcpComponent enum.
                ushort val = Module1.GetVersionComponent(m_native);
                System.GC.KeepAlive(this);
                return (OcpComponent)val;
            }
        }

        public unsafe uint Major
        {
            get
            {
                uint val = Module1.GetVersionMajor(m_native);
                System.GC.KeepAlive(this);
                return val;
            }
        }

        public unsafe uint Minor
        {
            get
            {
                uint val = Module1.GetVersionMinor(m_native);
                System.GC.KeepAlive(this);
                return val;
            }
        }

        public unsafe uint Build
        {
            get
            {
                uint val = Module1.GetVersionBuild(m_native);
                System.GC.KeepAlive(this);
                return val;
            }
        }

        /// <summary>
        /// Builds text from three separate native reads of build, minor and major.
        /// </summary>
        public unsafe string Version
        {
            get
            {
                uint val = Module1.GetVersionBuild(m_native);
                System.GC.KeepAlive(this);
                uint val_1 = Module1.GetVersionMinor(m_native);
                System.GC.KeepAlive(this);
                uint val_2 = Module1.GetVersionMajor(m_native);
                System.GC.KeepAlive(this);
                // Major is unpadded, minor is padded to two digits and build to four; for example,
                // 3, 7 and 42 give "3.07.0042".
                string val_3 = System.String.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}.{1:D2}.{2:D4}", val_2, val_1, val);
                System.GC.KeepAlive(this);
                return val_3;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseNative();
        }
    }
}

namespace Ixdalin.CAP.OCP
{
    /// <summary>
    /// Holds OCP network constants. The private constructor prevents instances.
    /// </summary>
    public sealed class OcpConstants
    {
        /// <summary>
        /// TCP port for insecure connections; SECURE_CONNECTION_PORT is the port directly above it.
        /// </summary>
        public const ushort INSECURE_CONNECTION_PORT = 9470;
        public const ushort SECURE_CONNECTION_PORT = 9471;
        /// <summary>
        /// Service type names in DNS service discovery form: an underscore name followed by the
        /// transport.
        /// </summary>
        public const string SERVICE_TYPE = "_ocp._tcp";
        public const string BOOT_LOADER_SERVICE_TYPE = "_ocp-updt._tcp";
        public const string FAILSAFE_SERVICE_TYPE = "_ixlato-safe._udp";

        OcpConstants()
        {
        }
    }
}

namespace Ixdalin.CAP.OCP.Proxies
{
    public partial class OcpRootProxy : System.IDisposable
    {
        /// <summary>
        /// Event ID for event number 1 of ClassID. InitializeEvents and DisposeManaged build the
        /// same ID inline.
        /// </summary>
        static Ixdalin.CAP.OCP.Data.OcpEventID PROPERTY_CHANGED_EVENT_ID
        {
            get
            {
                return new Ixdalin.CAP.OCP.Data.OcpEventID(ClassID, 1);
            }
        }

        /// <summary>
        /// Session and target object that every command from this proxy is addressed to.
        /// </summary>
        Ixdalin.CAP.OCP.Data.SessionID m_sessionID;
        Ixdalin.CAP.OCP.Data.OcpONo m_targetONo;
        /// <summary>
        /// Chosen at construction; decides whether InitializeEvents builds a native handler and
        /// subscribes.
        /// </summary>
        bool m_registerEvents;
        /// <summary>
        /// Native event handler, or null when events were not requested or allocation returned
        /// null.
        /// </summary>
        unsafe ProxyEventHandler* m_eventHandler;

        private void DisposeManaged()
        {
            // Unsubscribes from event 1 of ClassID, the same ID InitializeEvents subscribes to,
            // then releases native state.
            Ixdalin.CAP.OCP.Data.OcpEventID emitterID = new Ixdalin.CAP.OCP.Data.OcpEventID(ClassID, 1);
            UnsubscribeEvent(emitterID);
            ReleaseNative();
        }

        /// <summary>
        /// Locks the target object within this proxy's session. The native status is cast to the
        /// managed OcpStatus.
        /// </summary>
        public Ixdalin.CAP.OCP.Data.OcpStatus Lock()
        {
            Ixdalin.CAP.OCP.Data.SessionID val = m_sessionID;
            OcpStatus val_1 = Module1.LockObject(val.op_Implicit(), m_targetONo.op_Implicit());
            System.GC.KeepAlive(this);
            return (Ixdalin.CAP.OCP.Data.OcpStatus)val_1;
        }
        /// <summary>
        /// Collects the result of an unlock identified by handle.
        /// </summary>
        public Ixdalin.CAP.OCP.Data.OcpStatus EndUnlock(uint handle)
        {
            OcpStatus val = Module1.EndUnlockObject(handle);
            System.GC.KeepAlive(this);
            return (Ixdalin.CAP.OCP.Data.OcpStatus)val;
        }

        protected Ixdalin.CAP.OCP.Data.SessionID SessionID
        {
            get
            {
                return m_sessionID;
            }
        }

        protected unsafe OcpRootProxy(Ixdalin.CAP.OCP.Data.SessionID sessionID, Ixdalin.CAP.OCP.Data.OcpONo targetONo, bool registerEvents, bool createNativeEventHandler)
        {
            // Session and target are stored before InitializeEvents, which needs the session
            // number for the native event handler.
            m_sessionID = sessionID;
            m_targetONo = targetONo;
            m_registerEvents = registerEvents;
            m_eventHandler = null;
            InitializeEvents();
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected bool SendCommand(Ixdalin.CAP.OCP.Data.OcpMethodID methodID, byte[] inputParams)
        {
            Ixdalin.CAP.OCP.Data.SessionID sessionID = m_sessionID;
            bool val = OcpCommandHandlerController.Instance.SendCommand(sessionID, m_targetONo, methodID, inputParams);
            System.GC.KeepAlive(this);
            return val;
        }
        /// <summary>
        /// Blocks until the response arrives; the controller fills outputParams and returns the
        /// status.
        /// </summary>
        protected Ixdalin.CAP.OCP.Data.OcpStatus SendCommandWithResponse(Ixdalin.CAP.OCP.Data.OcpMethodID methodID, byte[] inputParams, out byte[] outputParams)
        {
            Ixdalin.CAP.OCP.Data.SessionID sessionID = m_sessionID;
            Ixdalin.CAP.OCP.Data.OcpStatus val = OcpCommandHandlerController.Instance.SendCommandWithResponse(sessionID, m_targetONo, methodID, inputParams, out outputParams);
            System.GC.KeepAlive(this);
            return val;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected bool BeginSendCommandWithResponse(Ixdalin.CAP.OCP.Data.OcpMethodID methodID, byte[] inputParams, System.IntPtr context, out uint handle)
        {
            Ixdalin.CAP.OCP.Data.SessionID sessionID = m_sessionID;
            bool val = OcpCommandHandlerController.Instance.BeginSendCommandWithResponse(sessionID, m_targetONo, methodID, inputParams, context, out handle);
            System.GC.KeepAlive(this);
            return val;
        }
        protected Ixdalin.CAP.OCP.Data.OcpStatus EndSendCommandWithResponse(uint handle, out byte[] outputParams)
        {
            Ixdalin.CAP.OCP.Data.OcpStatus val = OcpCommandHandlerController.Instance.EndSendCommandWithResponse(handle, out outputParams);
            System.GC.KeepAlive(this);
            return val;
        }

        unsafe private void InitializeEvents()
        {
            // Events are set up only when registerEvents was true at construction.
            if (m_registerEvents)
            {
                // Allocates 32 bytes for the native event handler, constructed in place with the
                // session number. The finally block frees the memory if construction throws.
                ProxyEventHandler* handlerMemory = (ProxyEventHandler*)Module1.@new(32ul);
                bool handlerCreated = false;
                ProxyEventHandler* eventHandler;
                try
                {
                    if (handlerMemory != null)
                    {
                        eventHandler = Module1.ConstructProxyEventHandler(handlerMemory, m_sessionID.op_Implicit());
                    }
                    else
                    {
                        eventHandler = null;
                    }
                    handlerCreated = true;
                }
                finally
                {
                    if (!handlerCreated)
                    {
                        Module1.delete((void*)handlerMemory, 32ul);
                    }
                }
                m_eventHandler = eventHandler;
                Ixdalin.CAP.OCP.Data.OcpEventID emitterID = new Ixdalin.CAP.OCP.Data.OcpEventID(ClassID, 1);
                // Subscribes to event 1 of ClassID, the ID that PROPERTY_CHANGED_EVENT_ID also
                // builds.
                SubscribeEvent(emitterID);
            }
            System.GC.KeepAlive(this);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            // Explicit disposal also unsubscribes from the event. The finalizer path only releases
            // native state.
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                ReleaseNative();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
            System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Arguments for proxy events: the session and the object number of the emitting object.
        /// </summary>
        public class EventArgs : System.EventArgs
        {
            private Ixdalin.CAP.OCP.Data.SessionID m_sessionID;
            private Ixdalin.CAP.OCP.Data.OcpONo m_emitterONo;

            public Ixdalin.CAP.OCP.Data.SessionID SessionID
            {
                get
                {
                    return m_sessionID;
                }
            }
            public Ixdalin.CAP.OCP.Data.OcpONo EmitterONo
            {
                get
                {
                    return m_emitterONo;
                }
            }

            internal EventArgs(ushort sessionID, uint emitterONo)
            {
                // The raw native session and object numbers are wrapped through the explicit
                // casts.
                Ixdalin.CAP.OCP.Data.SessionID sessionID_1 = (Ixdalin.CAP.OCP.Data.SessionID)sessionID;
                m_sessionID = sessionID_1;
                Ixdalin.CAP.OCP.Data.OcpONo emitterONo_1 = (Ixdalin.CAP.OCP.Data.OcpONo)emitterONo;
                m_emitterONo = emitterONo_1;
            }
        }
    }
}
