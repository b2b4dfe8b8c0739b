/*
 * Wraps one OcaDB field in a separate decibel type. Conversion to and from float, parsing,
 * formatting, ordering and equality pass straight through to that field. Callers build a value
 * with the explicit float cast or by parsing text, and read it back through the implicit float
 * cast or a ToString overload.
 */
using System;

namespace Oca.Occ.DataTypes.Worker
{
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{m_value.m_value.m_value}")]
    public struct OcaDBu : IFormattable, IComparable<OcaDBu>, IEquatable<OcaDBu>
    {
        /// <summary>
        /// Delegates to the private float constructor, which performs the float to OcaDB cast.
        /// </summary>
        public static explicit operator OcaDBu(float value)
        {
            var result = new OcaDBu(value);

            return result;
        }

        public static implicit operator float(OcaDBu value)
        {
            return value.m_value;
        }

        public static OcaDBu Parse(string s, IFormatProvider formatProvider)
        {
            var m_value = OcaDB.Parse(s, formatProvider);

            return new OcaDBu { m_value = m_value };
        }

        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaDBu result)
        {
            OcaDB m_value;
            var success = OcaDB.TryParse(s, formatProvider, out m_value);
            // result is assigned even when parsing fails and then carries OcaDB.TryParse's out
            // value, so only the returned flag tells whether it can be used.
            result = new OcaDBu { m_value = m_value };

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

        public int CompareTo(OcaDBu other)
        {
            return m_value.CompareTo(other.m_value);
        }

        public bool Equals(OcaDBu other)
        {
            // Equal exactly when the wrapped OcaDB values are equal. GetHashCode below reads the
            // same field, so equal values hash alike.
            return m_value.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            return m_value.GetHashCode();
        }

        public static bool operator <(OcaDBu lhs, OcaDBu rhs)
        {
            return lhs.m_value < rhs.m_value;
        }

        public static bool operator <=(OcaDBu lhs, OcaDBu rhs)
        {
            return lhs.m_value <= rhs.m_value;
        }

        public static bool operator >(OcaDBu lhs, OcaDBu rhs)
        {
            return lhs.m_value > rhs.m_value;
        }

        public static bool operator >=(OcaDBu lhs, OcaDBu rhs)
        {
            return lhs.m_value >= rhs.m_value;
        }

        private OcaDBu(OcaDB value)
        {
            this.m_value = value;
        }

        private OcaDBu(float value)
        {
            // Relies on OcaDB's explicit conversion from float.
            this.m_value = (OcaDB)value;
        }

        private OcaDB m_value;
    }
}
