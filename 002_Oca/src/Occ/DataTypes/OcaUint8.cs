using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes {

    /// <summary>
    /// Represents an unsigned 8 bit integral value.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{" + nameof(m_value) + "}")]
    public struct OcaUint8 :
        IFormattable,
        IComparable<OcaUint8>, IEquatable<OcaUint8> {

        // Cast operator
        public static explicit operator OcaUint8(byte value) {
            // The only public way to build a non-zero OcaUint8 from a byte; every byte value is
            // accepted unchanged, so no range check is needed.
            OcaUint8 coercedValue = new OcaUint8(value);
            return coercedValue;
        }

        // Cast operator
        public static implicit operator byte(OcaUint8 value) {
            // Implicit because every OcaUint8 fits in a byte, so the conversion can never lose
            // information.
            return value.m_value;
        }

        /// <summary>
        /// Converts a string to its `OcaUint8` equivalent.
        /// </summary>
        /// <param name="s">A string representing the number to convert.</param>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information about `s`.
        /// </param>
        /// <returns>
        /// An `OcaUint8` equivalent of the number contained in `s` as specified by `formatProvider`.
        /// </returns>
        public static OcaUint8 Parse(string s, IFormatProvider formatProvider) {
            OcaUint8 result;
            // NumberStyles.Integer allows surrounding white space and a leading sign but no
            // thousands separators or hex; values above 255 throw OverflowException and a null
            // string throws ArgumentNullException.
            result.m_value = Byte.Parse(s, NumberStyles.Integer, formatProvider);
            return result;
        }

        /// <summary>
        /// Tries to convert a string to its `OcaUint8` equivalent.
        /// </summary>
        /// <param name="s">A string representing the number to convert.</param>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information about `s`.
        /// </param>
        /// <param name="result">
        /// An `OcaUint8` containing the parsed value if parsing succeeded, or
        /// zero if parsing failed.
        /// </param>
        /// <returns>
        /// 'true' if conversion succeeded; otherwise, 'false'.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TryParse(
            string s, IFormatProvider formatProvider, out OcaUint8 result) {

            // Byte.TryParse sets this to zero on failure, which is why the out value documented as
            // zero on failure holds.
            Byte tempResult = 0;
            bool conversionSucceeded =
                Byte.TryParse(s, NumberStyles.Integer, formatProvider, out tempResult);
            OcaUint8 temp;
            temp.m_value = tempResult;
            result = temp;
            return conversionSucceeded;
        }

        /// <summary>
        /// Increments `this` by 1.
        /// </summary>
		public void Increment() {
            // The cast back to byte wraps in an unchecked context, so 255 incremented becomes 0
            // rather than throwing.
            m_value = (byte)(m_value + 1);
        }

        /// <summary>
        /// Decrements `this` by 1.
        /// </summary>
		public void Decrement() {
            // Wraps the same way: 0 decremented becomes 255.
            m_value = (byte)(m_value - 1);
        }

        /// <summary>
        /// Adds `value` to `this` and stores the result in `this`.
        /// </summary>
        /// <param name="value">The number to add to `this`.</param>
        public void Add(OcaUint8 value) {
            // The sum is computed as int and then truncated, so 200 + 100 = 300 stores 44 (300 -
            // 256).
            m_value = (byte)(m_value + value.m_value);
        }

        /// <summary>
        /// Subtracts `value` from `this` and stores the result in `this`.
        /// </summary>
        /// <param name="value">The number to subtract from `this`.</param>
        public void Subtract(OcaUint8 value) {
            // Subtraction wraps modulo 256: 5 - 10 stores 251.
            m_value = (byte)(m_value - value.m_value);
        }

        /// <summary>
        /// Multiplies `this` by `value` and stores the result in `this`.
        /// </summary>
        /// <param name="value">The number by which to multiply `this`.</param>
        public void Multiply(OcaUint8 value) {
            // The product is truncated to its low 8 bits: 16 * 20 = 320 stores 64.
            m_value = (byte)(m_value * value.m_value);
        }

        /// <summary>
        /// Performs integer division of `this` by `value` and stores the result in `this`.
        /// </summary>
        /// <param name="value">The number by which to divide `this`.</param>
        public void Divide(OcaUint8 value) {
            // Division by a zero value throws DivideByZeroException; the quotient always fits, so
            // the cast never truncates.
            m_value = (byte)(m_value / value.m_value);
        }

        /// <summary>
        /// Divides `this` by `value` and stores the remainder in `this`.
        /// </summary>
        /// <param name="value">The number by which to divide `this`.</param>
        public void Mod(OcaUint8 value) {
            // A zero divisor throws DivideByZeroException, as with Divide.
            m_value = (byte)(m_value % value.m_value);
        }

        /// <summary>
        /// Converts this OcaUint8 value to a form suitable for display in an application.
        /// </summary>
        /// <returns>A string representation of this OcaUint8 value.</returns>
        public override string ToString() {
            // Uses the current culture, so output can differ between threads with different
            // cultures.
            return m_value.ToString();
        }

        /// <summary>
        /// Converts this OcaUint8 value to a string using the supplied
        /// culture-specific format information.
        /// </summary>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information.
        /// </param>
        /// <returns>
        /// A string representation of this OcaUint8 value as specified by `formatProvider`.
        /// </returns>
        public string ToString(IFormatProvider formatProvider) {
            return m_value.ToString(formatProvider);
        }

        /// <summary>
        /// Converts value of this OcaUint8 instance to a string representation compatible
        /// with the supplied format specifier and culture-specific format information.
        /// </summary>
        /// <param name="format">
        /// A format specifier which represents the way in which this value is to be
        /// formatted for display.  If this is null or an empty string, the default
        /// representation is generated.
        /// </param>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information.
        /// </param>
        /// <returns>
        /// A string representation of value of this OcaUint8 instance as specified by
        /// `format` and `formatProvider`.
        /// </returns>
        public string ToString(string format, IFormatProvider formatProvider) {
            return m_value.ToString(format, formatProvider);
        }

        /// <summary>
        /// Compares this instance to another instance of its own type and
        /// indicates their relative values.
        /// </summary>
        /// <param name="other">An OcaUint8 value to compare to this instance.</param>
        /// <returns>
        /// A signed number indicating the relative values of this instance and `other.`
        /// Return Value | Description
        /// ------------ | -----------
        /// Less than zero | This instance is less than `other.`
        /// Zero | This instance is equal to `other.`
        /// Greater than zero | This instance is greater than `other.`
        /// </returns>
        public int CompareTo(OcaUint8 other) {
            // Byte comparison gives the ordering that the relational operators below also follow.
            return m_value.CompareTo(other.m_value);
        }

        /// <summary>
        /// Compares this instance to another instance of its own type and
        /// indicates whether they are the same value.
        /// </summary>
        /// <param name="other">An OcaUint8 value to compare to this instance.</param>
        /// <returns>
        /// 'true' if `other` has the same value as this instance; otherwise, 'false'.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaUint8 other) {
            return m_value.Equals(other.m_value);
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>A 32-bit signed integer that is the hash code for this instance.</returns>
        public override int GetHashCode() {
            // Byte hash codes are the value itself, so equal instances hash equally.
            return m_value.GetHashCode();
        }

        /// <summary>
        /// Returns a value indicating whether `lhs` is considered equal to `rhs`.
        /// </summary>
        /// <param name="lhs">An OcaUint8 value.</param>
        /// <param name="rhs">An OcaUint8 value.</param>
        /// <returns>
        /// 'true' if `lhs.m_value` and `rhs.m_value` are considered equal;
        /// otherwise, 'false'.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaUint8 lhs, OcaUint8 rhs) {
            return lhs.m_value == rhs.m_value;
        }

        /// <summary>
        /// Returns a value indicating whether `lhs` is considered not equal to `rhs`.
        /// </summary>
        /// <param name="lhs">An OcaUint8 value.</param>
        /// <param name="rhs">An OcaUint8 value.</param>
        /// <returns>
        /// 'true' if `lhs` is not equal to `rhs`; otherwise, 'false'.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaUint8 lhs, OcaUint8 rhs) {
            return lhs.m_value != rhs.m_value;
        }

        /// <summary>
        /// Returns a value indicating whether `lhs` is considered less than `rhs`.
        /// </summary>
        /// <param name="lhs">An OcaUint8 value.</param>
        /// <param name="rhs">An OcaUint8 value.</param>
        /// <returns>
        /// 'true' if `lhs` is numerically less than `rhs`; otherwise, 'false'.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <(OcaUint8 lhs, OcaUint8 rhs) {
            return lhs.m_value < rhs.m_value;
        }

        /// <summary>
        /// Returns a value indicating whether `lhs` is considered less than or equal to `rhs`.
        /// </summary>
        /// <param name="lhs">An OcaUint8 value.</param>
        /// <param name="rhs">An OcaUint8 value.</param>
        /// <returns>
        /// 'true' if `lhs` is numerically less than or equal to `rhs`; otherwise, 'false'.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <=(OcaUint8 lhs, OcaUint8 rhs) {
            return lhs.m_value <= rhs.m_value;
        }

        /// <summary>
        /// Returns a value indicating whether `lhs` is considered greater than `rhs`.
        /// </summary>
        /// <param name="lhs">An OcaUint8 value.</param>
        /// <param name="rhs">An OcaUint8 value.</param>
        /// <returns>
        /// 'true' if `lhs` is numerically greater than `rhs`; otherwise, 'false'.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >(OcaUint8 lhs, OcaUint8 rhs) {
            return lhs.m_value > rhs.m_value;
        }

        /// <summary>
        /// Returns a value indicating whether `lhs` is considered greater than or equal to `rhs`.
        /// </summary>
        /// <param name="lhs">An OcaUint8 value.</param>
        /// <param name="rhs">An OcaUint8 value.</param>
        /// <returns>
        /// 'true' if `lhs` is numerically greater than or equal to `rhs`; otherwise, 'false'.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >=(OcaUint8 lhs, OcaUint8 rhs) {
            return lhs.m_value >= rhs.m_value;
        }

        /// <summary>
        /// Increment operator which preserves C-language semantics, e.g. pre- versus post-.
        /// </summary>
        /// <param name="value">The value to be incremented.</param>
        /// <returns>Result of the increment operation.</returns>
		public static OcaUint8 operator ++(OcaUint8 value) {
            // Wraps from 255 to 0. The parameter is a copy, so assigning it changes nothing the
            // caller sees; the compiler stores the returned value into the operand and supplies
            // pre- versus post- semantics.
            byte temp = (byte)(value.m_value + 1);
            value.m_value = temp;
            OcaUint8 result;
            result.m_value = temp;
            return result;
        }

        /// <summary>
        /// Decrement operator which preserves C-language semantics, e.g. pre- versus post-.
        /// </summary>
        /// <param name="value">The value to be decremented.</param>
        /// <returns>Result of the decrement operation.</returns>
		public static OcaUint8 operator --(OcaUint8 value) {
            // Wraps from 0 to 255; as with ++, only the returned value reaches the caller.
            byte temp = (byte)(value.m_value - 1);
            value.m_value = temp;
            OcaUint8 result;
            result.m_value = temp;
            return result;
        }

        /// <summary>
        /// Add operator.
        /// </summary>
        /// <param name="lhs">The first addend.</param>
        /// <param name="rhs">The second addend.</param>
        /// <returns>The sum of `lhs` and `rhs`.</returns>
        public static OcaUint8 operator +(OcaUint8 lhs, OcaUint8 rhs) {
            OcaUint8 result;
            // Operands widen to int before adding, so the cast is what keeps the wrapping
            // behaviour; 255 + 1 gives 0.
            result.m_value = (byte)(lhs.m_value + rhs.m_value);
            return result;
        }

        /// <summary>
        /// Subtract operator.
        /// </summary>
        /// <param name="lhs">The minuend.</param>
        /// <param name="rhs">The subtrahend.</param>
        /// <returns>The difference of `rhs` subtracted from `lhs`.</returns>
        public static OcaUint8 operator -(OcaUint8 lhs, OcaUint8 rhs) {
            OcaUint8 result;
            // 0 - 1 gives 255 through the same truncation.
            result.m_value = (byte)(lhs.m_value - rhs.m_value);
            return result;
        }

        /// <summary>
        /// Multiply operator.
        /// </summary>
        /// <param name="lhs">The multiplier.</param>
        /// <param name="rhs">The multiplicand.</param>
        /// <returns>The product of `lhs` and `rhs`.</returns>
        public static OcaUint8 operator *(OcaUint8 lhs, OcaUint8 rhs) {
            OcaUint8 result;
            // Truncated to the low 8 bits, matching Multiply.
            result.m_value = (byte)(lhs.m_value * rhs.m_value);
            return result;
        }

        /// <summary>
        /// Divide operator.
        /// </summary>
        /// <param name="lhs">The dividend.</param>
        /// <param name="rhs">The divisor.</param>
        /// <returns>The integer quotient of `lhs` divided by `rhs`.</returns>
        public static OcaUint8 operator /(OcaUint8 lhs, OcaUint8 rhs) {
            OcaUint8 result;
            // A zero rhs throws DivideByZeroException.
            result.m_value = (byte)(lhs.m_value / rhs.m_value);
            return result;
        }

        /// <summary>
        /// Remainder operator.
        /// </summary>
        /// <param name="lhs">The dividend.</param>
        /// <param name="rhs">The divisor.</param>
        /// <returns>The remainder of `lhs` divided by `rhs`.</returns>
        public static OcaUint8 operator %(OcaUint8 lhs, OcaUint8 rhs) {
            OcaUint8 result;
            // A zero rhs throws DivideByZeroException.
            result.m_value = (byte)(lhs.m_value % rhs.m_value);
            return result;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">The underlying value of this instance.</param>
        /// <remarks>This constructor is non-public in order to emulate coercion.</remarks>
        OcaUint8(byte value) {
			m_value = value;
		}

		/// <summary>
		/// The only field; the default struct value is therefore zero.
		/// </summary>
		byte m_value;
    }
}
