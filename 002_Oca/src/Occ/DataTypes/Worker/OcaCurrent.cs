/*
 * Gives current values their own type around a single OcaFloat32, so they are not interchangeable
 * with other float-based quantities without a conversion. A float becomes a current only through
 * an explicit cast, while reading a current back as float is implicit. Parsing, formatting,
 * ordering, equality and hashing all pass straight through to the wrapped OcaFloat32, so two
 * currents behave exactly as their float values do.
 */
namespace Oca.Occ.DataTypes.Worker
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    [Serializable]
    [DebuggerDisplay("{m_value.m_value}")]
    public struct OcaCurrent : IFormattable, IComparable<OcaCurrent>, IEquatable<OcaCurrent>
    {
        private OcaFloat32 m_value;
        /// <summary>
        /// Explicit, so a plain float becomes a current only when asked; the cast goes through the
        /// private float constructor and its OcaFloat32 conversion.
        /// </summary>
        public static explicit operator OcaCurrent(float value)
        {
            OcaCurrent current = new OcaCurrent(value);
            return current;
        }

        public static implicit operator float(OcaCurrent value)
        {
            return (float)value.m_value;
        }

        public static OcaCurrent Parse(string s, IFormatProvider formatProvider)
        {
            OcaCurrent current;
            // Parse failures come from OcaFloat32.Parse unchanged.
            OcaFloat32 parsed = OcaFloat32.Parse(s, formatProvider);
            current.m_value = parsed;
            return current;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaCurrent result)
        {
            OcaFloat32 parsed;
            // result is built from whatever OcaFloat32.TryParse leaves in parsed, even when
            // parsing fails, so check the return value before using result.
            bool success = OcaFloat32.TryParse(s, formatProvider, out parsed);
            OcaFloat32 value = parsed;
            OcaCurrent current = new OcaCurrent {
                m_value = value
            };
            result = current;
            return success;
        }

        public override string ToString()
        {
            return this.m_value.ToString();
        }

        public string ToString(IFormatProvider formatProvider)
        {
            return this.m_value.ToString(formatProvider);
        }

        public string ToString(string format, IFormatProvider formatProvider)
        {
            return this.m_value.ToString(format, formatProvider);
        }

        public int CompareTo(OcaCurrent other)
        {
            // Ordering is the wrapped OcaFloat32's, so CompareTo and the four operators below
            // always agree.
            return this.m_value.CompareTo(other.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaCurrent other)
        {
            return this.m_value.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            return this.m_value.GetHashCode();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <(OcaCurrent lhs, OcaCurrent rhs)
        {
            return (lhs.m_value < rhs.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <=(OcaCurrent lhs, OcaCurrent rhs)
        {
            return (lhs.m_value <= rhs.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >(OcaCurrent lhs, OcaCurrent rhs)
        {
            return (lhs.m_value > rhs.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >=(OcaCurrent lhs, OcaCurrent rhs)
        {
            return (lhs.m_value >= rhs.m_value);
        }

        private OcaCurrent(OcaFloat32 value)
        {
            this.m_value = value;
        }

        private OcaCurrent(float value)
        {
            OcaFloat32 converted = (OcaFloat32)value;
            this.m_value = converted;
        }
    }
}
