/*
 * Stores a bit string as a native block holding a bit count plus a GCHandle to a pinned byte
 * array, with bit 0 as the most significant bit of byte 0. Constructors size the array as (nrBits
 * + 7) / 8 bytes, accessors read and change it in place, and serialization writes the count
 * followed by the raw bytes.
 */
using System;
using System.Linq;
using Oca.Occ.DataTypes;

/// <summary>Native OcaBitstring: the bit count, and as model the (pinned) bytes, first bit = MSB of byte 0.</summary>
internal struct OcaBitstring
{
    internal IntPtr Model;
    internal ushort NrBits;

    internal static unsafe byte[] Of(OcaBitstring* value)
    {
        return NativeHeap.Get<byte[]>(value);
    }
}

internal static unsafe partial class NativeMethods
{
    internal static OcaBitstring* ConstructBitstring(OcaBitstring* block, ushort nrBits)
    {
        // For example 10 bits need (10 + 7) / 8 = 2 bytes, all starting at zero.
        return ConstructBitstring(block, nrBits, new byte[(nrBits + 7) / 8]);
    }

    internal static OcaBitstring* ConstructBitstring(OcaBitstring* block, OcaBitstring* source)
    {
        // Cloned so each block pins its own array; setting a bit in the copy leaves the source
        // unchanged.
        return ConstructBitstring(block, source->NrBits, (byte[])OcaBitstring.Of(source).Clone());
    }

    internal static OcaBitstring* ConstructBitstring(OcaBitstring* block, ushort nrBits, byte[] bytes)
    {
        // Pinning keeps the array's address fixed, which GetBitstringBytes relies on when it hands
        // out a raw pointer.
        NativeHeap.AttachPinned(block, bytes);
        block->NrBits = nrBits;
        return block;
    }

    internal static void DestroyBitstring(OcaBitstring* value) { NativeHeap.Detach(value); }
    internal static ushort GetBitstringNrBits(OcaBitstring* value) { return value->NrBits; }
    internal static ushort GetBitstringNrBytes(OcaBitstring* value) { return (ushort)OcaBitstring.Of(value).Length; }
    internal static byte* GetBitstringBytes(OcaBitstring* value) { return (byte*)NativeHeap.Address(value); }
    /// <summary>
    /// Index 10 reads byte 10 &gt;&gt; 3 = 1 with mask 0x80 &gt;&gt; (10 &amp; 7) = 0x20.
    /// </summary>
    internal static bool GetBitstringBit(OcaBitstring* value, ushort index) { return (OcaBitstring.Of(value)[index >> 3] & (0x80 >> (index & 7))) != 0; }

    internal static void SetBitstringBit(OcaBitstring* value, ushort index, bool bit)
    {
        byte[] bytes = OcaBitstring.Of(value);
        byte mask = (byte)(0x80 >> (index & 7));
        bytes[index >> 3] = (byte)(bit ? bytes[index >> 3] | mask : bytes[index >> 3] & ~mask);
    }

    internal static bool BitstringEquals(OcaBitstring* lhs, OcaBitstring* rhs)
    {
        // Every byte is compared, including the unused low bits of the last byte.
        return lhs->NrBits == rhs->NrBits && OcaBitstring.Of(lhs).SequenceEqual(OcaBitstring.Of(rhs));
    }

    /// <summary>OCP.1: uint16 bit count, then the bytes.</summary>
    internal static void SerializeBitstring(OcaBitstring* value, byte** destination, IOcaWriter* writer)
    {
        Ocp1Codec.WriteUint16(IOcaWriter.Of(writer), value->NrBits);
        Ocp1Codec.WriteBytes(IOcaWriter.Of(writer), OcaBitstring.Of(value));
    }
}

namespace Oca.Occ.DataTypes
{
    public sealed partial class OcaBitstring
    {
        public unsafe OcaBitstring(OcaUint16 nrBits, OcaUint8[] bitstring)
        {
            CheckConstructorArguments(nrBits, bitstring);
            // Only the first (nrBits + 7) / 8 entries are copied; any further entries in bitstring
            // are ignored.
            var bytes = new byte[((ushort)nrBits + 7) / 8];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = bitstring[i];
            }
            m_native = NativeMethods.ConstructBitstring((global::OcaBitstring*)NativeMethods.OperatorNew(24UL), nrBits, bytes);
            GC.KeepAlive(this);
        }

        private unsafe OcaBitstring(global::OcaBitstring* value)
        {
            m_native = value;
        }

        ~OcaBitstring()
        {
            Dispose(false);
        }
    }
}
