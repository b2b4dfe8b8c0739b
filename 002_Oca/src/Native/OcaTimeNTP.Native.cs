/*
 * Builds and reads OcaTimeNTP values, which are 64-bit numbers holding whole seconds since Epoch
 * in the upper half and a binary fraction of a second in the lower half. CreateTimeNTP packs the
 * value through Module1.CreateTimeOffset. Its calendar overload first turns a local time into
 * whole UTC seconds. DateTimeLocal unpacks the same layout back into a local DateTime.
 */
using System;
using Oca.Occ.DataTypes;

namespace Oca.Occ.Managed.Private
{
    /// <summary>Builds OcaTimeNTP values (seconds from 1970-01-01 00:00:00Z, then the binary fraction).</summary>
    internal static class OcaMethodDispatcher
    {
        internal static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        internal static OcaUint64 CreateTimeNTP(uint seconds, uint nanoSeconds)
        {
            return (OcaUint64)Module1.CreateTimeOffset(seconds, nanoSeconds);
        }

        /// <summary>From a local calendar time.</summary>
        internal static OcaUint64 CreateTimeNTP(ushort year, byte month, byte day, byte hour, byte minute, byte second, uint nanoSeconds)
        {
            DateTime utc = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Local).ToUniversalTime();
            // Counts whole seconds since Epoch and casts them to uint; the fraction comes only
            // from nanoSeconds.
            return CreateTimeNTP((uint)((utc - Epoch).Ticks / TimeSpan.TicksPerSecond), nanoSeconds);
        }
    }
}

namespace Oca.Occ.DataTypes.Worker
{
    public partial struct OcaTimeNTP
    {
        /// <summary>The time as a local DateTime.</summary>
        public DateTime DateTimeLocal
        {
            get
            {
                ulong v = m_value;
                // Example: v = (5 << 32) | 0x80000000 gives 5 seconds of ticks plus 0x80000000 *
                // 10,000,000 >> 32 = 5,000,000 ticks, so 5.5 seconds after Epoch. The fraction
                // times TicksPerSecond stays below 2^56, so the ulong product cannot overflow.
                long ticks = (long)(v >> 32) * TimeSpan.TicksPerSecond + (long)((v & 0xFFFFFFFFUL) * (ulong)TimeSpan.TicksPerSecond >> 32);
                return Oca.Occ.Managed.Private.OcaMethodDispatcher.Epoch.AddTicks(ticks).ToLocalTime();
            }
        }
    }
}
