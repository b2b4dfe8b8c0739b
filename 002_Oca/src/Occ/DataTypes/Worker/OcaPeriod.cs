using System;

namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>
    /// A unit of time --- defined as the INVERSE of a FREQUENCY
    /// Whereas FREQUENCY is defined as cycles per second or hertz,
    /// PERIOD is defined as seconds per cycle
    /// (for example, PERIOD is equal to 1/FREQUENCY).
    /// For OCP.1, PERIOD has units of milliseconds.
    /// Since a FREQUENCY cannot be negative or zero,
    /// PERIOD is always greater than zero
    /// and is necessarily finite.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{m_value.m_value}")]
    public struct OcaPeriod : IFormattable, IComparable<OcaPeriod>, IEquatable<OcaPeriod>
    {
        /// <summary>
        /// Explicit because a bare uint has no unit; converting back to uint is implicit.
        /// </summary>
        public static explicit operator OcaPeriod(uint value)
        {
            var result = new OcaPeriod(value);

            return result;
        }

        public static implicit operator uint(OcaPeriod value)
        {
            return value.m_value;
        }

        public static OcaPeriod Parse(string s, IFormatProvider formatProvider)
        {
            var m_value = OcaUint32.Parse(s, formatProvider);

            return new OcaPeriod { m_value = m_value };
        }

        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaPeriod result)
        {
            OcaUint32 m_value;
            var success = OcaUint32.TryParse(s, formatProvider, out m_value);
            // Filled in even on failure, so rely on the returned flag.
            result = new OcaPeriod { m_value = m_value };

            return success;
        }

        public override string ToString()
        {
            return m_value.ToString();
        }

        public string ToString(IFormatProvider formatProvider)
        {
            return m_value.ToString(formatProvider);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return m_value.ToString(format, formatProvider);
        }

        public int CompareTo(OcaPeriod other)
        {
            return m_value.CompareTo(other.m_value);
        }

        public bool Equals(OcaPeriod other)
        {
            return m_value.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            return m_value.GetHashCode();
        }

        /// <summary>
        /// Unlike the float-based types, this one also defines == and != by comparing the stored
        /// values directly.
        /// </summary>
        public static bool operator ==(OcaPeriod lhs, OcaPeriod rhs)
        {
            return lhs.m_value == rhs.m_value;
        }

        public static bool operator !=(OcaPeriod lhs, OcaPeriod rhs)
        {
            return lhs.m_value != rhs.m_value;
        }

        public static bool operator <(OcaPeriod lhs, OcaPeriod rhs)
        {
            return lhs.m_value < rhs.m_value;
        }

        public static bool operator <=(OcaPeriod lhs, OcaPeriod rhs)
        {
            return lhs.m_value <= rhs.m_value;
        }

        public static bool operator >(OcaPeriod lhs, OcaPeriod rhs)
        {
            return lhs.m_value > rhs.m_value;
        }

        public static bool operator >=(OcaPeriod lhs, OcaPeriod rhs)
        {
            return lhs.m_value >= rhs.m_value;
        }

        private OcaPeriod(OcaUint32 value)
        {
            this.m_value = value;
        }

        private OcaPeriod(uint value)
        {
            // Goes through OcaUint32's explicit cast from uint.
            this.m_value = (OcaUint32)value;
        }

        private OcaUint32 m_value;
    }
}
