using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes {

    /// <summary>
    /// Represents an unsigned 16 bit integral value.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{" + nameof(m_value) + "}")]
    public struct OcaUint16 :
        IFormattable,
        IComparable<OcaUint16>, IEquatable<OcaUint16> {

        // Cast operator
        public static explicit operator OcaUint16(ushort value) {
            // Every ushort is accepted unchanged; this cast is the public way to create a non-zero
            // value.
            OcaUint16 coercedValue = new OcaUint16(value);
            return coercedValue;
        }

        // Cast operator
        public static implicit operator ushort(OcaUint16 value) {
            return value.m_value;
        }

        /// <summary>
        /// Converts a string to its `OcaUint16` equivalent.
        /// </summary>
        /// <param name="s">A string representing the number to convert.</param>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information about `s`.
        /// </param>
        /// <returns>
        /// An `OcaUint16` equivalent of the number contained in `s` as specified by `formatProvider`.
        /// </returns>
        public static OcaUint16 Parse(string s, IFormatProvider formatProvider) {
            OcaUint16 result;
            // Values above 65535 throw OverflowException; a null string throws
            // ArgumentNullException.
            result.m_value =
                UInt16.Parse(s, NumberStyles.Integer, formatProvider);
            return result;
        }

        /// <summary>
        /// Tries to convert a string to its `OcaUint16` equivalent.
        /// </summary>
        /// <param name="s">A string representing the number to convert.</param>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information about `s`.
        /// </param>
        /// <param name="result">
        /// An `OcaUint16` containing the parsed value if parsing succeeded, or
        /// zero if parsing failed.
        /// </param>
        /// <returns>
        /// 'true' if conversion succeeded; otherwise, 'false'.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TryParse(
            string s, IFormatProvider formatProvider, out OcaUint16 result) {
            // UInt16.TryParse leaves zero here on failure, giving the documented zero result.
            UInt16 tempResult = 0;
            bool conversionSucceeded =
                UInt16.TryParse(s, NumberStyles.Integer, formatProvider, out tempResult);
            OcaUint16 temp;
            temp.m_value = tempResult;
            result = temp;
            return conversionSucceeded;
        }

        public void Increment() {
            // Wraps in an unchecked context: 65535 incremented becomes 0.
            m_value = (ushort)(m_value + 1);
        }

        public void Decrement() {
            m_value = (ushort)(m_value - 1);
        }

        public void Add(OcaUint16 value) {
            // Computed as int and truncated: 60000 + 10000 stores 4464.
            m_value = (ushort)(m_value + value.m_value);
        }

        public void Subtract(OcaUint16 value) {
            // Wraps modulo 65536: 5 - 10 stores 65531.
            m_value = (ushort)(m_value - value.m_value);
        }

        public void Multiply(OcaUint16 value) {
            // 300 * 300 = 90000 stores 24464, the low 16 bits.
            m_value = (ushort)(m_value * value.m_value);
        }

        public void Divide(OcaUint16 value) {
            // A zero divisor throws DivideByZeroException.
            m_value = (ushort)(m_value / value.m_value);
        }

        public void Mod(OcaUint16 value) {
            m_value = (ushort)(m_value % value.m_value);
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

        public int CompareTo(OcaUint16 other) {
            return m_value.CompareTo(other.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaUint16 other) {
            return m_value.Equals(other.m_value);
        }

        public override int GetHashCode() {
            return m_value.GetHashCode();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaUint16 lhs, OcaUint16 rhs) {
            return lhs.m_value == rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaUint16 lhs, OcaUint16 rhs) {
            return lhs.m_value != rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <(OcaUint16 lhs, OcaUint16 rhs) {
            return lhs.m_value < rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <=(OcaUint16 lhs, OcaUint16 rhs) {
            return lhs.m_value <= rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >(OcaUint16 lhs, OcaUint16 rhs) {
            return lhs.m_value > rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >=(OcaUint16 lhs, OcaUint16 rhs) {
            return lhs.m_value >= rhs.m_value;
        }

        public static OcaUint16 operator ++(OcaUint16 value) {
            // Wraps at 65535; assigning the copied parameter has no effect outside, only the
            // return value is used.
            ushort temp = (ushort)(value.m_value + 1);
            value.m_value = temp;
            OcaUint16 result;
            result.m_value = temp;
            return result;
        }

        public static OcaUint16 operator --(OcaUint16 value) {
            ushort temp = (ushort)(value.m_value - 1);
            value.m_value = temp;
            OcaUint16 result;
            result.m_value = temp;
            return result;
        }

        public static OcaUint16 operator +(OcaUint16 lhs, OcaUint16 rhs) {
            OcaUint16 result;
            // The int sum is truncated, so results wrap modulo 65536.
            result.m_value = (ushort)(lhs.m_value + rhs.m_value);
            return result;
        }

        public static OcaUint16 operator -(OcaUint16 lhs, OcaUint16 rhs) {
            OcaUint16 result;
            // 0 - 1 gives 65535.
            result.m_value = (ushort)(lhs.m_value - rhs.m_value);
            return result;
        }

        public static OcaUint16 operator *(OcaUint16 lhs, OcaUint16 rhs) {
            OcaUint16 result;
            result.m_value = (ushort)(lhs.m_value * rhs.m_value);
            return result;
        }

        public static OcaUint16 operator /(OcaUint16 lhs, OcaUint16 rhs) {
            OcaUint16 result;
            // A zero rhs throws DivideByZeroException.
            result.m_value = (ushort)(lhs.m_value / rhs.m_value);
            return result;
        }

        public static OcaUint16 operator %(OcaUint16 lhs, OcaUint16 rhs) {
            OcaUint16 result;
            result.m_value = (ushort)(lhs.m_value % rhs.m_value);
            return result;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">The underlying value of this instance.</param>
        /// <remarks>This constructor is non-public in order to emulate coercion.</remarks>
        OcaUint16(ushort value) {
			m_value = value;
		}

		/// <summary>
		/// The only field, so the default value is zero.
		/// </summary>
		ushort m_value;
    }
}
