/*
 * Wraps a signed 16-bit integer in a value type with an explicit conversion in, an implicit
 * conversion out, culture-aware parsing and formatting, and in-place Increment, Decrement and
 * arithmetic methods that rewrite the single field. C# promotes Int16 operands to Int32, so each
 * step computes in Int32 and casts back; in an unchecked context, results outside -32768..32767
 * wrap. Comparison, equality and hashing all defer to Int16. The operator forms are in the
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
    public partial struct OcaInt16 : IFormattable, IComparable<OcaInt16>, IEquatable<OcaInt16>
    {
        private Int16 m_value;

        public static explicit operator OcaInt16(Int16 value)
        {
            OcaInt16 instance = new OcaInt16(value);
            return instance;
        }

        public static implicit operator Int16(OcaInt16 value)
        {
            return value.m_value;
        }

        public static OcaInt16 Parse(String s, IFormatProvider formatProvider)
        {
            OcaInt16 instance;
            // NumberStyles.Integer allows only surrounding white space and a leading sign. "1,000"
            // and "0x10" throw FormatException, and "40000" throws OverflowException because it
            // exceeds Int16.
            instance.m_value = Int16.Parse(s, System.Globalization.NumberStyles.Integer, formatProvider);
            return instance;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean TryParse(String s, IFormatProvider formatProvider, out OcaInt16 result)
        {
            Boolean returnValue_;
            Int16 outValue_ = 0;
            // On any failure, including out-of-range text, the out value is 0. The result then
            // wraps 0, and only the returned flag signals the failure.
            returnValue_ = Int16.TryParse(s, System.Globalization.NumberStyles.Integer, formatProvider, out outValue_);
            OcaInt16 resultInst;
            resultInst.m_value = outValue_;
            result = resultInst;
            return returnValue_;
        }

        public void Increment()
        {
            // The cast back from Int32 wraps when unchecked: incrementing 32767 gives -32768.
            m_value = (Int16)(m_value + 1);
        }

        public void Decrement()
        {
            m_value = (Int16)(m_value - 1);
        }

        public void Add(OcaInt16 value)
        {
            OcaInt16 valueCopy = value;
            m_value = (Int16)(m_value + valueCopy.m_value);
        }

        public void Subtract(OcaInt16 value)
        {
            OcaInt16 valueCopy = value;
            m_value = (Int16)(m_value - valueCopy.m_value);
        }

        public void Multiply(OcaInt16 value)
        {
            OcaInt16 valueCopy = value;
            // The product is formed in Int32 and then truncated. For example, 300 * 200 = 60000,
            // which the cast turns into -5536.
            m_value = (Int16)(m_value * valueCopy.m_value);
        }

        public void Divide(OcaInt16 value)
        {
            OcaInt16 valueCopy = value;
            // A zero divisor throws DivideByZeroException. -32768 / -1 is 32768 in Int32 and
            // becomes -32768 again after an unchecked cast.
            m_value = (Int16)(m_value / valueCopy.m_value);
        }

        public void Mod(OcaInt16 value)
        {
            OcaInt16 valueCopy = value;
            // The remainder takes the sign of the dividend, so -7 mod 3 gives -1. A zero divisor
            // throws DivideByZeroException.
            m_value = (Int16)(m_value % valueCopy.m_value);
        }

        public override String ToString()
        {
            Int16 returnValue_ = m_value;
            return returnValue_.ToString();
        }

        public String ToString(IFormatProvider formatProvider)
        {
            Int16 returnValue_ = m_value;
            return returnValue_.ToString(formatProvider);
        }

        public String ToString(String format, IFormatProvider formatProvider)
        {
            Int16 returnValue_ = m_value;
            return returnValue_.ToString(format, formatProvider);
        }

        public int CompareTo(OcaInt16 other)
        {
            Int16 objAnother_ = m_value;
            return objAnother_.CompareTo(other.m_value);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean Equals(OcaInt16 other)
        {
            Int16 objAnother_ = m_value;
            return objAnother_.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            Int16 returnValue_ = m_value;
            return returnValue_.GetHashCode();
        }

        private OcaInt16(Int16 value)
        {
            m_value = value;
        }
    }
}
