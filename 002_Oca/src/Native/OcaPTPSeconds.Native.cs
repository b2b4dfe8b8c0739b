/*
 * Stores PTP seconds as a model record attached to a native block and encodes it as an OCP.1
 * uint48. Every getter and comparison reads the value through gbn. The ulong overloads compare
 * against a raw count, and the pointer overloads compare two blocks. AddPTPSeconds replaces the
 * block's model with the sum masked to 48 bits and returns a separate new block built from the
 * result. The managed + and - operators call it, delete that returned block, and return lhs, so
 * they change the left operand in place.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Clocking.OcaPTPSeconds.</summary>
internal struct OcaPTPSeconds
{
    internal IntPtr Model;
}

/// <summary>OcaPTPSeconds: seconds as OCP.1 uint48.</summary>
internal sealed class OcaPTPSecondsModel : NativeRecord
{
    /// <summary>
    /// Only the low 48 bits survive U48 encoding; this constructor does no masking, but
    /// AddPTPSeconds does.
    /// </summary>
    internal ulong Seconds;

    internal override void Io(Ocp1Io io)
    {
        io.U48(ref Seconds);
    }
}

internal unsafe partial class Module1
{
    internal static OcaPTPSeconds* fiz(OcaPTPSeconds* block, OcaPTPSeconds* source) { return NativeRecords.Copy(block, source); }
    internal static OcaPTPSeconds* fiz(OcaPTPSeconds* block, ulong seconds) { return NativeRecords.Make<OcaPTPSeconds>(block, new OcaPTPSecondsModel { Seconds = seconds }); }
    internal static void fja(OcaPTPSeconds* native) { NativeRecords.Destroy(native); }
    internal static ulong gbn(OcaPTPSeconds* native) { return NativeRecords.Of<OcaPTPSecondsModel>(native).Seconds; }
    /// <summary>
    /// fjb is the same read as gbn.
    /// </summary>
    internal static ulong fjb(OcaPTPSeconds* native) { return gbn(native); }
    internal static bool gbq(OcaPTPSeconds* lhs, OcaPTPSeconds* rhs) { return gbn(lhs) == gbn(rhs); }
    /// <summary>
    /// The overload pairs map gbr to &lt;, gbs to &lt;=, gbt to &gt;, and gbu to &gt;=, each on the
    /// raw seconds.
    /// </summary>
    internal static bool gbr(OcaPTPSeconds* lhs, ulong rhs) { return gbn(lhs) < rhs; }
    internal static bool gbr(OcaPTPSeconds* lhs, OcaPTPSeconds* rhs) { return gbn(lhs) < gbn(rhs); }
    internal static bool gbs(OcaPTPSeconds* lhs, ulong rhs) { return gbn(lhs) <= rhs; }
    internal static bool gbs(OcaPTPSeconds* lhs, OcaPTPSeconds* rhs) { return gbn(lhs) <= gbn(rhs); }
    internal static bool gbt(OcaPTPSeconds* lhs, ulong rhs) { return gbn(lhs) > rhs; }
    internal static bool gbt(OcaPTPSeconds* lhs, OcaPTPSeconds* rhs) { return gbn(lhs) > gbn(rhs); }
    internal static bool gbu(OcaPTPSeconds* lhs, ulong rhs) { return gbn(lhs) >= rhs; }
    internal static bool gbu(OcaPTPSeconds* lhs, OcaPTPSeconds* rhs) { return gbn(lhs) >= gbn(rhs); }

    /// <summary>Adds <paramref name="delta"/> in place (wrapping at 48 bits) and hands out a copy of the result.</summary>
    internal static OcaPTPSeconds* AddPTPSeconds(OcaPTPSeconds* native, ulong delta)
    {
        // The mask wraps at 2^48, so 0xFFFFFFFFFFFF + 1 becomes 0. The new model replaces the one
        // attached to native, which is what makes the addition in place.
        NativeHeap.Attach(native, new OcaPTPSecondsModel { Seconds = (gbn(native) + delta) & 0xFFFFFFFFFFFFUL });
        // The returned block is separate from native, and the caller must delete it.
        return NativeRecords.New<OcaPTPSeconds>(NativeHeap.Get(native));
    }

    internal static OcaPTPSeconds* gbo(OcaPTPSeconds* native) { return AddPTPSeconds(native, 1); }
    /// <summary>
    /// Adding ulong.MaxValue equals subtracting 1 modulo 2^64, and the mask then wraps at 48 bits:
    /// 5 becomes 4, and 0 becomes 0xFFFFFFFFFFFF.
    /// </summary>
    internal static OcaPTPSeconds* gbp(OcaPTPSeconds* native) { return AddPTPSeconds(native, ulong.MaxValue); }
    internal static void gbw(OcaPTPSeconds* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Oca.Occ.DataTypes.Clocking
{
    public sealed partial class OcaPTPSeconds
    {
        ~OcaPTPSeconds()
        {
            Dispose(false);
        }

        /// <summary>
        /// Wraps the given block without copying it, so this object now owns it.
        /// </summary>
        internal unsafe OcaPTPSeconds(global::OcaPTPSeconds* value)
        {
            m_native = value;
        }

        private unsafe OcaPTPSeconds(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaPTPSeconds, OcaPTPSecondsModel>(info);
        }

        /// <summary>Adds to this value in place (as Add does) and returns it.</summary>
        public static unsafe OcaPTPSeconds operator +(OcaPTPSeconds lhs, OcaUint64 rhs)
        {
            // Only the update to lhs is wanted, so the extra block is freed at once. Code that
            // keeps lhs elsewhere sees the new value there too.
            NativeHeap.Delete(Module1.AddPTPSeconds(lhs.m_native, (ulong)rhs));
            return lhs;
        }

        public static unsafe OcaPTPSeconds operator +(OcaPTPSeconds lhs, OcaPTPSeconds rhs)
        {
            // Reads the seconds of rhs and reuses the OcaUint64 overload; rhs itself is left
            // unchanged.
            return lhs + (OcaUint64)Module1.gbn(rhs.m_native);
        }

        public static unsafe OcaPTPSeconds operator -(OcaPTPSeconds lhs, OcaUint64 rhs)
        {
            // 0UL - rhs is the two's-complement negation, so the addition subtracts: 3 - 5 gives
            // 2^64 - 2, which the mask reduces to 0xFFFFFFFFFFFE.
            NativeHeap.Delete(Module1.AddPTPSeconds(lhs.m_native, 0UL - (ulong)rhs));
            return lhs;
        }

        public static unsafe OcaPTPSeconds operator -(OcaPTPSeconds lhs, OcaPTPSeconds rhs)
        {
            return lhs - (OcaUint64)Module1.gbn(rhs.m_native);
        }
    }
}
