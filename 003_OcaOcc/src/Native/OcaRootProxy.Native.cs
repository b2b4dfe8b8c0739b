/*
 * Binds native proxy blocks to a managed model that names the engine, session and target object,
 * and turns each proxy call into an OCP.1 command. Calls pass from the per-method wrappers through
 * OcaProxyNative.Call or Begin. These look up the method ID, encode the arguments with Encode and
 * EncodeModel, and send them on the proxy's session. End and the reader helpers then turn the
 * returned bytes into a status and values. Asynchronous calls go through an async delegate model
 * that tracks pending handles under a lock and routes each engine response to the proxy's
 * CommandCallback. The remaining classes forward allocation to NativeHeap.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Threading;

/// <summary>A native proxy: its model says where commands go (engine, session, target object).</summary>
internal sealed class OcaProxyModel
{
    /// <summary>
    /// Copied from the controller at construction; SessionID and ONo address every command sent
    /// through this proxy.
    /// </summary>
    internal Ocp1ControllerEngine Engine;
    internal ushort SessionID;
    internal uint ONo;
}

/// <summary>Native OcaRootProxy; every native proxy type has this layout (a block holding an OcaProxyModel).</summary>
internal unsafe struct OcaRootProxy
{
    internal IntPtr Model;

    internal static OcaRootProxy* new_(void* controller, ushort sessionID, uint targetONo)
    {
        return OcaProxyNative.New<OcaRootProxy>(controller, sessionID, targetONo);
    }
}

/// <summary>
/// The status a proxy native function hands back; converts to both status enums (callers spell either).
/// </summary>
internal struct OcaProxyStatus
{
    /// <summary>
    /// Raw status byte from the engine; the conversions below cast it unchanged, so any byte value
    /// passes through even where an enum has no member for it.
    /// </summary>
    internal byte Value;

    internal OcaProxyStatus(byte value) { Value = value; }

    public static implicit operator global::OcaStatus(OcaProxyStatus s) { return (global::OcaStatus)s.Value; }
    public static implicit operator Oca.Occ.DataTypes.Framework.OcaStatus(OcaProxyStatus s) { return (Oca.Occ.DataTypes.Framework.OcaStatus)s.Value; }
    public static implicit operator int(OcaProxyStatus s) { return s.Value; }
}

/// <summary>
/// The generic proxy helper: encode parameters, send the command on the proxy's session, decode status and results.
/// Method IDs come from <see cref="OcaMethodIDs"/> by (class, method) name.
/// </summary>
internal static unsafe class OcaProxyNative
{
    /// <summary>
    /// A null block returns null before the controller is looked at, while a null controller
    /// throws; the engine reference is captured from the controller here.
    /// </summary>
    internal static T* Construct<T>(void* block, void* controller, ushort sessionID, uint targetONo) where T : unmanaged
    {
        if (block == null)
            return null;
        if (controller == null)
            throw new ArgumentNullException("controller");
        var model = new OcaProxyModel { Engine = ((IOcaCommandHandlerController*)controller)->Engine, SessionID = sessionID, ONo = targetONo };
        // Attaches the model to the block and returns the same block typed as T.
        return (T*)NativeHeap.Attach(block, model);
    }

    internal static T* New<T>(void* controller, ushort sessionID, uint targetONo) where T : unmanaged
    {
        void* block = NativeHeap.New(24UL);
        // If Construct throws, for example on a null controller, the block is deleted before the
        // exception is rethrown, so a failed New leaves nothing allocated.
        try { return Construct<T>(block, controller, sessionID, targetONo); }
        catch { NativeHeap.Delete(block); throw; }
    }

    /// <summary>
    /// Throws ObjectDisposedException when no model is attached, which is what every per-method
    /// wrapper hits once the proxy's block has none.
    /// </summary>
    internal static OcaProxyModel Of(void* proxy)
    {
        var m = NativeHeap.Get<OcaProxyModel>(proxy);
        if (m == null)
            throw new ObjectDisposedException("proxy");
        return m;
    }

    internal static OcaProxyModel Of(IntPtr model)
    {
        // Treats the pointer as a GCHandle and returns its target cast to the model type.
        return (OcaProxyModel)GCHandle.FromIntPtr(model).Target;
    }

    /// <summary>Encodes the parameters in OCP.1 form (see <see cref="Encode(List{byte}, object)"/>).</summary>
    internal static byte[] Params(object[] args, out byte count)
    {
        var b = new List<byte>();
        foreach (object a in args)
            Encode(b, a);
        // The count is the argument count truncated to a byte: two arguments give 2, while 256
        // would wrap to 0.
        count = (byte)args.Length;
        return b.ToArray();
    }

    /// <summary>One parameter: a primitive or enum (by its width), a native value block (IntPtr), or a managed OCA value.</summary>
    internal static void Encode(List<byte> b, object a)
    {
        // Case order matters: null is rejected first, a raw IntPtr is read as a native block,
        // enums are reduced to their underlying integer, and a serializable value uses its native
        // block when it has one before falling back to its serialized byte stream; anything else
        // goes through Primitive.
        switch (a)
        {
            case null: throw new ArgumentNullException("parameter");
            case IntPtr p: EncodeModel(b, NativeHeap.Get((void*)p)); return;
            // Fixed-length blobs are written value by value, each cast to byte, with no length
            // prefix.
            case Oca.Occ.DataTypes.OcaBlobFixedLen f: foreach (var v in f.GetValue()) b.Add((byte)v); return;
            // An enum over byte becomes a byte and so encodes as a single uint8; one over ushort
            // encodes as uint16.
            case Enum e: EncodeModel(b, Convert.ChangeType(e, Enum.GetUnderlyingType(e.GetType()))); return;
            case ISerializable s when NativeOf(a) != IntPtr.Zero: EncodeModel(b, NativeHeap.Get((void*)NativeOf(a))); return;
            case ISerializable s:
                var info = new SerializationInfo(a.GetType(), new FormatterConverter());
                s.GetObjectData(info, new StreamingContext(StreamingContextStates.All));
                // Copies the bytes stored under "byteStream" into the output as they are.
                Ocp1Codec.WriteBytes(b, (byte[])info.GetValue("byteStream", typeof(byte[])));
                return;
            default: EncodeModel(b, Primitive(a)); return;
        }
    }

    /// <summary>The native block of a managed OCA value (its op_Implicit()), or zero if it has none.</summary>
    internal static IntPtr NativeOf(object managed)
    {
        // Looks for a parameterless instance op_Implicit; if there is none, or it returns
        // something other than a pointer, the value counts as having no native block.
        var m = managed.GetType().GetMethod("op_Implicit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, Type.EmptyTypes, null);
        return m == null || !m.ReturnType.IsPointer ? IntPtr.Zero : (IntPtr)System.Reflection.Pointer.Unbox(m.Invoke(managed, null));
    }

    /// <summary>Reads a T through its native record model (T.Name + "Model") and wraps it with T's explicit operator from void*.</summary>
    internal static T Read<T>(Ocp1Io io)
    {
        // The model type is found by name in NativeRecord's assembly, and a missing one throws;
        // for a T named OcaFoo it looks for OcaFooModel, with non-public constructors allowed.
        var record = (NativeRecord)Activator.CreateInstance(typeof(NativeRecord).Assembly.GetType(typeof(T).Name + "Model", true), true);
        record.Io(io);
        var op = typeof(T).GetMethod("op_Explicit", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static, null, new[] { typeof(void*) }, null);
        // The record is placed in a new native block, and that pointer is boxed as void* to call
        // T's static op_Explicit(void*).
        return (T)op.Invoke(null, new object[] { System.Reflection.Pointer.Box(NativeHeap.New(record), typeof(void*)) });
    }

    /// <summary>The status of a Begin call's command, with its response parameters.</summary>
    internal static OcaProxyStatus End(void* proxy, uint handle, out Ocp1Io result)
    {
        byte count;
        byte[] data;
        // Gets the status and response bytes for the handle from the engine; the parameter count
        // is not used.
        byte status = Of(proxy).Engine.End(handle, out count, out data);
        // A null payload becomes an empty reader, so later reads see no data instead of a null
        // array.
        result = new Ocp1Io(data ?? new byte[0]);
        return new OcaProxyStatus(status);
    }

    /// <summary>A managed value type (OcaInt16, OcaBoolean, ...) as the primitive its implicit conversion gives.</summary>
    private static object Primitive(object a)
    {
        Type t = a.GetType();
        // Primitives and reference types such as strings and arrays pass through unchanged.
        if (t.IsPrimitive || !t.IsValueType)
            return a;
        // For a struct, the first public static op_Implicit from that struct to a primitive
        // decides the result, so a wrapper converting to short encodes as int16.
        foreach (var m in t.GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            if (m.Name == "op_Implicit" && m.ReturnType.IsPrimitive && m.GetParameters()[0].ParameterType == t)
                return m.Invoke(null, new[] { a });
        // With no such operator the value is returned as is, and EncodeModel then throws
        // NotSupportedException for it unless its type is listed there.
        return a;
    }

    internal static void EncodeModel(List<byte> b, object m)
    {
        // Each value is written in the width of its runtime type: arrays of numbers or strings
        // become counted lists of their element encoding, byte arrays are written as blobs, and a
        // NativeRecord writes its own encoding.
        switch (m)
        {
            case NativeRecord r: Ocp1Codec.WriteBytes(b, r.Encode()); break;
            case string s: Ocp1Codec.WriteString(b, s); break;
            case byte[] v: Ocp1Codec.WriteBlob(b, v); break;
            case ushort[] v: Ocp1Codec.WriteList(b, v, Ocp1Codec.WriteUint16); break;
            case uint[] v: Ocp1Codec.WriteList(b, v, Ocp1Codec.WriteUint32); break;
            case float[] v: Ocp1Codec.WriteList(b, v, Ocp1Codec.WriteFloat32); break;
            case double[] v: Ocp1Codec.WriteList(b, v, Ocp1Codec.WriteFloat64); break;
            case string[] v: Ocp1Codec.WriteList(b, v, Ocp1Codec.WriteString); break;
            case bool v: Ocp1Codec.WriteBoolean(b, v); break;
            case byte v: Ocp1Codec.WriteUint8(b, v); break;
            case sbyte v: Ocp1Codec.WriteInt8(b, v); break;
            case ushort v: Ocp1Codec.WriteUint16(b, v); break;
            case short v: Ocp1Codec.WriteInt16(b, v); break;
            case uint v: Ocp1Codec.WriteUint32(b, v); break;
            case int v: Ocp1Codec.WriteInt32(b, v); break;
            case ulong v: Ocp1Codec.WriteUint64(b, v); break;
            case long v: Ocp1Codec.WriteInt64(b, v); break;
            case float v: Ocp1Codec.WriteFloat32(b, v); break;
            case double v: Ocp1Codec.WriteFloat64(b, v); break;
            default: throw new NotSupportedException("No OCP.1 encoding for " + (m == null ? "null" : m.GetType().Name));
        }
    }

    /// <summary>Sends a command and waits for its response; result holds the response parameters.</summary>
    internal static OcaProxyStatus Call(OcaProxyModel m, string cls, string method, out Ocp1Io result, params object[] args)
    {
        ushort level, index;
        // The class and method names select the level and index of the method ID.
        OcaMethodIDs.Get(cls, method, out level, out index);
        byte count, resultCount;
        byte[] data = Params(args, out count);
        // The same data variable receives the response parameters, replacing the encoded
        // arguments.
        byte status = m.Engine.SendCommand(m.SessionID, m.ONo, level, index, count, data, out resultCount, out data);
        result = new Ocp1Io(data ?? new byte[0]);
        return new OcaProxyStatus(status);
    }

    /// <summary>
    /// These overloads differ only in how the model is found: a proxy block goes through Of(void*),
    /// which checks for disposal, and an IntPtr goes through its GCHandle; the forms without result
    /// discard the response parameters.
    /// </summary>
    internal static OcaProxyStatus Call(void* proxy, string cls, string method, out Ocp1Io result, params object[] args)
    {
        return Call(Of(proxy), cls, method, out result, args);
    }

    internal static OcaProxyStatus Call(void* proxy, string cls, string method, params object[] args)
    {
        Ocp1Io result;
        return Call(Of(proxy), cls, method, out result, args);
    }

    internal static OcaProxyStatus Call(IntPtr model, string cls, string method, params object[] args)
    {
        Ocp1Io result;
        return Call(Of(model), cls, method, out result, args);
    }

    /// <summary>The status of the command started by the Begin call that returned handle.</summary>
    internal static OcaProxyStatus End(OcaProxyModel m, uint handle)
    {
        byte count;
        byte[] data;
        // The response parameters are read from the engine and dropped; only the status is
        // returned.
        return new OcaProxyStatus(m.Engine.End(handle, out count, out data));
    }

    internal static OcaProxyStatus End(void* proxy, uint handle) { return End(Of(proxy), handle); }

    internal static OcaProxyStatus End(IntPtr model, uint handle) { return End(Of(model), handle); }

    /// <summary>Sends a command without waiting; the proxy's async delegate reports its response (CommandCallback).</summary>
    internal static bool Begin(void* proxy, void* asyncDelegate, string cls, string method, out uint handle, IntPtr context, params object[] args)
    {
        OcaProxyModel m = Of(proxy);
        ushort level, index;
        OcaMethodIDs.Get(cls, method, out level, out index);
        byte count;
        // Arguments are encoded before the session check, so an argument that cannot be encoded
        // throws even when the session is not valid.
        byte[] data = Params(args, out count);
        handle = 0;
        // An invalid session sends nothing: the method returns false with handle 0.
        if (!m.Engine.IsSessionIDValid(m.SessionID))
            return false;
        // The async delegate's model starts the command and records context under the returned
        // handle.
        handle = NativeHeap.Get<OcaRootProxyAsyncDelegate.Model>(asyncDelegate).Begin(m, level, index, count, data, context);
        return true;
    }

    /// <summary>A getter: sends the command and, when it succeeds, reads its result (BadFormat if that fails).</summary>
    internal static OcaProxyStatus Get<T>(void* proxy, string cls, string method, Func<Ocp1Io, T> read, out T value, params object[] args)
    {
        Ocp1Io result;
        OcaProxyStatus s = Call(proxy, cls, method, out result, args);
        // value stays default unless the command returns OK and the reader succeeds.
        value = default(T);
        // Only a FormatException from the reader is turned into BadFormat; any other exception
        // reaches the caller.
        if (s.Value == Ocp1Status.OK)
        {
            try { value = read(result); }
            catch (FormatException) { s = new OcaProxyStatus((byte)global::OcaStatus.BadFormat); }
        }
        return s;
    }

    /// <summary>
    /// Reads one string; v starts null and is filled by io.Str.
    /// </summary>
    internal static string Str(Ocp1Io io)
    {
        string v = null;
        io.Str(ref v);
        return v;
    }

    /// <summary>A record, handed to the managed type that wraps its native block (wrap takes the block).</summary>
    internal static T Rec<M, T>(Ocp1Io io, Func<IntPtr, T> wrap) where M : NativeRecord, new()
    {
        M m = null;
        io.Rec(ref m);
        // wrap receives the address of a new native block holding the decoded record.
        return wrap((IntPtr)NativeHeap.New(m));
    }

    internal static System.Collections.ObjectModel.ReadOnlyCollection<T> List<T>(Ocp1Io io, Func<Ocp1Io, T> item)
    {
        ushort n = 0;
        // The list is prefixed with a uint16 count, so it holds at most 65535 items; a count of 0
        // yields an empty read-only list.
        io.U16(ref n);
        var items = new List<T>(n);
        for (int i = 0; i < n; i++)
            items.Add(item(io));
        return items.AsReadOnly();
    }
}

/// <summary>Native async delegate of a proxy (IAsyncDelegate): it reports the responses of the proxy's Begin calls.</summary>
internal struct IAsyncDelegate
{
    internal IntPtr Model;
}

internal unsafe struct OcaRootProxyAsyncDelegate
{
    internal IntPtr Model_;

    internal static OcaRootProxyAsyncDelegate* new_(Oca.Occ.Proxies.OcaRootProxy proxy)
    {
        // The block holds a Model that refers to the proxy only weakly.
        return (OcaRootProxyAsyncDelegate*)NativeHeap.New(new Model(proxy));
    }

    internal static void Delete(void* asyncDelegate)
    {
        // A block with no model is still deleted; otherwise the model is released first so it
        // stops receiving engine responses.
        var m = NativeHeap.Get<Model>(asyncDelegate);
        if (m != null)
            m.Release();
        NativeHeap.Delete(asyncDelegate);
    }

    /// <summary>Keeps the handles of the proxy's pending Begin calls and calls CommandCallback when one's response is in.</summary>
    internal sealed class Model
    {
        /// <summary>
        /// Weak, so the delegate does not keep the proxy alive; once the proxy is collected,
        /// Callback drops its responses.
        /// </summary>
        private readonly WeakReference<Oca.Occ.Proxies.OcaRootProxy> m_proxy;
        /// <summary>
        /// Handle of each pending Begin call mapped to the context given to Begin.
        /// </summary>
        private readonly Dictionary<uint, IntPtr> m_pending = new Dictionary<uint, IntPtr>();
        /// <summary>
        /// Handles whose response was handled before Begin could store them.
        /// </summary>
        private readonly HashSet<uint> m_early = new HashSet<uint>();
        /// <summary>
        /// Set on the first Begin, so the response handler is subscribed once per model until
        /// Release.
        /// </summary>
        private Ocp1ControllerEngine m_engine;

        internal Model(Oca.Occ.Proxies.OcaRootProxy proxy)
        {
            m_proxy = new WeakReference<Oca.Occ.Proxies.OcaRootProxy>(proxy);
        }

        internal uint Begin(OcaProxyModel m, ushort level, ushort index, byte count, byte[] data, IntPtr context)
        {
            uint handle;
            bool early;
            // The lock is held while the engine starts the command, so a response handled on
            // another thread waits until the handle is in m_pending.
            lock (m_pending)
            {
                if (m_engine == null)
                {
                    m_engine = m.Engine;
                    m_engine.ResponseReceived += OnResponse;
                }
                handle = m.Engine.Begin(m.SessionID, m.ONo, level, index, count, data);
                // A handle already in m_early had its response before it could be stored; it is
                // removed and reported here instead of being added.
                early = m_early.Remove(handle);
                if (!early)
                    m_pending[handle] = context;
            }
            // The callback runs after the lock is released.
            if (early)
                Callback(handle, context);
            return handle;
        }

        private void OnResponse(ushort sessionID, uint handle, byte status, byte paramCount, byte[] parameters)
        {
            IntPtr context;
            lock (m_pending)
            {
                // An unknown handle is not reported here; it may be kept in m_early so that the
                // Begin call receiving that handle reports it.
                if (!m_pending.TryGetValue(handle, out context))
                {
                    // Completed inside Begin on this thread (no session): Begin reports it once the handle is known.
                    if (Monitor.IsEntered(m_pending))
                        m_early.Add(handle);
                    return;
                }
                // Removing the entry means each handle is reported from here at most once.
                m_pending.Remove(handle);
            }
            // Called outside the lock, as in the early case in Begin.
            Callback(handle, context);
        }

        private void Callback(uint handle, IntPtr context)
        {
            Oca.Occ.Proxies.OcaRootProxy proxy;
            if (m_proxy.TryGetTarget(out proxy))
                proxy.CommandCallback(handle, (void*)context);
        }

        internal void Release()
        {
            // Unsubscribes and forgets pending handles, so their responses are never reported;
            // m_engine is reset so a later Begin subscribes again.
            lock (m_pending)
            {
                if (m_engine != null)
                    m_engine.ResponseReceived -= OnResponse;
                m_engine = null;
                m_pending.Clear();
            }
        }
    }
}

/// <summary>The controller interface's native pointer (the proxies' constructors spell it op_Implicit()).</summary>
internal static unsafe class OcaCommandHandlerControllerNative
{
    internal static IOcaCommandHandlerController* op_Implicit(this Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
    {
        // Only the concrete OcaCommandHandlerController carries a native pointer; any other
        // implementation throws ArgumentException.
        var c = controller as Oca.Ocf.OcaCommandHandlerController;
        if (c == null)
            throw new ArgumentException("The controller has no native command handler", "controller");
        return c.Native;
    }
}

/// <summary>Memory aliases the proxies' constructors call.</summary>
internal static unsafe class OcaWrapper
{
    /// <summary>
    /// Each alias here and below forwards to NativeHeap, and delete passes the size on as given.
    /// </summary>
    internal static void* @new(ulong size) { return NativeHeap.New(size); }
    internal static void delete(void* block, ulong size) { NativeHeap.Delete(block, size); }
}

internal static unsafe partial class NativeModule
{
    /// <summary>
    /// Same forwarding as OcaWrapper, under the names this module calls.
    /// </summary>
    internal static void* Allocate(ulong size) { return NativeHeap.New(size); }
    internal static void Deallocate(void* block, ulong size) { NativeHeap.Delete(block, size); }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Free and Deallocate both delete the block with its size.
    /// </summary>
    internal static void* Allocate(ulong size) { return NativeHeap.New(size); }
    internal static void Deallocate(void* block, ulong size) { NativeHeap.Delete(block, size); }
    internal static void Free(void* block, ulong size) { NativeHeap.Delete(block, size); }
}

namespace Oca.Native2Managed
{
    internal static unsafe partial class Module1
    {
        internal static void* @new(ulong size) { return NativeHeap.New(size); }
        internal static void delete(void* block, ulong size) { NativeHeap.Delete(block, size); }
    }
}

namespace Oca.Occ.Proxies
{
    internal static unsafe partial class Methods
    {
        internal static void NativeHandle2_destroy(NativeHandle2* handle) { NativeHeap.Detach(handle); }
        /// <summary>
        /// Both getters read the model's copy of session and object number, so they throw
        /// ObjectDisposedException once the proxy block has no model.
        /// </summary>
        internal static ushort OcaRootProxy_getSessionID(global::OcaRootProxy* p) { return OcaProxyNative.Of(p).SessionID; }
        internal static uint OcaRootProxy_getTargetONo(global::OcaRootProxy* p) { return OcaProxyNative.Of(p).ONo; }
        /// <summary>
        /// Lock, Unlock and LockReadonly send no arguments and return only the status; each end
        /// method returns the status of the Begin call with that handle.
        /// </summary>
        internal static OcaProxyStatus OcaRootProxy_lock(global::OcaRootProxy* p) { return OcaProxyNative.Call(p, "OcaRoot", "Lock"); }
        internal static OcaProxyStatus OcaRootProxy_endLock(global::OcaRootProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus OcaRootProxy_unlock(global::OcaRootProxy* p) { return OcaProxyNative.Call(p, "OcaRoot", "Unlock"); }
        internal static OcaProxyStatus OcaRootProxy_endUnlock(global::OcaRootProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }
        internal static OcaProxyStatus OcaRootProxy_lockReadonly(global::OcaRootProxy* p) { return OcaProxyNative.Call(p, "OcaRoot", "LockReadonly"); }
        internal static OcaProxyStatus OcaRootProxy_endLockReadonly(global::OcaRootProxy* p, uint handle) { return OcaProxyNative.End(p, handle); }

        internal static unsafe partial class Methods1
        {
        }
    }

    public unsafe partial class OcaRootProxy
    {
        private void InternalDispose()
        {
            // Each field is set to null after release, so a second call frees nothing again.
            if (m_native != null)
            {
                NativeHeap.Delete(m_native);
                m_native = null;
            }
            if (m_asyncDelegate != null)
            {
                OcaRootProxyAsyncDelegate.Delete(m_asyncDelegate);
                m_asyncDelegate = null;
            }
        }

        /// <summary>Starts Unlock; its response is reported through ResponseReceived with handle, EndUnlock(handle) gives its status.</summary>
        public Oca.Occ.DataTypes.OcaBoolean BeginUnlock(out Oca.Occ.DataTypes.OcaUint32 handle, IntPtr context)
        {
            uint h;
            // Returns false without sending when the proxy's session is not valid.
            bool sent = OcaProxyNative.Begin(Native, AsyncDelegate, "OcaRoot", "Unlock", out h, context);
            handle = (Oca.Occ.DataTypes.OcaUint32)h;
            // Keeps this proxy reachable until the native call, which sees only its raw pointers,
            // has returned.
            GC.KeepAlive(this);
            return (Oca.Occ.DataTypes.OcaBoolean)sent;
        }
    }
}
