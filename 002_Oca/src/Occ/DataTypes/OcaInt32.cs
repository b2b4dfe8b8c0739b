/*
 * Wraps a signed 32-bit integer in a value type with an explicit conversion in, an implicit
 * conversion out, culture-aware parsing and formatting, and in-place Increment, Decrement and
 * arithmetic methods that rewrite the single field. The arithmetic already runs in Int32, so the
 * casts change nothing. Overflow wraps in an unchecked context and throws OverflowException in a
 * checked one. Comparison, equality and hashing all defer to Int32, and the operator forms are in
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
    public partial struct OcaInt32 : IFormattable, IComparable<OcaInt32>, IEquatable<OcaInt32>
    {
        private Int32 m_value;

        public static explicit operator OcaInt32(Int32 value)
        {
            OcaInt32 instance = new OcaInt32(value);
            return instance;
        }

        public static implicit operator Int32(OcaInt32 value)
        {
            return value.m_value;
        }

        public static OcaInt32 Parse(String s, IFormatProvider formatProvider)
        {
            OcaInt32 instance;
            // NumberStyles.Integer permits surrounding white space and a leading sign only.
            // "3000000000" throws OverflowException, and text with separators or a hex prefix
            // throws FormatException.
            instance.m_value = Int32.Parse(s, System.Globalization.NumberStyles.Integer, formatProvider);
            return instance;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean TryParse(String s, IFormatProvider formatProvider, out OcaInt32 result)
        {
            Boolean returnValue_;
            Int32 outValue_ = 0;
            // A failed parse leaves the out value at 0. The result then wraps 0, so callers must
            // check the returned flag before using it.
            returnValue_ = Int32.TryParse(s, System.Globalization.NumberStyles.Integer, formatProvider, out outValue_);
            OcaInt32 resultInst;
            resultInst.m_value = outValue_;
            result = resultInst;
            return returnValue_;
        }

        public void Increment()
        {
            // Int32.MaxValue + 1 becomes Int32.MinValue when unchecked.
            m_value = (Int32)(m_value + 1);
        }

        public void Decrement()
        {
            m_value = (Int32)(m_value - 1);
        }

        public void Add(OcaInt32 value)
        {
            OcaInt32 valueCopy = value;
            m_value = (Int32)(m_value + valueCopy.m_value);
        }

        public void Subtract(OcaInt32 value)
        {
            OcaInt32 valueCopy = value;
            m_value = (Int32)(m_value - valueCopy.m_value);
        }

        public void Multiply(OcaInt32 value)
        {
            OcaInt32 valueCopy = value;
            // Overflow wraps when unchecked: 65536 * 65536 is 2^32, which leaves 0.
            m_value = (Int32)(m_value * valueCopy.m_value);
        }

        public void Divide(OcaInt32 value)
        {
            OcaInt32 valueCopy = value;
            // Integer division truncates toward zero, so 7 / 2 gives 3 and -7 / 2 gives -3. A zero
            // divisor throws DivideByZeroException.
            m_value = (Int32)(m_value / valueCopy.m_value);
        }

        public void Mod(OcaInt32 value)
        {
            OcaInt32 valueCopy = value;
            // The remainder carries the dividend's sign: -7 mod 3 gives -1.
            m_value = (Int32)(m_value % valueCopy.m_value);
        }

        public override String ToString()
        {
            Int32 returnValue_ = m_value;
            return returnValue_.ToString();
        }

        public String ToString(IFormatProvider formatProvider)
        {
            Int32 returnValue_ = m_value;
            return returnValue_.ToString(formatProvider);
        }

        public String ToString(String format, IFormatProvider formatProvider)
        {
            Int32 returnValue_ = m_value;
            return returnValue_.ToString(format, formatProvider);
        }

        public int CompareTo(OcaInt32 other)
        {
            Int32 objAnother_ = m_value;
            return objAnother_.CompareTo(other.m_value);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean Equals(OcaInt32 other)
        {
            Int32 objAnother_ = m_value;
            return objAnother_.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            Int32 returnValue_ = m_value;
            return returnValue_.GetHashCode();
        }

        private OcaInt32(Int32 value)
        {
            m_value = value;
        }
    }
}
