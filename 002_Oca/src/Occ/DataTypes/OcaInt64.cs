/*
 * Wraps a signed 64-bit integer in a value type with an explicit conversion in, an implicit
 * conversion out, culture-aware parsing and formatting, and in-place Increment, Decrement and
 * arithmetic methods that rewrite the single field. The arithmetic runs directly in Int64, so the
 * casts change nothing. Overflow wraps in an unchecked context and throws OverflowException in a
 * checked one. Comparison, equality and hashing all defer to Int64, and the operator forms are in
 * the companion partial file.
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
    public partial struct OcaInt64 : IFormattable, IComparable<OcaInt64>, IEquatable<OcaInt64>
    {
        private Int64 m_value;

        public static explicit operator OcaInt64(Int64 value)
        {
            OcaInt64 instance = new OcaInt64(value);
            return instance;
        }

        public static implicit operator Int64(OcaInt64 value)
        {
            return value.m_value;
        }

        public static OcaInt64 Parse(String s, IFormatProvider formatProvider)
        {
            OcaInt64 instance;
            // NumberStyles.Integer permits surrounding white space and a leading sign only.
            // "9223372036854775808", one above Int64.MaxValue, throws OverflowException.
            instance.m_value = Int64.Parse(s, System.Globalization.NumberStyles.Integer, formatProvider);
            return instance;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean TryParse(String s, IFormatProvider formatProvider, out OcaInt64 result)
        {
            Boolean returnValue_;
            Int64 outValue_ = 0L;
            // When parsing fails, the out value is 0 and the result wraps 0. The returned flag is
            // the only failure signal.
            returnValue_ = Int64.TryParse(s, System.Globalization.NumberStyles.Integer, formatProvider, out outValue_);
            OcaInt64 resultInst;
            resultInst.m_value = outValue_;
            result = resultInst;
            return returnValue_;
        }

        public void Increment()
        {
            // Int64.MaxValue + 1 wraps to Int64.MinValue when unchecked.
            m_value = (Int64)(m_value + 1);
        }

        public void Decrement()
        {
            m_value = (Int64)(m_value - 1);
        }

        public void Add(OcaInt64 value)
        {
            OcaInt64 valueCopy = value;
            m_value = (Int64)(m_value + valueCopy.m_value);
        }

        public void Subtract(OcaInt64 value)
        {
            OcaInt64 valueCopy = value;
            m_value = (Int64)(m_value - valueCopy.m_value);
        }

        public void Multiply(OcaInt64 value)
        {
            OcaInt64 valueCopy = value;
            // Unchecked overflow wraps: 2^32 * 2^32 is 2^64, which leaves 0.
            m_value = (Int64)(m_value * valueCopy.m_value);
        }

        public void Divide(OcaInt64 value)
        {
            OcaInt64 valueCopy = value;
            // Truncates toward zero. A zero divisor throws DivideByZeroException.
            m_value = (Int64)(m_value / valueCopy.m_value);
        }

        public void Mod(OcaInt64 value)
        {
            OcaInt64 valueCopy = value;
            // The result takes the dividend's sign: -7 mod 3 gives -1.
            m_value = (Int64)(m_value % valueCopy.m_value);
        }

        public override String ToString()
        {
            Int64 returnValue_ = m_value;
            return returnValue_.ToString();
        }

        public String ToString(IFormatProvider formatProvider)
        {
            Int64 returnValue_ = m_value;
            return returnValue_.ToString(formatProvider);
        }

        public String ToString(String format, IFormatProvider formatProvider)
        {
            Int64 returnValue_ = m_value;
            return returnValue_.ToString(format, formatProvider);
        }

        public int CompareTo(OcaInt64 other)
        {
            Int64 objAnother_ = m_value;
            return objAnother_.CompareTo(other.m_value);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean Equals(OcaInt64 other)
        {
            Int64 objAnother_ = m_value;
            return objAnother_.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            Int64 returnValue_ = m_value;
            return returnValue_.GetHashCode();
        }

        private OcaInt64(Int64 value)
        {
            m_value = value;
        }
    }
}
