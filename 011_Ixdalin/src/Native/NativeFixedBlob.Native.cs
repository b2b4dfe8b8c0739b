/// <summary>A 16-byte fixed blob held in place (the AES keys of OmneoSecurityParameters).</summary>
internal unsafe struct NativeFixedBlob
{
    /// <summary>
    /// The 16 bytes sit inline in the struct, so copying the struct copies the key bytes, and no
    /// separate allocation is owned.
    /// </summary>
    internal fixed byte Data[16];
}

internal static unsafe partial class NativeMethods
{
    /// <summary>
    /// Returns a pointer into the struct itself, so it is usable only while the record it points
    /// into exists.
    /// </summary>
    internal static byte* fixed_blob_get_data(NativeFixedBlob* native) { return native->Data; }
}

namespace Oca.Occ.DataTypes.Helpers
{
    internal static unsafe class BufferCopier
    {
        /// <summary>
        /// Copies exactly length bytes from data into a new managed array. A length of 0 gives an
        /// empty array, and data must point at that many readable bytes.
        /// </summary>
        internal static byte[] Copy(byte* data, ushort length)
        {
            byte[] result = new byte[length];
            System.Runtime.InteropServices.Marshal.Copy((System.IntPtr)data, result, 0, length);
            return result;
        }
    }
}

/// <summary>OmneoSecurityParameters held in place, no model slot (OCP.1: EncryptionKey, AuthenticationKey, each 16 bytes without length).</summary>
internal unsafe struct OmneoSecurityParameters
{
    /// <summary>
    /// Field order sets the layout: EncryptionKey is bytes 0 to 15 and AuthenticationKey is bytes
    /// 16 to 31. opEquals compares in that order and Serialize copies in it.
    /// </summary>
    internal NativeFixedBlob EncryptionKey;
    internal NativeFixedBlob AuthenticationKey;
}

internal static unsafe class _OmneoNative_OmneoSecurityParameters
{
    internal static void* @new(ulong size) { return NativeHeap.New(size); }
    internal static void delete(void* block, ulong size) { System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)block); }
    /// <summary>
    /// Copies all 32 bytes by struct assignment and returns the destination, so block must already
    /// be allocated.
    /// </summary>
    internal static OmneoSecurityParameters* copy(OmneoSecurityParameters* block, OmneoSecurityParameters* source) { *block = *source; return block; }
    internal static void destruct(OmneoSecurityParameters* native) { }
    internal static NativeFixedBlob* setting0(OmneoSecurityParameters* native) { return &native->EncryptionKey; }
    internal static NativeFixedBlob* setting1(OmneoSecurityParameters* native) { return &native->AuthenticationKey; }
    internal static void Clear(OmneoSecurityParameters* native) { *native = default(OmneoSecurityParameters); }

    /// <summary>
    /// Compares the whole 32-byte struct byte by byte and returns false at the first difference.
    /// Both pointers must be non-null.
    /// </summary>
    internal static bool opEquals(OmneoSecurityParameters* lhs, OmneoSecurityParameters* rhs)
    {
        byte* l = (byte*)lhs, r = (byte*)rhs;
        for (int i = 0; i < sizeof(OmneoSecurityParameters); i++)
            if (l[i] != r[i]) return false;
        return true;
    }

    /// <summary>
    /// Copies the struct's 32 bytes into a managed array, encryption key first, and hands them to
    /// Ocp1Codec.WriteBytes.
    /// </summary>
    internal static void Serialize(OmneoSecurityParameters* native, byte** destination, IOcaWriter* writer)
    {
        byte[] bytes = new byte[sizeof(OmneoSecurityParameters)];
        System.Runtime.InteropServices.Marshal.Copy((System.IntPtr)native, bytes, 0, bytes.Length);
        Ocp1Codec.WriteBytes(IOcaWriter.Of(writer), bytes);
    }
}

namespace Ixdalin.Omneo.DataTypes
{
    public sealed partial class OmneoSecurityParameters
    {
        private unsafe OmneoSecurityParameters(global::OmneoSecurityParameters* native) { m_native = native; }
    }
}
