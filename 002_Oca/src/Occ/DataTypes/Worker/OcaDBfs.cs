namespace Oca.Occ.DataTypes.Worker
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Gives full-scale decibel values their own type, built on OcaDB and thus two wrappers deep
    /// over an OcaFloat32. Every operation forwards to the wrapped OcaDB, which in turn forwards to
    /// OcaFloat32, so parsing, formatting, ordering and equality match the underlying float.
    /// Turning a float into this type needs an explicit cast; reading it as float is implicit.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{m_value.m_value.m_value}")]
    public struct OcaDBfs : IFormattable, IComparable<OcaDBfs>, IEquatable<OcaDBfs>
    {
        private OcaDB m_value;
        /// <summary>
        /// Converts through OcaDB's explicit float operator inside the private float constructor.
        /// </summary>
        public static explicit operator OcaDBfs(float value)
        {
            OcaDBfs dbfs = new OcaDBfs(value);
            return dbfs;
        }

        public static implicit operator float(OcaDBfs value)
        {
            // Relies on OcaDB's implicit conversion to float.
            return (float)value.m_value;
        }

        public static OcaDBfs Parse(string s, IFormatProvider formatProvider)
        {
            OcaDBfs dbfs;
            // Parsing is done by OcaDB.Parse, so its errors are OcaFloat32's.
            OcaDB parsed = OcaDB.Parse(s, formatProvider);
            dbfs.m_value = parsed;
            return dbfs;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaDBfs result)
        {
            OcaDB parsed;
            // The wrapped value is kept even when OcaDB.TryParse fails, so result is only
            // meaningful when true is returned.
            bool success = OcaDB.TryParse(s, formatProvider, out parsed);
            OcaDB value = parsed;
            OcaDBfs dbfs = new OcaDBfs {
                m_value = value
            };
            result = dbfs;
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

        public int CompareTo(OcaDBfs other)
        {
            // Ordering passes through OcaDB to OcaFloat32, keeping CompareTo consistent with the
            // operators.
            return this.m_value.CompareTo(other.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaDBfs other)
        {
            return this.m_value.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            return this.m_value.GetHashCode();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <(OcaDBfs lhs, OcaDBfs rhs)
        {
            return (lhs.m_value < rhs.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <=(OcaDBfs lhs, OcaDBfs rhs)
        {
            return (lhs.m_value <= rhs.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >(OcaDBfs lhs, OcaDBfs rhs)
        {
            return (lhs.m_value > rhs.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >=(OcaDBfs lhs, OcaDBfs rhs)
        {
            return (lhs.m_value >= rhs.m_value);
        }

        private OcaDBfs(OcaDB value)
        {
            this.m_value = value;
        }

        private OcaDBfs(float value)
        {
            // Goes through OcaDB's explicit operator, so the float is checked or converted exactly
            // as OcaDB does it.
            OcaDB db = (OcaDB)value;
            this.m_value = db;
        }
    }
}
