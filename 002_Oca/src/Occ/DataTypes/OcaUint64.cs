using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes {

    /// <summary>
    /// Represents an unsigned 64 bit integral value.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{" + nameof(m_value) + "}")]
    public struct OcaUint64 :
        IFormattable,
        IComparable<OcaUint64>, IEquatable<OcaUint64> {

        // Cast operator
        public static explicit operator OcaUint64(ulong value) {
            // Every ulong is accepted unchanged.
            OcaUint64 coercedValue = new OcaUint64(value);
            return coercedValue;
        }

        // Cast operator
        public static implicit operator ulong(OcaUint64 value) {
            return value.m_value;
        }

        /// <summary>
        /// Converts a string to its `OcaUint64` equivalent.
        /// </summary>
        /// <param name="s">A string representing the number to convert.</param>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information about `s`.
        /// </param>
        /// <returns>
        /// An `OcaUint64` equivalent of the number contained in `s` as specified by `formatProvider`.
        /// </returns>
        public static OcaUint64 Parse(string s, IFormatProvider formatProvider) {
            OcaUint64 result;
            // Values above 18446744073709551615 throw OverflowException; a null string throws
            // ArgumentNullException.
            result.m_value =
                UInt64.Parse(s, NumberStyles.Integer, formatProvider);
            return result;
        }

        /// <summary>
        /// Tries to convert a string to its `OcaUint64` equivalent.
        /// </summary>
        /// <param name="s">A string representing the number to convert.</param>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information about `s`.
        /// </param>
        /// <param name="result">
        /// An `OcaUint64` containing the parsed value if parsing succeeded, or
        /// zero if parsing failed.
        /// </param>
        /// <returns>
        /// 'true' if conversion succeeded; otherwise, 'false'.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TryParse(
            string s, IFormatProvider formatProvider, out OcaUint64 result) {

            // Left as zero by UInt64.TryParse when parsing fails.
            UInt64 tempResult = 0;
            bool conversionSucceeded =
                UInt64.TryParse(s, NumberStyles.Integer, formatProvider, out tempResult);
            OcaUint64 temp;
            temp.m_value = tempResult;
            result = temp;
            return conversionSucceeded;
        }

        public void Increment() {
            // Wraps in an unchecked context: ulong.MaxValue incremented becomes 0.
            m_value = (ulong)(m_value + 1);
        }

        public void Decrement() {
            // 0 decremented becomes ulong.MaxValue.
            m_value = (ulong)(m_value - 1);
        }

        public void Add(OcaUint64 value) {
            m_value = (ulong)(m_value + value.m_value);
        }

        public void Subtract(OcaUint64 value) {
            // 5 - 10 stores 2^64 - 5.
            m_value = (ulong)(m_value - value.m_value);
        }

        public void Multiply(OcaUint64 value) {
            // 2^32 * 2^32 stores 0, the low 64 bits of 2^64.
            m_value = (ulong)(m_value * value.m_value);
        }

        public void Divide(OcaUint64 value) {
            // A zero divisor throws DivideByZeroException.
            m_value = (ulong)(m_value / value.m_value);
        }

        public void Mod(OcaUint64 value) {
            m_value = (ulong)(m_value % value.m_value);
        }

        override public string ToString() {
            return m_value.ToString();
        }

        public string ToString(IFormatProvider formatProvider) {
            return m_value.ToString(formatProvider);
        }

        public string ToString(string format, IFormatProvider formatProvider) {
            return m_value.ToString(format, formatProvider);
        }

        public int CompareTo(OcaUint64 other) {
            return m_value.CompareTo(other.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaUint64 other) {
            return m_value.Equals(other.m_value);
        }

        public override int GetHashCode() {
            return m_value.GetHashCode();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaUint64 lhs, OcaUint64 rhs) {
            return lhs.m_value == rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaUint64 lhs, OcaUint64 rhs) {
            return lhs.m_value != rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <(OcaUint64 lhs, OcaUint64 rhs) {
            return lhs.m_value < rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <=(OcaUint64 lhs, OcaUint64 rhs) {
            return lhs.m_value <= rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >(OcaUint64 lhs, OcaUint64 rhs) {
            return lhs.m_value > rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >=(OcaUint64 lhs, OcaUint64 rhs) {
            return lhs.m_value >= rhs.m_value;
        }

        public static OcaUint64 operator ++(OcaUint64 value) {
            // Wraps at the maximum; only the returned value reaches the caller.
            ulong temp = (ulong)(value.m_value + 1);
            value.m_value = temp;
            OcaUint64 result;
            result.m_value = temp;
            return result;
        }

        public static OcaUint64 operator --(OcaUint64 value) {
            ulong temp = (ulong)(value.m_value - 1);
            value.m_value = temp;
            OcaUint64 result;
            result.m_value = temp;
            return result;
        }

        public static OcaUint64 operator +(OcaUint64 lhs, OcaUint64 rhs) {
            OcaUint64 result;
            // Wraps modulo 2^64 unless checked arithmetic is enabled for the project.
            result.m_value = (ulong)(lhs.m_value + rhs.m_value);
            return result;
        }

        public static OcaUint64 operator -(OcaUint64 lhs, OcaUint64 rhs) {
            OcaUint64 result;
            result.m_value = (ulong)(lhs.m_value - rhs.m_value);
            return result;
        }

        public static OcaUint64 operator *(OcaUint64 lhs, OcaUint64 rhs) {
            OcaUint64 result;
            result.m_value = (ulong)(lhs.m_value * rhs.m_value);
            return result;
        }

        public static OcaUint64 operator /(OcaUint64 lhs, OcaUint64 rhs) {
            OcaUint64 result;
            // A zero rhs throws DivideByZeroException.
            result.m_value = (ulong)(lhs.m_value / rhs.m_value);
            return result;
        }

        public static OcaUint64 operator %(OcaUint64 lhs, OcaUint64 rhs) {
            OcaUint64 result;
            result.m_value = (ulong)(lhs.m_value % rhs.m_value);
            return result;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">The underlying value of this instance.</param>
        /// <remarks>This constructor is non-public in order to emulate coercion.</remarks>
        OcaUint64(ulong value) {
			m_value = value;
		}

		/// <summary>
		/// The only field, so the default value is zero.
		/// </summary>
		ulong m_value;
    }
}
