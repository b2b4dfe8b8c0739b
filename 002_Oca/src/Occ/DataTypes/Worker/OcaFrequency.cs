/*
 * Gives frequencies a type of their own around a single OcaFloat32 field. Construction, float
 * conversion, parsing, formatting, comparison and hashing all forward to that field.
 * OcaFrequencyResponse uses this struct as its dictionary key, so Equals and GetHashCode must both
 * come from the same wrapped value.
 */
using System;

namespace Oca.Occ.DataTypes.Worker
{
    /// <summary>
    /// A unit of frequency
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("{m_value.m_value}")]
    public struct OcaFrequency : IFormattable, IComparable<OcaFrequency>, IEquatable<OcaFrequency>
    {
        /// <summary>
        /// Explicit, so a plain float becomes a frequency only by a deliberate cast. The private
        /// constructor does the OcaFloat32 conversion.
        /// </summary>
        public static explicit operator OcaFrequency(float value)
        {
            var result = new OcaFrequency(value);

            return result;
        }

        /// <summary>
        /// Uses OcaFloat32's conversion to float.
        /// </summary>
        public static implicit operator float(OcaFrequency value)
        {
            return value.m_value;
        }

        public static OcaFrequency Parse(string s, IFormatProvider formatProvider)
        {
            var m_value = OcaFloat32.Parse(s, formatProvider);

            return new OcaFrequency { m_value = m_value };
        }

        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaFrequency result)
        {
            OcaFloat32 m_value;
            var success = OcaFloat32.TryParse(s, formatProvider, out m_value);
            // On failure, result wraps whatever OcaFloat32.TryParse put in its out value, so the
            // returned flag must be checked first.
            result = new OcaFrequency { m_value = m_value };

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

        public int CompareTo(OcaFrequency other)
        {
            return m_value.CompareTo(other.m_value);
        }

        public bool Equals(OcaFrequency other)
        {
            // Dictionary lookups in OcaFrequencyResponse go through this IEquatable overload and
            // GetHashCode. Two frequencies count as the same key only when their OcaFloat32 values
            // are equal.
            return m_value.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            return m_value.GetHashCode();
        }

        public static bool operator <(OcaFrequency lhs, OcaFrequency rhs)
        {
            return lhs.m_value < rhs.m_value;
        }

        public static bool operator <=(OcaFrequency lhs, OcaFrequency rhs)
        {
            return lhs.m_value <= rhs.m_value;
        }

        public static bool operator >(OcaFrequency lhs, OcaFrequency rhs)
        {
            return lhs.m_value > rhs.m_value;
        }

        public static bool operator >=(OcaFrequency lhs, OcaFrequency rhs)
        {
            return lhs.m_value >= rhs.m_value;
        }

        private OcaFrequency(OcaFloat32 value)
        {
            this.m_value = value;
        }

        private OcaFrequency(float value)
        {
            // Relies on OcaFloat32's explicit conversion from float.
            this.m_value = (OcaFloat32)value;
        }

        private OcaFloat32 m_value;
    }
}
