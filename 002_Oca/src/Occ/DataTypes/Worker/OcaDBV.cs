/*
 * Gives this decibel quantity a struct type of its own around a single OcaDB field. Conversion,
 * parsing, formatting, comparison and hashing are all passed on to that field. A value goes in
 * through the explicit float cast, Parse or TryParse, and comes out through the implicit float
 * cast or ToString. A round trip through float therefore runs float to OcaDB to float.
 */
using System;

namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>
    /// A  unit of voltage ratio --- 1 dB is the same as  1 / 8.69 NEPER
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{m_value.m_value.m_value}")]
    public struct OcaDBV : IFormattable, IComparable<OcaDBV>, IEquatable<OcaDBV>
    {
        /// <summary>
        /// A bare float must be cast on purpose. The actual float to OcaDB conversion happens in
        /// the private float constructor below.
        /// </summary>
        public static explicit operator OcaDBV(float value)
        {
            var result = new OcaDBV(value);

            return result;
        }

        /// <summary>
        /// Relies on OcaDB's own conversion to float, so the result is whatever that conversion
        /// yields for the wrapped value.
        /// </summary>
        public static implicit operator float(OcaDBV value)
        {
            return value.m_value;
        }

        public static OcaDBV Parse(string s, IFormatProvider formatProvider)
        {
            var m_value = OcaDB.Parse(s, formatProvider);

            return new OcaDBV { m_value = m_value };
        }

        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaDBV result)
        {
            OcaDB m_value;
            var success = OcaDB.TryParse(s, formatProvider, out m_value);
            // On failure, result still wraps whatever OcaDB.TryParse left in its out value, so
            // callers must check the returned flag before using result.
            result = new OcaDBV { m_value = m_value };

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

        public int CompareTo(OcaDBV other)
        {
            // Ordering, equality and hashing all defer to OcaDB, so two OcaDBV values compare
            // equal exactly when their wrapped OcaDB values do.
            return m_value.CompareTo(other.m_value);
        }

        public bool Equals(OcaDBV other)
        {
            return m_value.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            return m_value.GetHashCode();
        }

        public static bool operator <(OcaDBV lhs, OcaDBV rhs)
        {
            return lhs.m_value < rhs.m_value;
        }

        public static bool operator <=(OcaDBV lhs, OcaDBV rhs)
        {
            return lhs.m_value <= rhs.m_value;
        }

        public static bool operator >(OcaDBV lhs, OcaDBV rhs)
        {
            return lhs.m_value > rhs.m_value;
        }

        public static bool operator >=(OcaDBV lhs, OcaDBV rhs)
        {
            return lhs.m_value >= rhs.m_value;
        }

        private OcaDBV(OcaDB value)
        {
            this.m_value = value;
        }

        private OcaDBV(float value)
        {
            // Uses OcaDB's explicit conversion from float; any range handling is up to that
            // conversion.
            this.m_value = (OcaDB)value;
        }

        private OcaDB m_value;
    }
}
