using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes.BlockMatrix {
    /// <summary>
    /// Represents an OCA matrix coordinate value.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{" + nameof(m_value) + "." + nameof(m_value) + "}")]
    public struct OcaMatrixCoordinate :
        IFormattable,
        IComparable<OcaMatrixCoordinate>, IEquatable<OcaMatrixCoordinate> {

        /// <summary>
        /// ushort.MaxValue (65535) stands for a whole row, so that value can never address a single
        /// ordinary row.
        /// </summary>
        public static OcaMatrixCoordinate EntireMatrixRow {
            get {
                OcaMatrixCoordinate newMatrixRow =
                    new OcaMatrixCoordinate(ushort.MaxValue);
                return newMatrixRow;
            }
        }

        /// <summary>
        /// Holds the same value as EntireMatrixRow; the two compare equal and are told apart only
        /// by which axis they are used on.
        /// </summary>
        public static OcaMatrixCoordinate EntireMatrixColumn {
            get {
                OcaMatrixCoordinate newMatrixColumn =
                    new OcaMatrixCoordinate(ushort.MaxValue);
                return newMatrixColumn;
            }
        }

        // Cast operator
        public static explicit operator OcaMatrixCoordinate(ushort value) {
            OcaMatrixCoordinate coercedValue = new OcaMatrixCoordinate(value);
            return coercedValue;
        }

        // Cast operator
        public static implicit operator ushort(OcaMatrixCoordinate value) {
            return value.m_value;
        }

        /// <summary>
        /// Converts a string to its OCA matrix coordinate equivalent.
        /// </summary>
        /// <param name="s">A string representing the number to convert.</param>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information about s.
        /// </param>
        /// <returns>
        /// An OcaMatrixCoordinate equivalent of the number contained in s as specified by formatProvider.
        /// </returns>
        public static OcaMatrixCoordinate Parse(
            string s, IFormatProvider formatProvider) {
            OcaMatrixCoordinate result;
            // Throws the same exceptions as OcaUint16.Parse, so a coordinate of 65535 parses as
            // the entire-row or entire-column value.
            result.m_value = OcaUint16.Parse(s, formatProvider);
            return result;
        }

        /// <summary>
        /// Tries to convert a string to its OCA matrix coordinate equivalent.
        /// </summary>
        /// <param name="s">A string representing the number to convert.</param>
        /// <param name="formatProvider">
        /// An object that supplies culture-specific formatting information about s.
        /// </param>
        /// <param name="result">
        /// An OcaMatrixCoordinate containing the parsed value if parsing succeeded,
        /// or zero if parsing failed.
        /// </param>
        /// <returns>
        /// true if conversion succeeded; otherwise, false.
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool TryParse(
            string s, IFormatProvider formatProvider, out OcaMatrixCoordinate result) {
            // OcaUint16.TryParse leaves zero here on failure, so a failed parse yields coordinate
            // 0.
            OcaUint16 tempResult = default(OcaUint16);
            bool conversionSucceeded =
                OcaUint16.TryParse(s, formatProvider, out tempResult);
            // Every field of result must be assigned before returning; this single field satisfies
            // that.
            result.m_value = tempResult;
            return conversionSucceeded;
        }

        public override string ToString() {
            // Formats only the number, so the whole-row and whole-column value prints as 65535.
            return m_value.ToString();
        }

        public string ToString(IFormatProvider formatProvider) {
            return m_value.ToString(formatProvider);
        }

        public string ToString(string format, IFormatProvider formatProvider) {
            return m_value.ToString(format, formatProvider);
        }

        public int CompareTo(OcaMatrixCoordinate other) {
            // Ordering compares raw values, so the whole-row and whole-column value sorts after
            // every ordinary coordinate.
            return m_value.CompareTo(other.m_value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaMatrixCoordinate other) {
            return m_value.Equals(other.m_value);
        }

        public override int GetHashCode() {
            return m_value.GetHashCode();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(
            OcaMatrixCoordinate lhs, OcaMatrixCoordinate rhs) {
            return lhs.m_value == rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(
            OcaMatrixCoordinate lhs, OcaMatrixCoordinate rhs) {
            return lhs.m_value != rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <(OcaMatrixCoordinate lhs, OcaMatrixCoordinate rhs) {
            return lhs.m_value < rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator <=(
            OcaMatrixCoordinate lhs, OcaMatrixCoordinate rhs) {
            return lhs.m_value <= rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >(OcaMatrixCoordinate lhs, OcaMatrixCoordinate rhs) {
            return lhs.m_value > rhs.m_value;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator >=(
            OcaMatrixCoordinate lhs, OcaMatrixCoordinate rhs) {
            return lhs.m_value >= rhs.m_value;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">The underlying value of this instance.</param>
        /// <remarks>This constructor is non-public in order to emulate coercion.</remarks>
        OcaMatrixCoordinate(OcaUint16 value) {
			m_value = value;
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="value">The underlying value of this instance.</param>
        /// <remarks>This constructor is non-public in order to emulate coercion.</remarks>
        OcaMatrixCoordinate(ushort value) {
            // Goes through the explicit OcaUint16 cast because that type's constructor is not
            // public.
            OcaUint16 temp = (OcaUint16)value;
            m_value = temp;
        }

        /// <summary>
        /// The only field; the default coordinate is 0.
        /// </summary>
        OcaUint16 m_value;
    }
}
