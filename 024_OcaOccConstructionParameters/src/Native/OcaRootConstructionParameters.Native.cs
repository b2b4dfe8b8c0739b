using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Head of every construction-parameters struct (each struct starts with its base struct). Its slot holds a
/// GCHandle to the struct's <see cref="CpKind"/>, which knows the struct's size and fields (its "vtable").
/// </summary>
internal unsafe struct OcaRootConstructionParameters
{
    internal IntPtr Kind;

    internal static void Visit(OcaRootConstructionParameters* p, CpFields f)
    {
    }

    internal static CpKind KindOf(void* p)
    {
        return (CpKind)GCHandle.FromIntPtr(((OcaRootConstructionParameters*)p)->Kind).Target;
    }

    /// <summary>Default construction: sets the kind and gives object fields their empty values.</summary>
    internal static T* Init<T>(T* p, CpKind kind) where T : unmanaged
    {
        if (p != null)
        {
            ((OcaRootConstructionParameters*)p)->Kind = GCHandle.ToIntPtr(GCHandle.Alloc(kind));
            kind.Visit(p, CpFields.Init);
        }
        return p;
    }

    /// <summary>Copy construction: a deep copy of <paramref name="source"/> (object fields get their own blocks).</summary>
    internal static T* Copy<T>(T* p, T* source) where T : unmanaged
    {
        if (p != null)
        {
            CpKind kind = KindOf(source);
            ((OcaRootConstructionParameters*)p)->Kind = GCHandle.ToIntPtr(GCHandle.Alloc(kind));
            kind.Visit(p, new CpFields(new Ocp1Io(Encode(source))));
        }
        return p;
    }

    /// <summary>A heap copy of a struct value built on the stack (the struct's own fields move into it).</summary>
    internal static T* Place<T>(T value) where T : unmanaged
    {
        T* p = (T*)NativeHeap.New((ulong)sizeof(T));
        *p = value;
        return p;
    }

    /// <summary>The struct's fields in OCP.1 encoding, base fields first.</summary>
    internal static byte[] Encode(void* p)
    {
        var io = new Ocp1Io();
        KindOf(p).Visit(p, new CpFields(io));
        return io.ToArray();
    }

    /// <summary>A new struct of the kind named after <paramref name="managedType"/> (or its nearest base), read from OCP.1 data.</summary>
    internal static OcaRootConstructionParameters* Decode(Type managedType, byte[] data)
    {
        CpKind kind = CpKind.Find(managedType);
        void* p = NativeHeap.New((ulong)kind.Size);
        ((OcaRootConstructionParameters*)p)->Kind = GCHandle.ToIntPtr(GCHandle.Alloc(kind));
        kind.Visit(p, new CpFields(new Ocp1Io(data)));
        return (OcaRootConstructionParameters*)p;
    }

    /// <summary>The destructor and delete: frees the object fields, the kind handle and the block.</summary>
    internal static void Delete(void* p)
    {
        if (p != null)
        {
            KindOf(p).Visit(p, CpFields.Free);
            NativeHeap.Delete(p);
        }
    }
}

internal unsafe delegate void CpVisit<T>(T* p, CpFields f) where T : unmanaged;

/// <summary>What a construction-parameters struct is: name, size and the visit of its fields.</summary>
internal sealed unsafe class CpKind
{
    private static readonly Dictionary<string, CpKind> s_byName = new Dictionary<string, CpKind>();
    internal readonly int Size;
    private readonly Action<IntPtr, CpFields> m_visit;

    private CpKind(int size, Action<IntPtr, CpFields> visit)
    {
        Size = size;
        m_visit = visit;
    }

    internal static CpKind Add<T>(CpVisit<T> visit) where T : unmanaged
    {
        var kind = new CpKind(sizeof(T), (p, f) => visit((T*)p, f));
        lock (s_byName)
        {
            s_byName[typeof(T).Name] = kind;
        }
        return kind;
    }

    internal void Visit(void* p, CpFields f)
    {
        m_visit((IntPtr)p, f);
    }

    internal static CpKind Find(Type managedType)
    {
        for (Type t = managedType; t != null; t = t.BaseType)
        {
            Type native = typeof(CpKind).Assembly.GetType(t.Name);
            if (native != null && native.IsValueType)
            {
                RuntimeHelpers.RunClassConstructor(native.TypeHandle);
                lock (s_byName)
                {
                    if (s_byName.TryGetValue(t.Name, out CpKind kind))
                    {
                        return kind;
                    }
                }
            }
        }
        throw new System.Runtime.Serialization.SerializationException("No native construction parameters for " + managedType);
    }
}

/// <summary>
/// Visits the fields of a construction-parameters struct in OCP.1 order: gives object fields their empty
/// values (Init), frees them (Free), or writes / reads all fields through <see cref="Ocp1Io"/>.
/// </summary>
internal sealed unsafe class CpFields
{
    private enum Op { Init, Free, Io }

    internal static readonly CpFields Init = new CpFields(Op.Init), Free = new CpFields(Op.Free);
    private readonly Op m_op;
    private readonly Ocp1Io m_io;

    private CpFields(Op op)
    {
        m_op = op;
    }

    internal CpFields(Ocp1Io io)
    {
        m_op = Op.Io;
        m_io = io;
    }

    internal void U8(ref byte v) { m_io?.U8(ref v); }
    internal void U16(ref ushort v) { m_io?.U16(ref v); }
    internal void U32(ref uint v) { m_io?.U32(ref v); }
    internal void U64(ref ulong v) { m_io?.U64(ref v); }
    internal void I16(ref short v) { m_io?.I16(ref v); }
    internal void I32(ref int v) { m_io?.I32(ref v); }
    internal void Bool(ref bool v) { m_io?.Bool(ref v); }
    internal void F32(ref float v) { m_io?.F32(ref v); }
    internal void F64(ref double v) { m_io?.F64(ref v); }
    internal void Enum<E>(ref E v, int width = 1) where E : struct, IConvertible { m_io?.Enum(ref v, width); }

    internal void I8(ref sbyte v)
    {
        byte b = (byte)v;
        U8(ref b);
        v = (sbyte)b;
    }

    internal void I64(ref long v)
    {
        ulong u = (ulong)v;
        U64(ref u);
        v = (long)u;
    }

    /// <summary>A field holding a block whose model is a value of type <typeparamref name="M"/>.</summary>
    internal void Model<T, M>(ref T* p, M empty, Action<Ocp1Io, M, Action<M>> io) where T : unmanaged
    {
        switch (m_op)
        {
            case Op.Init:
                p = (T*)NativeHeap.New((object)empty);
                break;
            case Op.Free:
                NativeHeap.Delete(p);
                p = null;
                break;
            default:
                if (m_io.Reading)
                {
                    NativeHeap.Delete(p);
                    T* q = null;
                    io(m_io, empty, m => q = (T*)NativeHeap.New((object)m));
                    p = q;
                }
                else
                {
                    io(m_io, NativeHeap.Get(p) is M m ? m : empty, null);
                }
                break;
        }
    }

    internal void Str(ref OcaString* p)
    {
        Model(ref p, string.Empty, (io, v, set) => { io.Str(ref v); set?.Invoke(v); });
    }

    /// <summary>A field holding a block whose model is a <see cref="NativeRecord"/> of type <typeparamref name="M"/>.</summary>
    internal void Rec<T, M>(ref T* p) where T : unmanaged where M : NativeRecord, new()
    {
        Model(ref p, new M(), (io, v, set) => { io.Rec(ref v); set?.Invoke(v); });
    }

    /// <summary>An object field embedded in the struct: its first slot holds the GCHandle of its model.</summary>
    internal void InPlace<M>(void* slot, M empty, Action<Ocp1Io, M, Action<M>> io)
    {
        switch (m_op)
        {
            case Op.Init:
                NativeHeap.Attach(slot, empty);
                break;
            case Op.Free:
                NativeHeap.Detach(slot);
                break;
            default:
                if (m_io.Reading)
                {
                    io(m_io, empty, m => NativeHeap.Attach(slot, m));
                }
                else
                {
                    io(m_io, NativeHeap.Get(slot) is M m ? m : empty, null);
                }
                break;
        }
    }

    internal void StrIn(OcaString* slot)
    {
        InPlace(slot, string.Empty, (io, v, set) => { io.Str(ref v); set?.Invoke(v); });
    }

    internal void RecIn<M>(void* slot) where M : NativeRecord, new()
    {
        InPlace(slot, new M(), (io, v, set) => { io.Rec(ref v); set?.Invoke(v); });
    }

    /// <summary>An embedded float list (its slot holds a pinned float[]; size mirrors the length).</summary>
    internal void Floats(NativeFloatList* list)
    {
        float[] v = NativeHeap.Get(list) as float[] ?? new float[0];
        if (m_op == Op.Free)
        {
            NativeHeap.Detach(list);
            list->size = 0;
            return;
        }
        if (m_op == Op.Io)
        {
            m_io.List(ref v, (io, a, i) => io.F32(ref a[i]));
        }
        NativeHeap.AttachPinned(list, v);
        list->size = (ushort)v.Length;
    }

    /// <summary>A list field: the block's model is an array, written as uint16 count + items.</summary>
    internal void List<T, E>(ref T* p, Action<Ocp1Io, E[], int> item) where T : unmanaged
    {
        Model(ref p, new E[0], (io, v, set) => { io.List(ref v, item); set?.Invoke(v); });
    }
}

/// <summary>Getters and setters shared by the construction-parameter natives for their object fields.</summary>
internal static unsafe class CpField
{
    /// <summary>A new block holding the field's model (the caller's wrapper owns it).</summary>
    internal static T* Get<T>(T* field) where T : unmanaged
    {
        return (T*)NativeHeap.New(NativeHeap.Get(field));
    }

    /// <summary>Replaces the field's block by one holding the value's model (models are never changed in place).</summary>
    internal static void Set<T>(ref T* field, T* value) where T : unmanaged
    {
        NativeHeap.Delete(field);
        field = (T*)NativeHeap.New(NativeHeap.Get(value));
    }
}
