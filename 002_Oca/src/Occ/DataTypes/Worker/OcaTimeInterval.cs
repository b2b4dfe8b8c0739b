/*
 * Represents a time interval in seconds as a struct wrapping one OcaFloat32 field. It converts
 * explicitly from float and implicitly back to float. Parse and TryParse read it from text, and
 * the ToString overloads write it out. Comparison, equality and hashing all defer to the wrapped
 * OcaFloat32, so two intervals behave exactly as their stored floats do.
 */
using System;

namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>
    /// measured time  in seconds
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{m_value.m_value}")]
    public struct OcaTimeInterval : IFormattable, IComparable<OcaTimeInterval>, IEquatable<OcaTimeInterval>
    {
        /// <summary>
        /// Explicit, so a float must be cast on purpose to become an interval. The private float
        /// constructor performs the OcaFloat32 conversion.
        /// </summary>
        public static explicit operator OcaTimeInterval(float value)
        {
            var result = new OcaTimeInterval(value);

            return result;
        }

        /// <summary>
        /// Returns the wrapped value through OcaFloat32's conversion to float, so no unit scaling
        /// happens here.
        /// </summary>
        public static implicit operator float(OcaTimeInterval value)
        {
            return value.m_value;
        }

        public static OcaTimeInterval Parse(string s, IFormatProvider formatProvider)
        {
            var m_value = OcaFloat32.Parse(s, formatProvider);

            return new OcaTimeInterval { m_value = m_value };
        }

        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaTimeInterval result)
        {
            OcaFloat32 m_value;
            var success = OcaFloat32.TryParse(s, formatProvider, out m_value);
            // result is assigned even when parsing fails, holding OcaFloat32.TryParse's out value.
            // Only the returned flag says whether it is valid.
            result = new OcaTimeInterval { m_value = m_value };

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

        public int CompareTo(OcaTimeInterval other)
        {
            // Ordering comes from OcaFloat32.CompareTo, and the relational operators below compare
            // the same field.
            return m_value.CompareTo(other.m_value);
        }

        public bool Equals(OcaTimeInterval other)
        {
            // Equal exactly when the wrapped values are equal. GetHashCode reads the same field,
            // so equal intervals hash alike.
            return m_value.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            return m_value.GetHashCode();
        }

        public static bool operator <(OcaTimeInterval lhs, OcaTimeInterval rhs)
        {
            return lhs.m_value < rhs.m_value;
        }

        public static bool operator <=(OcaTimeInterval lhs, OcaTimeInterval rhs)
        {
            return lhs.m_value <= rhs.m_value;
        }

        public static bool operator >(OcaTimeInterval lhs, OcaTimeInterval rhs)
        {
            return lhs.m_value > rhs.m_value;
        }

        public static bool operator >=(OcaTimeInterval lhs, OcaTimeInterval rhs)
        {
            return lhs.m_value >= rhs.m_value;
        }

        private OcaTimeInterval(OcaFloat32 value)
        {
            this.m_value = value;
        }

        private OcaTimeInterval(float value)
        {
            // Relies on OcaFloat32's explicit conversion from float; any range handling is up to
            // that conversion.
            this.m_value = (OcaFloat32)value;
        }

        private OcaFloat32 m_value;
    }
}
