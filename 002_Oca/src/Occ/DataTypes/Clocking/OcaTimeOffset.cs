/*
 * A value type holds a single OcaUint64 time offset. It is built either from a raw 64-bit value or
 * by Module1.CreateTimeOffset from seconds and nanoseconds, or from the parts of a TimeSpan.
 * Parsing, formatting, hashing and equality all work on that stored 64-bit value.
 */
using System;
using System.Diagnostics;

namespace Oca.Occ.DataTypes.Clocking
{
    [Serializable]
    [DebuggerDisplay("{m_value.m_value}")]
    public struct OcaTimeOffset : IFormattable, IEquatable<OcaTimeOffset>
    {
        private OcaUint64 m_value;

        /// <summary>
        /// Stores the raw 64-bit value as it is, without going through CreateTimeOffset.
        /// </summary>
        public static explicit operator OcaTimeOffset(UInt64 value) { return new OcaTimeOffset(value); }
        public static implicit operator UInt64(OcaTimeOffset value) { return (UInt64)value.m_value; }
        // "Private"
        OcaTimeOffset(OcaUint64 value) { m_value = value; }
        OcaTimeOffset(UInt64 value)
        {
            OcaUint64 temp_value = (OcaUint64)value;
            m_value = temp_value;
        }
        // Construction
        public OcaTimeOffset(OcaUint32 seconds, OcaUint32 nanoSeconds)
        {
            m_value = (OcaUint64)Module1.CreateTimeOffset((UInt32)seconds, (UInt32)nanoSeconds);
        }
        public OcaTimeOffset(TimeSpan timeSpan)
        {
            // Days, hours, minutes and seconds are passed as separate fields. Nanoseconds come
            // from the ticks left within the current second: Ticks % 10,000,000 gives the
            // remaining 100-ns ticks, and multiplying by 100 gives nanoseconds. For example, 1.5 s
            // is 15,000,000 ticks, leaving 5,000,000 ticks, or 500,000,000 ns.
            m_value = (OcaUint64)Module1.CreateTimeOffset((UInt32)timeSpan.Days, (byte)timeSpan.Hours, (byte)timeSpan.Minutes, (byte)timeSpan.Seconds, (UInt32)(timeSpan.Ticks % 10000000L * 100L));
        }
        // Parsing and Formatting
        public static OcaTimeOffset Parse(string s, IFormatProvider formatProvider) { return new OcaTimeOffset { m_value = OcaUint64.Parse(s, formatProvider) }; }
        /// <summary>
        /// result is set even when parsing fails, so check the returned bool first.
        /// </summary>
        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaTimeOffset result) { OcaUint64 v = (OcaUint64)0ul; var r = OcaUint64.TryParse(s, formatProvider, out v); result = new OcaTimeOffset { m_value = v }; return r; }
        public override string ToString() { return m_value.ToString(); }
        public string ToString(IFormatProvider formatProvider) { return m_value.ToString(formatProvider); }
        public string ToString(String format, IFormatProvider formatProvider) { return m_value.ToString(format, formatProvider); }
        // Comparison
        public bool Equals(OcaTimeOffset other) { return m_value.Equals(other.m_value); }
        public override int GetHashCode() { return m_value.GetHashCode(); }
        public static bool operator ==(OcaTimeOffset lhs, OcaTimeOffset rhs) { return lhs.m_value == rhs.m_value; }
        public static bool operator !=(OcaTimeOffset lhs, OcaTimeOffset rhs) { return lhs.m_value != rhs.m_value; }
    }

}
