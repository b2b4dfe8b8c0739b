/*
 * Holds one OcaDB and exposes it as a distinct decibel type. Every member forwards to that field,
 * so parsing, formatting, comparison and hashing behave exactly as they do for OcaDB. Values are
 * created with the explicit float cast, Parse or TryParse, and read with the implicit float cast
 * or ToString.
 */
using System;

namespace Oca.Occ.DataTypes.Worker
{
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{m_value.m_value.m_value}")]
    public struct OcaDBz : IFormattable, IComparable<OcaDBz>, IEquatable<OcaDBz>
    {
        public static explicit operator OcaDBz(float value)
        {
            var result = new OcaDBz(value);

            return result;
        }

        /// <summary>
        /// Goes through OcaDB's own conversion to float; no separate float is stored.
        /// </summary>
        public static implicit operator float(OcaDBz value)
        {
            return value.m_value;
        }

        public static OcaDBz Parse(string s, IFormatProvider formatProvider)
        {
            var m_value = OcaDB.Parse(s, formatProvider);

            return new OcaDBz { m_value = m_value };
        }

        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaDBz result)
        {
            OcaDB m_value;
            var success = OcaDB.TryParse(s, formatProvider, out m_value);
            // result is set whether or not parsing succeeds, so callers must test the returned
            // flag before trusting it.
            result = new OcaDBz { m_value = m_value };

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

        public int CompareTo(OcaDBz other)
        {
            // Ordering comes entirely from OcaDB.CompareTo. The four relational operators below
            // use the wrapped values the same way.
            return m_value.CompareTo(other.m_value);
        }

        public bool Equals(OcaDBz other)
        {
            return m_value.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            // Hashes the wrapped field, matching Equals, so equal OcaDBz values produce equal hash
            // codes.
            return m_value.GetHashCode();
        }

        public static bool operator <(OcaDBz lhs, OcaDBz rhs)
        {
            return lhs.m_value < rhs.m_value;
        }

        public static bool operator <=(OcaDBz lhs, OcaDBz rhs)
        {
            return lhs.m_value <= rhs.m_value;
        }

        public static bool operator >(OcaDBz lhs, OcaDBz rhs)
        {
            return lhs.m_value > rhs.m_value;
        }

        public static bool operator >=(OcaDBz lhs, OcaDBz rhs)
        {
            return lhs.m_value >= rhs.m_value;
        }

        private OcaDBz(OcaDB value)
        {
            this.m_value = value;
        }

        private OcaDBz(float value)
        {
            this.m_value = (OcaDB)value;
        }

        private OcaDB m_value;
    }
}
