namespace Oca.Occ.DataTypes.Worker
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Gives decibel values their own type over one OcaFloat32, so they are not mixed up with other
    /// float quantities by accident. Creating one from a float needs an explicit cast, while
    /// converting back to float is implicit. Text parsing, formatting, comparison, equality and
    /// hashing all defer to the wrapped OcaFloat32, and OcaDBfs builds on this type for its own
    /// value.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{m_value.m_value}")]
    public struct OcaDB : IFormattable, IComparable<OcaDB>, IEquatable<OcaDB>
    {
        private OcaFloat32 m_value;
        /// <summary>
        /// The cast runs through the private float constructor, which converts to OcaFloat32 first.
        /// </summary>
        public static explicit operator OcaDB(float value)
        {
            OcaDB db = new OcaDB(value);
            return db;
        }

        public static implicit operator float(OcaDB value)
        {
            return (float)value.m_value;
        }

        public static OcaDB Parse(string s, IFormatProvider formatProvider)
        {
            OcaDB db;
            // Any format or range error comes straight from OcaFloat32.Parse.
            OcaFloat32 parsed = OcaFloat32.Parse(s, formatProvider);
            db.m_value = parsed;
            return db;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaDB result)
        {
            OcaFloat32 parsed;
            // On failure the value in parsed is still wrapped into result, so the returned flag is
            // the only reliable signal.
            bool success = OcaFloat32.TryParse(s, formatProvider, out parsed);
            OcaFloat32 value = parsed;
            OcaDB db = new OcaDB {
                m_value = value
            };
            result = db;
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

        public int CompareTo(OcaDB other)
        {
            // CompareTo and the relational operators share the OcaFloat32 ordering, so they never
            // disagree.
            return this.m_value.CompareTo(other.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaDB other)
        {
            return this.m_value.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            return this.m_value.GetHashCode();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <(OcaDB lhs, OcaDB rhs)
        {
            return (lhs.m_value < rhs.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <=(OcaDB lhs, OcaDB rhs)
        {
            return (lhs.m_value <= rhs.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >(OcaDB lhs, OcaDB rhs)
        {
            return (lhs.m_value > rhs.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >=(OcaDB lhs, OcaDB rhs)
        {
            return (lhs.m_value >= rhs.m_value);
        }

        private OcaDB(OcaFloat32 value)
        {
            this.m_value = value;
        }

        private OcaDB(float value)
        {
            OcaFloat32 converted = (OcaFloat32)value;
            this.m_value = converted;
        }
    }
}
