/*
 * Native list structs for switch names and enable flags. Each Model slot holds the GCHandle of a
 * managed array, and each Io callback encodes or decodes one item while an Ocp1Io list walks the
 * array.
 */
using System;
using System.Runtime.InteropServices;

/// <summary>Native OcaList&lt;OcaString&gt;; its model is a string[].</summary>
internal struct OcaStringList
{
    internal IntPtr Model;

    internal static void Io(Ocp1Io io, string[] items, int i)
    {
        io.Str(ref items[i]);
    }
}

/// <summary>Native OcaList&lt;OcaBoolean&gt;; its model is a bool[].</summary>
internal struct OcaBooleanList
{
    internal IntPtr Model;

    private bool[] Items
    {
        // A zero handle reads as an empty list.
        get { return Model == IntPtr.Zero ? new bool[0] : (bool[])GCHandle.FromIntPtr(Model).Target; }
    }

    internal ushort size()
    {
        return (ushort)Items.Length;
    }

    internal bool this[int index]
    {
        get { return Items[index]; }
    }

    internal static void Io(Ocp1Io io, bool[] items, int i)
    {
        io.Bool(ref items[i]);
    }
}
