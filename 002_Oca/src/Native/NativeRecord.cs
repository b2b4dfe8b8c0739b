using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Model of a native value type: the fields are listed once, in OCP.1 order, in <see cref="Io"/>, which both
/// encodes and decodes. Models are never changed after construction, so copies of a native block share one.
/// Equality and hashing compare the encoded form.
/// </summary>
internal abstract class NativeRecord
{
    internal abstract void Io(Ocp1Io io);

    internal byte[] Encode()
    {
        var io = new Ocp1Io();
        Io(io);
        return io.ToArray();
    }

    internal static M Decode<M>(byte[] data) where M : NativeRecord, new()
    {
        var m = new M();
        m.Io(new Ocp1Io(data));
        return m;
    }

    public override bool Equals(object obj)
    {
        var other = obj as NativeRecord;
        return other != null && other.GetType() == GetType() && other.Encode().SequenceEqual(Encode());
    }

    public override int GetHashCode()
    {
        int h = 17;
        foreach (byte b in Encode())
        {
            h = h * 31 + b;
        }
        return h;
    }
}

/// <summary>Reads or writes the fields of a <see cref="NativeRecord"/> in OCP.1 form, through the codec.</summary>
internal sealed class Ocp1Io
{
    private readonly List<byte> m_out;
    private readonly byte[] m_in;
    private int m_pos;

    internal Ocp1Io()
    {
        m_out = new List<byte>();
    }

    internal Ocp1Io(byte[] data)
    {
        m_in = data;
    }

    internal bool Reading
    {
        get { return m_in != null; }
    }

    internal byte[] ToArray()
    {
        return m_out.ToArray();
    }

    /// <summary>Reads one value through the codec (failing on short or malformed data) or writes it.</summary>
    private void Do<T>(ref T v, Action<List<byte>, T> write, Ocp1Codec.Reader<T> read)
    {
        if (!Reading)
        {
            write(m_out, v);
        }
        else if (!read(m_in, ref m_pos, out v))
        {
            throw new FormatException("Malformed OCP.1 data");
        }
    }

    internal void U8(ref byte v) { Do(ref v, Ocp1Codec.WriteUint8, Ocp1Codec.ReadUint8); }
    internal void U16(ref ushort v) { Do(ref v, Ocp1Codec.WriteUint16, Ocp1Codec.ReadUint16); }
    internal void U32(ref uint v) { Do(ref v, Ocp1Codec.WriteUint32, Ocp1Codec.ReadUint32); }
    internal void U64(ref ulong v) { Do(ref v, Ocp1Codec.WriteUint64, Ocp1Codec.ReadUint64); }
    internal void I16(ref short v) { Do(ref v, Ocp1Codec.WriteInt16, Ocp1Codec.ReadInt16); }
    internal void I32(ref int v) { Do(ref v, Ocp1Codec.WriteInt32, Ocp1Codec.ReadInt32); }
    internal void Bool(ref bool v) { Do(ref v, Ocp1Codec.WriteBoolean, Ocp1Codec.ReadBoolean); }
    internal void F32(ref float v) { Do(ref v, Ocp1Codec.WriteFloat32, Ocp1Codec.ReadFloat32); }
    internal void F64(ref double v) { Do(ref v, Ocp1Codec.WriteFloat64, Ocp1Codec.ReadFloat64); }
    internal void Str(ref string v) { v = v ?? string.Empty; Do(ref v, Ocp1Codec.WriteString, Ocp1Codec.ReadString); }
    internal void Blob(ref byte[] v) { v = v ?? new byte[0]; Do(ref v, Ocp1Codec.WriteBlob, Ocp1Codec.ReadBlob); }

    /// <summary>A fixed number of bytes without a length (OcaBlobFixedLen).</summary>
    internal void Bytes(ref byte[] v, int count)
    {
        if (!Reading)
        {
            Ocp1Codec.WriteBytes(m_out, v);
        }
        else if (!Ocp1Codec.ReadBytes(m_in, ref m_pos, count, out v))
        {
            throw new FormatException("Malformed OCP.1 data");
        }
    }

    /// <summary>OcaUint48 (OcaPTPSeconds): a uint16 then a uint32.</summary>
    internal void U48(ref ulong v)
    {
        ushort hi = (ushort)(v >> 32);
        uint lo = (uint)v;
        U16(ref hi);
        U32(ref lo);
        v = (ulong)hi << 32 | lo;
    }

    /// <summary>An enumeration carried as uint8 (the usual OCP.1 width) or, with <paramref name="width"/> 2, as uint16.</summary>
    internal void Enum<E>(ref E v, int width = 1) where E : struct, IConvertible
    {
        ushort u = Convert.ToUInt16(v);
        byte b = (byte)u;
        if (width == 1)
        {
            U8(ref b);
            u = b;
        }
        else
        {
            U16(ref u);
        }
        v = (E)System.Enum.ToObject(typeof(E), u);
    }

    internal void Rec<M>(ref M v) where M : NativeRecord, new()
    {
        if (Reading)
        {
            v = new M();
        }
        v.Io(this);
    }

    /// <summary>A list: uint16 count, then the items.</summary>
    internal void List<T>(ref T[] v, Action<Ocp1Io, T[], int> item)
    {
        ushort n = (ushort)(v == null ? 0 : v.Length);
        U16(ref n);
        if (Reading)
        {
            v = new T[n];
        }
        for (int i = 0; i < n; i++)
        {
            item(this, v, i);
        }
    }
}

/// <summary>The native functions shared by every value type of the data type folders.</summary>
internal static unsafe class NativeRecords
{
    /// <summary>Constructs into <paramref name="block"/> (null stays null).</summary>
    internal static T* Make<T>(void* block, object model) where T : unmanaged
    {
        return block == null ? null : (T*)NativeHeap.Attach(block, model);
    }

    internal static T* Copy<T>(void* block, T* source) where T : unmanaged
    {
        return Make<T>(block, NativeHeap.Get(source));
    }

    /// <summary>A freshly allocated native value (what a getter hands out; the caller's wrapper deletes it).</summary>
    internal static T* New<T>(object model) where T : unmanaged
    {
        return (T*)NativeHeap.New(model);
    }

    internal static M Of<M>(void* block) where M : class
    {
        return NativeHeap.Get<M>(block);
    }

    internal static bool Equal(void* lhs, void* rhs)
    {
        return Equals(NativeHeap.Get(lhs), NativeHeap.Get(rhs));
    }

    /// <summary>The destructor: drops the model, the block itself is freed by delete.</summary>
    internal static void Destroy(void* block)
    {
        NativeHeap.Detach(block);
    }

    /// <summary>Appends the OCP.1 form of the block's model to the writer's buffer.</summary>
    internal static void Write(void* block, byte** destination, IOcaWriter* writer)
    {
        Ocp1Codec.WriteBytes(IOcaWriter.Of(writer), Of<NativeRecord>(block).Encode());
    }

    internal static string Str(OcaString* value)
    {
        return OcaString.Of(value);
    }

    internal static OcaString* NewStr(string value)
    {
        return OcaString.New(value);
    }

    /// <summary>A copy of the blob's bytes (models never share a blob's pinned array).</summary>
    internal static byte[] Blob(OcaBlob* value)
    {
        return (byte[])OcaBlob.Of(value).Clone();
    }

    internal static OcaBlob* NewBlob(byte[] value)
    {
        return OcaBlob.New((byte[])value.Clone());
    }

    /// <summary>Decodes a "byteStream" entry written by GetObjectData into a new native block.</summary>
    internal static T* FromStream<T, M>(System.Runtime.Serialization.SerializationInfo info) where T : unmanaged where M : NativeRecord, new()
    {
        if (info == null)
        {
            throw new ArgumentNullException("info");
        }
        return New<T>(NativeRecord.Decode<M>((byte[])info.GetValue("byteStream", typeof(byte[]))));
    }
}
