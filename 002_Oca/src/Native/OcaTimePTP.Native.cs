/*
 * Backs the managed OcaTimePTP with a native block whose model holds a sign flag, a 48-bit seconds
 * record and a nanoseconds count. OcaTimePTPModel converts between that split form and one signed
 * decimal count of nanoseconds. Addition and subtraction go through that count, and AddTimePTP
 * replaces the block's model with the result. Module1 entries build blocks from a local calendar
 * time, by copy, or from parts; they also read the parts back, compare and write. The managed
 * class adds DateTimeLocal, plus + and - operators that change their left operand.
 */
using System;

/// <summary>Native half of Oca.Occ.DataTypes.Clocking.OcaTimePTP.</summary>
internal struct OcaTimePTP
{
    internal IntPtr Model;
}

/// <summary>OcaTimePTP: Negative (boolean), Seconds (uint48), NanoSeconds (uint32), from 1970-01-01 00:00:00.</summary>
internal sealed class OcaTimePTPModel : NativeRecord
{
    internal static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    /// <summary>
    /// The sign is kept apart from the magnitude, and Total applies it only at the end.
    /// </summary>
    internal bool Negative;
    internal OcaPTPSecondsModel Seconds = new OcaPTPSecondsModel();
    internal uint NanoSeconds;

    internal override void Io(Ocp1Io io)
    {
        io.Bool(ref Negative);
        io.Rec(ref Seconds);
        io.U32(ref NanoSeconds);
    }

    /// <summary>Signed count of nanoseconds.</summary>
    internal decimal Total
    {
        // Example: Seconds 2, NanoSeconds 5 and Negative true give -(2 * 1,000,000,000 + 5) =
        // -2,000,000,005; decimal holds this exactly for any 48-bit seconds value.
        get { decimal t = (decimal)Seconds.Seconds * 1000000000m + NanoSeconds; return Negative ? -t : t; }
    }

    internal static OcaTimePTPModel FromTotal(decimal total)
    {
        // Splitting the absolute value keeps NanoSeconds in 0..999,999,999: -1,500,000,000 gives
        // Negative true, Seconds 1 and NanoSeconds 500,000,000, while zero gives Negative false.
        decimal t = Math.Abs(total);
        // Seconds is masked to its low 48 bits, so a total beyond that range wraps instead of
        // throwing.
        return new OcaTimePTPModel
        {
            Negative = total < 0,
            Seconds = new OcaPTPSecondsModel { Seconds = (ulong)decimal.Truncate(t / 1000000000m) & 0xFFFFFFFFFFFFUL },
            NanoSeconds = (uint)(t % 1000000000m),
        };
    }
}

internal unsafe partial class Module1
{
    /// <summary>From a local calendar time: the seconds since 1970-01-01 00:00:00Z of that instant.</summary>
    internal static OcaTimePTP* fjh(OcaTimePTP* block, ushort year, byte month, byte day, byte hour, byte minute, byte second, uint nanoSeconds)
    {
        // The local time is turned into UTC before whole seconds are counted from Epoch; Negative
        // is left false.
        DateTime utc = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Local).ToUniversalTime();
        return NativeRecords.Make<OcaTimePTP>(block, new OcaTimePTPModel
        {
            Seconds = new OcaPTPSecondsModel { Seconds = (ulong)((utc - OcaTimePTPModel.Epoch).Ticks / TimeSpan.TicksPerSecond) },
            NanoSeconds = nanoSeconds,
        });
    }

    internal static OcaTimePTP* fjc(OcaTimePTP* block, OcaTimePTP* source) { return NativeRecords.Copy(block, source); }

    internal static OcaTimePTP* fjc(OcaTimePTP* block, bool negative, OcaPTPSeconds* seconds, uint nanoSeconds)
    {
        // Takes the nested seconds model from the native OcaPTPSeconds block and stores the sign
        // and nanoseconds as passed.
        return NativeRecords.Make<OcaTimePTP>(block, new OcaTimePTPModel { Negative = negative, Seconds = NativeRecords.Of<OcaPTPSecondsModel>(seconds), NanoSeconds = nanoSeconds });
    }

    internal static void fjd(OcaTimePTP* native) { NativeRecords.Destroy(native); }
    internal static bool fje(OcaTimePTP* native) { return NativeRecords.Of<OcaTimePTPModel>(native).Negative; }
    /// <summary>
    /// Each call makes a new OcaPTPSeconds block from the stored seconds model.
    /// </summary>
    internal static OcaPTPSeconds* fjf(OcaTimePTP* native) { return NativeRecords.New<OcaPTPSeconds>(NativeRecords.Of<OcaTimePTPModel>(native).Seconds); }
    internal static uint fjg(OcaTimePTP* native) { return NativeRecords.Of<OcaTimePTPModel>(native).NanoSeconds; }
    internal static bool gip(OcaTimePTP* lhs, OcaTimePTP* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void gir(OcaTimePTP* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }

    /// <summary>Adds (sign +1) or subtracts (sign -1) <paramref name="value"/> in place.</summary>
    internal static void AddTimePTP(OcaTimePTP* native, OcaTimePTP* value, int sign)
    {
        // Both totals are read before Attach puts the new model on native, so passing the same
        // block as native and value doubles it with sign 1 and sets it to zero with sign -1.
        NativeHeap.Attach(native, OcaTimePTPModel.FromTotal(NativeRecords.Of<OcaTimePTPModel>(native).Total + sign * NativeRecords.Of<OcaTimePTPModel>(value).Total));
    }
}

namespace Oca.Occ.DataTypes.Clocking
{
    public sealed partial class OcaTimePTP
    {
        ~OcaTimePTP()
        {
            Dispose(false);
        }

        internal unsafe OcaTimePTP(global::OcaTimePTP* value)
        {
            m_native = value;
        }

        private unsafe OcaTimePTP(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaTimePTP, OcaTimePTPModel>(info);
        }

        /// <summary>The time as a local DateTime (seconds since 1970-01-01 00:00:00Z, sign applied).</summary>
        public unsafe DateTime DateTimeLocal
        {
            get
            {
                var model = NativeRecords.Of<OcaTimePTPModel>(m_native);
                GC.KeepAlive(this);
                // Dividing Total by 100 gives ticks of 100 ns, and the cast truncates toward zero:
                // 1,500,000,050 ns becomes 15,000,000 ticks, which is 1.5 seconds after Epoch.
                return OcaTimePTPModel.Epoch.AddTicks((long)(model.Total / 100m)).ToLocalTime();
            }
        }

        /// <summary>Adds to this value in place (as Add does) and returns it.</summary>
        public static unsafe OcaTimePTP operator +(OcaTimePTP lhs, OcaTimePTP rhs)
        {
            // lhs itself is changed and returned and no new OcaTimePTP is made, so a = b + c also
            // changes b.
            Module1.AddTimePTP(lhs.m_native, rhs.m_native, 1);
            return lhs;
        }

        public static unsafe OcaTimePTP operator -(OcaTimePTP lhs, OcaTimePTP rhs)
        {
            // Subtracts through the same path with sign -1, and lhs is changed just as it is for
            // +.
            Module1.AddTimePTP(lhs.m_native, rhs.m_native, -1);
            return lhs;
        }
    }
}
