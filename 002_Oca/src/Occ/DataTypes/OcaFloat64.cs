/*
 * Wraps one Double in a value type that converts to and from Double, parses and formats text
 * through the Double routines with a caller-supplied culture, and offers in-place arithmetic along
 * with comparison and equality. Every member reads or writes the single field, so the struct
 * carries no other state. Wrapping a raw Double needs a written cast, while unwrapping is
 * implicit, so an instance can go wherever a Double is expected. The binary operators are in the
 * companion partial file.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Reflection.Emit;

namespace Oca.Occ.DataTypes
{
    [Serializable]
    [DebuggerDisplay("{m_value}")]
    public partial struct OcaFloat64 : IFormattable, IComparable<OcaFloat64>, IEquatable<OcaFloat64>
    {
        /// <summary>
        /// The only state. default(OcaFloat64) and an unassigned array element both hold 0.0.
        /// </summary>
        private Double m_value;

        /// <summary>
        /// Callers must write the cast, for example (OcaFloat64)2.5, while the conversion back to
        /// Double below needs none.
        /// </summary>
        public static explicit operator OcaFloat64(Double value)
        {
            OcaFloat64 instance = new OcaFloat64(value);
            return instance;
        }

        public static implicit operator Double(OcaFloat64 value)
        {
            return value.m_value;
        }

        public static OcaFloat64 Parse(String s, IFormatProvider formatProvider)
        {
            OcaFloat64 instance;
            // NumberStyles.Float accepts surrounding white space, a leading sign, a decimal point
            // and an exponent, but not thousands separators. Under an invariant culture "1.5e3"
            // gives 1500, while "1,000.5" throws FormatException; a null string throws
            // ArgumentNullException.
            instance.m_value = Double.Parse(s, System.Globalization.NumberStyles.Float, formatProvider);
            return instance;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean TryParse(String s, IFormatProvider formatProvider, out OcaFloat64 result)
        {
            Boolean returnValue_;
            Double outValue_ = 0.0d;
            // When the parse fails, Double.TryParse sets the out value to 0. The result then wraps
            // 0.0, and only the returned flag tells a failed parse from a real zero.
            returnValue_ = Double.TryParse(s, System.Globalization.NumberStyles.Float, formatProvider, out outValue_);
            OcaFloat64 resultInst;
            resultInst.m_value = outValue_;
            result = resultInst;
            return returnValue_;
        }

        public bool IsNaN
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Double.IsNaN(m_value);
            }
        }

        public bool IsInfinity
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Double.IsInfinity(m_value);
            }
        }

        public bool IsPositiveInfinity
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Double.IsPositiveInfinity(m_value);
            }
        }

        public bool IsNegativeInfinity
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return Double.IsNegativeInfinity(m_value);
            }
        }

        /// <summary>
        /// Rewrites this instance's field. Called on a copy, such as a value just read from a
        /// property, the change is lost along with the copy.
        /// </summary>
        public void Add(OcaFloat64 value)
        {
            OcaFloat64 valueCopy = value;
            m_value = (Double)(m_value + valueCopy.m_value);
        }

        public void Subtract(OcaFloat64 value)
        {
            OcaFloat64 valueCopy = value;
            m_value = (Double)(m_value - valueCopy.m_value);
        }

        public void Multiply(OcaFloat64 value)
        {
            OcaFloat64 valueCopy = value;
            m_value = (Double)(m_value * valueCopy.m_value);
        }

        public void Divide(OcaFloat64 value)
        {
            OcaFloat64 valueCopy = value;
            // Dividing by zero never throws. 1.0 / 0.0 gives positive infinity and 0.0 / 0.0 gives
            // NaN, which IsInfinity and IsNaN then report.
            m_value = (Double)(m_value / valueCopy.m_value);
        }

        /// <summary>
        /// Without a provider, Double.ToString formats with the current culture, so the decimal
        /// separator depends on the thread's culture.
        /// </summary>
        public override String ToString()
        {
            Double returnValue_ = m_value;
            return returnValue_.ToString();
        }

        public String ToString(IFormatProvider formatProvider)
        {
            Double returnValue_ = m_value;
            return returnValue_.ToString(formatProvider);
        }

        public String ToString(String format, IFormatProvider formatProvider)
        {
            Double returnValue_ = m_value;
            return returnValue_.ToString(format, formatProvider);
        }

        public int CompareTo(OcaFloat64 other)
        {
            Double objAnother_ = m_value;
            // Double.CompareTo places NaN below every other value and treats it as equal to
            // itself, so sorting stays consistent even though the relational operators return
            // false for NaN.
            return objAnother_.CompareTo(other.m_value);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean Equals(OcaFloat64 other)
        {
            Double objAnother_ = m_value;
            // Double.Equals counts NaN as equal to NaN, unlike the == comparison of doubles.
            // GetHashCode below also comes from the Double, so equal wrappers hash alike.
            return objAnother_.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            Double returnValue_ = m_value;
            return returnValue_.GetHashCode();
        }

        private OcaFloat64(Double value)
        {
            m_value = value;
        }
    }
}
