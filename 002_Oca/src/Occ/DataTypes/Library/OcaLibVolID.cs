/*
 * A value type that wraps one OcaUint32 and forwards conversions, parsing, formatting, equality
 * and hashing to it. The only state is m_value, so a default OcaLibVolID holds a default
 * OcaUint32. An ID converts to uint implicitly, but a uint becomes an ID only through an explicit
 * cast.
 */
#region Oca.Occ.DataTypes.Library

namespace Oca.Occ.DataTypes.Library
{
    using System;

    /// <summary>
    /// The debugger shows the inner field of the wrapped OcaUint32 instead of calling ToString.
    /// </summary>
    [global::System.Serializable()]
    [global::System.Diagnostics.DebuggerDisplay("{m_value.m_value}")]
    public struct OcaLibVolID : global::System.IFormattable, global::System.IEquatable<global::Oca.Occ.DataTypes.Library.OcaLibVolID>
    {
        /// <summary>
        /// Goes through the private uint constructor, which casts the value to OcaUint32.
        /// </summary>
        public static explicit operator Oca.Occ.DataTypes.Library.OcaLibVolID(uint value)
        {
            var @ret = new global::Oca.Occ.DataTypes.Library.OcaLibVolID((global::System.UInt32)value);
            return @ret;
        }

        /// <summary>
        /// Implicit, so code such as OcaLibVolIdentifier's (UInt32)(id) can pass an ID wherever a
        /// uint is needed.
        /// </summary>
        public static implicit operator uint(Oca.Occ.DataTypes.Library.OcaLibVolID value)
        {
            return (uint)value.m_value;
        }

        /// <summary>
        /// Any exception from OcaUint32.Parse propagates unchanged. ret is fully assigned through
        /// its only field before it is returned.
        /// </summary>
        public static global::Oca.Occ.DataTypes.Library.OcaLibVolID Parse(global::System.String s, global::System.IFormatProvider formatProvider)
        {
            OcaLibVolID ret;
            OcaUint32 val = OcaUint32.Parse(s, formatProvider);
            ret.m_value = val;
            return ret;
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool TryParse(global::System.String s, global::System.IFormatProvider formatProvider, out OcaLibVolID result)
        {
            // The zero is replaced by the out argument. On failure, result holds whatever
            // OcaUint32.TryParse left, and the returned flag is the only success signal.
            OcaUint32 val = (OcaUint32)0u;
            var ret = OcaUint32.TryParse(s, formatProvider, out val);
            OcaLibVolID parsed;
            parsed.m_value = val;
            result = parsed;
            return ret;
        }

        public override string ToString()
        {
            return m_value.ToString();
        }

        public string ToString(global::System.IFormatProvider formatProvider)
        {
            return m_value.ToString(formatProvider);
        }

        public string ToString(string format, global::System.IFormatProvider formatProvider)
        {
            return m_value.ToString(format, formatProvider);
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(Oca.Occ.DataTypes.Library.OcaLibVolID other)
        {
            // Equality and hashing both use m_value alone, so IDs that compare equal here hash
            // through the same value.
            return m_value.Equals(other.m_value);
        }
        public override int GetHashCode()
        {
            return m_value.GetHashCode();
        }
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator ==(Oca.Occ.DataTypes.Library.OcaLibVolID lhs, Oca.Occ.DataTypes.Library.OcaLibVolID rhs)
        {
            return lhs.m_value == rhs.m_value;
        }
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator !=(Oca.Occ.DataTypes.Library.OcaLibVolID lhs, Oca.Occ.DataTypes.Library.OcaLibVolID rhs)
        {
            return lhs.m_value != rhs.m_value;
        }

        private OcaLibVolID(OcaUint32 value)
        {
            m_value = value;
        }

        private OcaLibVolID(uint value)
        {
            var x = (OcaUint32)value;
            m_value = x;
        }

        /// <summary>
        /// The whole state of the ID; every member reads or writes only this field.
        /// </summary>
        OcaUint32 m_value;
    }
}

#endregion
