using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes {

    /// <summary>
    /// Represents an unsigned 32 bit integral value.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{" + nameof(m_value) + "}")]
    public struct OcaUint32 :
        IFormattable,
        IComparable<OcaUint32>, IEquatable<OcaUint32> {

        // Cast operator
        public static explicit operator OcaUint32(uint value) {
            // Every uint is accepted unchanged.
            OcaUint32 coercedValue = new OcaUint32(value);
            return coercedValue;
        }

        // Cast operator
        public static implicit operator uint(OcaUint32 value) {
            return value.m_value;
        }

        /// <summary>
        /// Converts a string to its `OcaUint32` equivalent.
        /// </summary>
        /// <param name="s">A string representing the number to convert.</param>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information about `s`.
        /// </param>
        /// <returns>
        /// An `OcaUint32` equivalent of the number contained in `s` as specified by `formatProvider`.
        /// </returns>
        public static OcaUint32 Parse(string s, IFormatProvider formatProvider) {
            OcaUint32 result;
            // Values above 4294967295 throw OverflowException; a null string throws
            // ArgumentNullException.
            result.m_value = UInt32.Parse(s, NumberStyles.Integer, formatProvider);
            return result;
        }

        /// <summary>
        /// Tries to convert a string to its `OcaUint32` equivalent.
        /// </summary>
        /// <param name="s">A string representing the number to convert.</param>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information about `s`.
        /// </param>
        /// <param name="result">
        /// An `OcaUint32` containing the parsed value if parsing succeeded, or
        /// zero if parsing failed.
        /// </param>
        /// <returns>
        /// 'true' if conversion succeeded; otherwise, 'false'.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TryParse(
            string s, IFormatProvider formatProvider, out OcaUint32 result) {
            // Left as zero by UInt32.TryParse when parsing fails.
            UInt32 tempResult = 0;
            bool conversionSucceeded =
                UInt32.TryParse(s, NumberStyles.Integer, formatProvider, out tempResult);
            OcaUint32 temp;
            temp.m_value = tempResult;
            result = temp;
            return conversionSucceeded;
        }

        public void Increment() {
            // uint arithmetic is already 32-bit, so the cast is a no-op; wrapping comes from the
            // unchecked context, 4294967295 + 1 giving 0.
            m_value = (uint)(m_value + 1);
        }

        public void Decrement() {
            // 0 decremented becomes 4294967295.
            m_value = (uint)(m_value - 1);
        }

        public void Add(OcaUint32 value) {
            m_value = (uint)(m_value + value.m_value);
        }

        public void Subtract(OcaUint32 value) {
            // 5 - 10 stores 4294967291.
            m_value = (uint)(m_value - value.m_value);
        }

        public void Multiply(OcaUint32 value) {
            // 65536 * 65536 stores 0, the low 32 bits of 2^32.
            m_value = (uint)(m_value * value.m_value);
        }

        public void Divide(OcaUint32 value) {
            // A zero divisor throws DivideByZeroException.
            m_value = (uint)(m_value / value.m_value);
        }

        public void Mod(OcaUint32 value) {
            m_value = (uint)(m_value % value.m_value);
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

        public int CompareTo(OcaUint32 other) {
            return m_value.CompareTo(other.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaUint32 other) {
            return m_value.Equals(other.m_value);
        }

        public override int GetHashCode() {
            return m_value.GetHashCode();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaUint32 lhs, OcaUint32 rhs) {
            return lhs.m_value == rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaUint32 lhs, OcaUint32 rhs) {
            return lhs.m_value != rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <(OcaUint32 lhs, OcaUint32 rhs) {
            return lhs.m_value < rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <=(OcaUint32 lhs, OcaUint32 rhs) {
            return lhs.m_value <= rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >(OcaUint32 lhs, OcaUint32 rhs) {
            return lhs.m_value > rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >=(OcaUint32 lhs, OcaUint32 rhs) {
            return lhs.m_value >= rhs.m_value;
        }

        public static OcaUint32 operator ++(OcaUint32 value) {
            // Wraps at the maximum; only the returned value reaches the caller.
            uint temp = (uint)(value.m_value + 1);
            value.m_value = temp;
            OcaUint32 result;
            result.m_value = temp;
            return result;
        }

        public static OcaUint32 operator --(OcaUint32 value) {
            uint temp = (uint)(value.m_value - 1);
            value.m_value = temp;
            OcaUint32 result;
            result.m_value = temp;
            return result;
        }

        public static OcaUint32 operator +(OcaUint32 lhs, OcaUint32 rhs) {
            OcaUint32 result;
            // Wraps modulo 2^32 unless the project compiles with checked arithmetic, in which case
            // OverflowException is thrown.
            result.m_value = (uint)(lhs.m_value + rhs.m_value);
            return result;
        }

        public static OcaUint32 operator -(OcaUint32 lhs, OcaUint32 rhs) {
            OcaUint32 result;
            result.m_value = (uint)(lhs.m_value - rhs.m_value);
            return result;
        }

        public static OcaUint32 operator *(OcaUint32 lhs, OcaUint32 rhs) {
            OcaUint32 result;
            result.m_value = (uint)(lhs.m_value * rhs.m_value);
            return result;
        }

        public static OcaUint32 operator /(OcaUint32 lhs, OcaUint32 rhs) {
            OcaUint32 result;
            // A zero rhs throws DivideByZeroException.
            result.m_value = (uint)(lhs.m_value / rhs.m_value);
            return result;
        }

        public static OcaUint32 operator %(OcaUint32 lhs, OcaUint32 rhs) {
            OcaUint32 result;
            result.m_value = (uint)(lhs.m_value % rhs.m_value);
            return result;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">The underlying value of this instance.</param>
        /// <remarks>This constructor is non-public in order to emulate coercion.</remarks>
        OcaUint32(uint value) {
			m_value = value;
		}

		/// <summary>
		/// The only field, so the default value is zero.
		/// </summary>
		uint m_value;
    }
}
