/*
 * Two small serializable value types wrap object numbers. OcaProtoONo holds an OcaUint32 and adds
 * parsing, formatting, equality and ordering. OcaProtoMember holds an OcaProtoONo and passes each
 * operation down to it, but offers only equality and no ordering. Values come in through an
 * explicit UInt32 conversion or Parse, and go out through an implicit UInt32 conversion. Both
 * types treat the number 0 as Invalid.
 */
using System;
using System.Diagnostics;

namespace Oca.Occ.DataTypes.BlockMatrix
{
    [Serializable]
    [DebuggerDisplay("{m_value.m_value}")]
    public struct OcaProtoONo : IFormattable, IComparable<OcaProtoONo>, IEquatable<OcaProtoONo>
    {
        /// <summary>
        /// This is the only state. Every comparison, hash and string is taken from it, so two
        /// instances holding the same OcaUint32 are interchangeable.
        /// </summary>
        private OcaUint32 m_value;

        /// <summary>
        /// A new value built from 0 is returned on each call, so comparing with == against Invalid
        /// is the same as testing for the number 0.
        /// </summary>
        public static OcaProtoONo Invalid { get { return new OcaProtoONo(0); } }
        /// <summary>
        /// Converting in has to be written as a cast, while converting out is implicit, so an
        /// OcaProtoONo can be passed wherever a UInt32 is expected.
        /// </summary>
        public static explicit operator OcaProtoONo(UInt32 value) { return new OcaProtoONo(value); }
        public static implicit operator UInt32(OcaProtoONo value) { return (UInt32)value.m_value; }
        // Parsing and Formatting
        public static OcaProtoONo Parse(string s, IFormatProvider formatProvider) { return new OcaProtoONo { m_value = OcaUint32.Parse(s, formatProvider) }; }
        /// <summary>
        /// result is assigned on both success and failure, wrapping whatever OcaUint32.TryParse
        /// left in v, so check the returned bool before using result.
        /// </summary>
        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaProtoONo result) { OcaUint32 v = (OcaUint32)0u; var r = OcaUint32.TryParse(s, formatProvider, out v); result = new OcaProtoONo { m_value = v }; return r; }
        public override string ToString() { return m_value.ToString(); }
        public string ToString(IFormatProvider formatProvider) { return m_value.ToString(formatProvider); }
        public string ToString(String format, IFormatProvider formatProvider) { return m_value.ToString(format, formatProvider); }
        // Comparison
        public int CompareTo(OcaProtoONo other) { return m_value.CompareTo(other.m_value); }
        public bool Equals(OcaProtoONo other) { return m_value.Equals(other.m_value); }
        public override int GetHashCode() { return m_value.GetHashCode(); }
        public static bool operator ==(OcaProtoONo lhs, OcaProtoONo rhs) { return lhs.m_value == rhs.m_value; }
        public static bool operator !=(OcaProtoONo lhs, OcaProtoONo rhs) { return lhs.m_value != rhs.m_value; }
        public static bool operator <(OcaProtoONo lhs, OcaProtoONo rhs) { return lhs.m_value < rhs.m_value; }
        public static bool operator <=(OcaProtoONo lhs, OcaProtoONo rhs) { return lhs.m_value <= rhs.m_value; }
        public static bool operator >(OcaProtoONo lhs, OcaProtoONo rhs) { return lhs.m_value > rhs.m_value; }
        public static bool operator >=(OcaProtoONo lhs, OcaProtoONo rhs) { return lhs.m_value >= rhs.m_value; }
        // "Private"
        OcaProtoONo(OcaUint32 value) { m_value = value; }
        /// <summary>
        /// Goes through OcaUint32's explicit conversion, so the explicit UInt32 operator and
        /// Invalid both end up here.
        /// </summary>
        OcaProtoONo(UInt32 value)
        {
            OcaUint32 temp_value = (OcaUint32)value;
            m_value = temp_value;
        }

    }

    /// <summary>
    /// This wraps an OcaProtoONo rather than a raw integer, which is why the debugger display
    /// reaches three m_value levels down. It has equality but no ordering operators or CompareTo.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{m_value.m_value.m_value}")]
    public struct OcaProtoMember : IFormattable, IEquatable<OcaProtoMember>
    {
        private OcaProtoONo m_value;

        /// <summary>
        /// Wraps OcaProtoONo.Invalid, so it also holds the number 0.
        /// </summary>
        public static OcaProtoMember Invalid { get { return new OcaProtoMember(OcaProtoONo.Invalid); } }
        public static explicit operator OcaProtoMember(UInt32 value) { return new OcaProtoMember(value); }
        /// <summary>
        /// Relies on OcaProtoONo's implicit UInt32 conversion, so the value passes through both
        /// layers unchanged.
        /// </summary>
        public static implicit operator UInt32(OcaProtoMember value) { return value.m_value; }
        // Parsing and Formatting
        public static OcaProtoMember Parse(string s, IFormatProvider formatProvider) { return new OcaProtoMember { m_value = OcaProtoONo.Parse(s, formatProvider) }; }
        /// <summary>
        /// Works like OcaProtoONo.TryParse: on failure, result still wraps whatever the inner
        /// TryParse wrote to v, and only the returned bool tells success apart.
        /// </summary>
        public static bool TryParse(string s, IFormatProvider formatProvider, out OcaProtoMember result) { OcaProtoONo v = (OcaProtoONo)0u; var r = OcaProtoONo.TryParse(s, formatProvider, out v); result = new OcaProtoMember { m_value = v }; return r; }
        public override string ToString() { return m_value.ToString(); }
        public string ToString(IFormatProvider formatProvider) { return m_value.ToString(formatProvider); }
        public string ToString(String format, IFormatProvider formatProvider) { return m_value.ToString(format, formatProvider); }
        // Comparison
        public bool Equals(OcaProtoMember other) { return m_value.Equals(other.m_value); }
        public override int GetHashCode() { return m_value.GetHashCode(); }
        public static bool operator ==(OcaProtoMember lhs, OcaProtoMember rhs) { return lhs.m_value == rhs.m_value; }
        public static bool operator !=(OcaProtoMember lhs, OcaProtoMember rhs) { return lhs.m_value != rhs.m_value; }
        // "Private"
        OcaProtoMember(OcaProtoONo value) { m_value = value; }
        /// <summary>
        /// Goes through OcaProtoONo's explicit UInt32 operator, which in turn builds the OcaUint32.
        /// </summary>
        OcaProtoMember(UInt32 value)
        {
            OcaProtoONo temp_value = (OcaProtoONo)value;
            m_value = temp_value;
        }
    }
}
