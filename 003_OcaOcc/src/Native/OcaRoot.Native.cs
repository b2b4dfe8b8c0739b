using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>Native control object (OcaRoot and every descendant): a block whose model is an <see cref="OcaRootModel"/>.</summary>
internal struct OcaRoot { internal IntPtr Model; }
internal struct OcaWorker { internal IntPtr Model; }
internal struct OcaAgent { internal IntPtr Model; }
internal struct OcaManager { internal IntPtr Model; }
internal struct OcaActuator { internal IntPtr Model; }
internal struct OcaSensor { internal IntPtr Model; }
internal struct IOcaBlockObject { internal IntPtr Model; }
/// <summary>The director seen through its interface; same block as global::OcaDirector (model: OcaDirectorModel).</summary>
internal struct IOcaDirector { internal IntPtr Model; }

/// <summary>One incoming command to a local object: reads its parameters, collects its result parameters.</summary>
internal sealed class Ocp1Call
{
    internal ushort Session;
    internal ushort Level;
    internal ushort Index;
    internal byte[] Params;
    internal int Pos;
    internal readonly List<byte> Result = new List<byte>();
    internal byte ResultCount;

    internal T Read<T>(Ocp1Codec.Reader<T> read)
    {
        T v;
        if (!read(Params, ref Pos, out v))
            throw new FormatException("Malformed OCP.1 parameters");
        return v;
    }

    /// <summary>Reads a record (Ocp1Io decodes from the start of its data: it gets the unread rest).</summary>
    internal M Rec<M>() where M : NativeRecord, new()
    {
        byte[] rest = new byte[Math.Max(0, Params.Length - Pos)];
        Buffer.BlockCopy(Params, Pos, rest, 0, rest.Length);
        var m = new M();
        m.Io(new Ocp1Io(rest));
        Pos += m.Encode().Length;
        return m;
    }

    internal byte Out(Action<List<byte>> write)
    {
        write(Result);
        ResultCount++;
        return Ocp1Status.OK;
    }
}

/// <summary>A method of a control class: returns the OcaStatus, writes the out parameters into the call.</summary>
internal delegate byte Ocp1Method(OcaRootModel o, Ocp1Call c);

/// <summary>
/// The methods of one control class by method ID, falling back to its parent class's. Methods and properties are
/// named; their IDs come from the shared tables (OcaMethodIDs, OcaPropertyIDs).
/// </summary>
internal sealed class OcaMethodTable
{
    internal readonly string Class;
    private readonly OcaMethodTable m_parent;
    private readonly Dictionary<uint, KeyValuePair<Ocp1Method, bool>> m_methods = new Dictionary<uint, KeyValuePair<Ocp1Method, bool>>();

    internal OcaMethodTable(string cls, OcaMethodTable parent) { Class = cls; m_parent = parent; }

    internal OcaMethodTable(OcaMethodTable parent) : this(parent.Class, parent) { }

    internal static uint Key(ushort level, ushort index) { return (uint)level << 16 | index; }

    /// <summary>The ID of a property of the class (or a base class).</summary>
    internal LevelIndexModel Property(string name)
    {
        ushort level, index;
        if (!OcaPropertyIDs.TryGet(Class, name, false, out level, out index))
            throw new NotSupportedException("No property ID for " + Class + "." + name);
        return new LevelIndexModel { DefLevel = level, Index = index };
    }

    /// <summary>A method; write marks the ones a read-only lock refuses to others.</summary>
    internal OcaMethodTable M(string method, Ocp1Method fn, bool write = false)
    {
        ushort level, index;
        OcaMethodIDs.Get(Class, method, out level, out index);
        m_methods[Key(level, index)] = new KeyValuePair<Ocp1Method, bool>(fn, write);
        return this;
    }

    internal OcaMethodTable M(ushort level, ushort index, Ocp1Method fn, bool write = false)
    {
        m_methods[Key(level, index)] = new KeyValuePair<Ocp1Method, bool>(fn, write);
        return this;
    }

    /// <summary>A getter returning the stored values of the given properties (one out parameter each).</summary>
    internal OcaMethodTable Get(string method, params string[] properties)
    {
        LevelIndexModel[] ids = Array.ConvertAll(properties, Property);
        return M(method, (o, c) =>
        {
            foreach (LevelIndexModel p in ids)
                c.Out(d => d.AddRange(o.GetProperty(p.DefLevel, p.Index) ?? new byte[0]));
            return Ocp1Status.OK;
        });
    }

    /// <summary>A setter storing its parameters as the property's value and notifying the change.</summary>
    internal OcaMethodTable Set(string method, string property)
    {
        LevelIndexModel p = Property(property);
        return M(method, (o, c) => o.SetProperty(p.DefLevel, p.Index, c.Params), true);
    }

    internal bool TryGet(ushort level, ushort index, out KeyValuePair<Ocp1Method, bool> method)
    {
        return m_methods.TryGetValue(Key(level, index), out method) || (m_parent != null && m_parent.TryGet(level, index, out method));
    }
}

/// <summary>
/// State of a local control object: identity, lock, property values (kept in their OCP.1 encoding) and the
/// director whose local-object table it is registered in. Execute answers the OCP.1 commands sent to its ONo.
/// </summary>
internal unsafe class OcaRootModel
{
    internal const byte Locked = 3, BadFormat = 4, ParameterError = 6, ParameterOutOfRange = 7, NotImplemented = 8;
    /// <summary>The session ID of the device itself (engine sessions start at 2).</summary>
    internal const ushort LocalSession = 1;

    internal uint ONo;
    internal ushort[] ClassID = { 1 };
    internal ushort ClassVersion = 2;
    internal bool Lockable;
    internal string Role = string.Empty;
    internal OcaDirectorModel Director;
    internal Oca.Ocf.Interfaces.IOcaRoot Wrapper;
    /// <summary>0 no lock, 1 read-only lock (LockNoWrite), 2 total lock (LockNoReadWrite).</summary>
    internal byte LockState;
    internal ushort LockHolder;
    private readonly Dictionary<uint, byte[]> m_properties = new Dictionary<uint, byte[]>();

    internal static readonly OcaMethodTable RootMethods = new OcaMethodTable("OcaRoot", null)
        .M("GetClassIdentification", (o, c) => c.Out(d => d.AddRange(new ClassIdentificationModel { ClassID = o.ClassID, ClassVersion = o.ClassVersion }.Encode())))
        .M("GetLockable", (o, c) => c.Out(d => Ocp1Codec.WriteBoolean(d, o.Lockable)))
        .M("Lock", (o, c) => o.Lock(c.Session, 2), true)
        .M("Unlock", (o, c) => o.Unlock(c.Session), true)
        .M("GetRole", (o, c) => c.Out(d => Ocp1Codec.WriteString(d, o.Role)))
        .M("LockReadonly", (o, c) => o.Lock(c.Session, 1), true);

    internal virtual OcaMethodTable Methods { get { return RootMethods; } }

    internal byte Lock(ushort session, byte state)
    {
        lock (this)
        {
            if (!Lockable)
                return NotImplemented;
            if (LockState != 0 && LockHolder != session)
                return Locked;
            LockState = state;
            LockHolder = session;
            return Ocp1Status.OK;
        }
    }

    internal byte Unlock(ushort session)
    {
        lock (this)
        {
            if (LockState != 0 && LockHolder != session && session != LocalSession)
                return Locked;
            LockState = 0;
            LockHolder = 0;
            return Ocp1Status.OK;
        }
    }

    /// <summary>The local-object entry point (Ocp1CommandFunc).</summary>
    internal byte Execute(ushort sessionID, uint targetONo, ushort level, ushort index, byte paramCount, byte[] parameters,
                          out byte resultCount, out byte[] result)
    {
        var c = new Ocp1Call { Session = sessionID, Level = level, Index = index, Params = parameters ?? new byte[0] };
        resultCount = 0;
        result = null;
        KeyValuePair<Ocp1Method, bool> method;
        if (!Methods.TryGet(level, index, out method))
            return Ocp1Status.BadMethod;
        lock (this)
        {
            if (LockState != 0 && LockHolder != sessionID && (LockState == 2 || method.Value))
                return Locked;
        }
        byte status;
        try { status = method.Key(this, c); }
        catch (FormatException) { return BadFormat; }
        resultCount = c.ResultCount;
        result = c.Result.ToArray();
        return status;
    }

    internal byte[] GetProperty(ushort level, ushort index)
    {
        lock (m_properties)
        {
            byte[] v;
            return m_properties.TryGetValue(OcaMethodTable.Key(level, index), out v) ? v : null;
        }
    }

    /// <summary>Stores a property value (OCP.1 encoding) and sends PropertyChanged to the subscribers when it changed.</summary>
    internal byte SetProperty(ushort level, ushort index, byte[] value)
    {
        byte[] old;
        lock (m_properties)
        {
            old = GetProperty(level, index);
            m_properties[OcaMethodTable.Key(level, index)] = value;
        }
        if (old == null || !((IStructuralEquatable)old).Equals(value, StructuralComparisons.StructuralEqualityComparer))
            PropertyChanged(level, index, value);
        return Ocp1Status.OK;
    }

    internal byte[] GetProperty(string name)
    {
        LevelIndexModel p = Methods.Property(name);
        return GetProperty(p.DefLevel, p.Index);
    }

    internal byte SetProperty(string name, Action<List<byte>> write)
    {
        LevelIndexModel p = Methods.Property(name);
        return SetProperty(p.DefLevel, p.Index, write);
    }

    internal byte SetProperty(string name, byte[] value)
    {
        LevelIndexModel p = Methods.Property(name);
        return SetProperty(p.DefLevel, p.Index, value);
    }

    internal byte SetProperty(ushort level, ushort index, Action<List<byte>> write)
    {
        var d = new List<byte>();
        write(d);
        return SetProperty(level, index, d.ToArray());
    }

    /// <summary>OcaRoot event 1.1 PropertyChanged: PropertyID (level, index), value, ChangeType 1 (CurrentChanged).</summary>
    internal void PropertyChanged(ushort level, ushort index, byte[] value)
    {
        OcaSubscriptionManagerModel subscriptions = OcaDeviceObjects.SubscriptionsOf(Director);
        if (subscriptions == null)
            return;
        var d = new List<byte>();
        Ocp1Codec.WriteUint16(d, level);
        Ocp1Codec.WriteUint16(d, index);
        d.AddRange(value);
        Ocp1Codec.WriteUint8(d, 1);
        subscriptions.Notify(ONo, 1, 1, d.ToArray());
    }

    internal static OcaRootModel Of(void* native) { return NativeHeap.Get<OcaRootModel>(native); }

    private IntPtr m_block;

    /// <summary>The model's native block (made on first use).</summary>
    internal unsafe T* New<T>() where T : unmanaged
    {
        lock (this)
            return (T*)(m_block != IntPtr.Zero ? m_block : (m_block = (IntPtr)NativeHeap.New(this)));
    }

    /// <summary>Writes the stored value of a property through a setter: status OK.</summary>
    internal static unsafe byte Set(void* native, string property, Action<List<byte>> write)
    {
        return Of(native).SetProperty(property, write);
    }
}

internal static unsafe partial class Module1
{
    internal static uint afon(global::OcaRoot* native) { return OcaRootModel.Of(native).ONo; }
    internal static byte aggz(global::OcaRoot* native, ushort sessionID) { return OcaRootModel.Of(native).Unlock(sessionID); }
}

namespace Oca.Occ.ControlClasses
{
    public abstract partial class OcaRoot
    {
        ~OcaRoot()
        {
            Dispose(false);
        }

        /// <summary>The native object of any control object (a block member reached through its interface); its model then leads back to this wrapper.</summary>
        internal unsafe global::OcaRoot* NativeRoot
        {
            get
            {
                OcaRootModel model = OcaRootModel.Of(m_native);
                if (model != null)
                    model.Wrapper = this;
                return m_native;
            }
        }

        internal unsafe OcaRootModel Model { get { return OcaRootModel.Of(m_native); } }

        /// <summary>Releases the native object: out of its director's local objects, then the block when this wrapper owns it.</summary>
        private unsafe void akgn()
        {
            global::OcaRoot* native = m_native;
            m_native = null;
            if (native == null || !m_shouldDeleteNative)
                return;
            OcaRootModel model = OcaRootModel.Of(native);
            if (model != null && model.Director != null)
                OcaDeviceObjects.Unregister(model);
            NativeHeap.Delete(native);
        }
    }
}
