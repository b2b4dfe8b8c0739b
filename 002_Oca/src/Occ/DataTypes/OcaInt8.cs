/*
 * Wraps a signed byte (-128..127) in a value type with an explicit conversion in, an implicit
 * conversion out, culture-aware parsing and formatting, and in-place Increment, Decrement and
 * arithmetic methods that rewrite the single field. C# promotes SByte operands to Int32, so each
 * step computes in Int32 and casts back; in an unchecked context, results outside the range wrap.
 * Comparison, equality and hashing all defer to SByte, and the operator forms are in the companion
 * partial file.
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
    public partial struct OcaInt8 : IFormattable, IComparable<OcaInt8>, IEquatable<OcaInt8>
    {
        private SByte m_value;

        public static explicit operator OcaInt8(SByte value)
        {
            OcaInt8 instance = new OcaInt8(value);
            return instance;
        }

        public static implicit operator SByte(OcaInt8 value)
        {
            return value.m_value;
        }

        public static OcaInt8 Parse(String s, IFormatProvider formatProvider)
        {
            OcaInt8 instance;
            // Only surrounding white space and a leading sign are accepted. "200" throws
            // OverflowException because it exceeds 127.
            instance.m_value = SByte.Parse(s, System.Globalization.NumberStyles.Integer, formatProvider);
            return instance;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean TryParse(String s, IFormatProvider formatProvider, out OcaInt8 result)
        {
            Boolean returnValue_;
            SByte outValue_ = 0;
            // On failure, including out-of-range text, the out value is 0 and the result wraps 0.
            // Only the returned flag tells them apart.
            returnValue_ = SByte.TryParse(s, System.Globalization.NumberStyles.Integer, formatProvider, out outValue_);
            OcaInt8 resultInst;
            resultInst.m_value = outValue_;
            result = resultInst;
            return returnValue_;
        }

        public void Increment()
        {
            // The cast back from Int32 wraps when unchecked: incrementing 127 gives -128.
            m_value = (SByte)(m_value + 1);
        }

        public void Decrement()
        {
            m_value = (SByte)(m_value - 1);
        }

        public void Add(OcaInt8 value)
        {
            OcaInt8 valueCopy = value;
            m_value = (SByte)(m_value + valueCopy.m_value);
        }

        public void Subtract(OcaInt8 value)
        {
            OcaInt8 valueCopy = value;
            m_value = (SByte)(m_value - valueCopy.m_value);
        }

        public void Multiply(OcaInt8 value)
        {
            OcaInt8 valueCopy = value;
            // For example, 16 * 16 = 256 in Int32, and the cast to SByte leaves 0.
            m_value = (SByte)(m_value * valueCopy.m_value);
        }

        public void Divide(OcaInt8 value)
        {
            OcaInt8 valueCopy = value;
            // A zero divisor throws DivideByZeroException. -128 / -1 is 128 in Int32, which wraps
            // back to -128 after an unchecked cast.
            m_value = (SByte)(m_value / valueCopy.m_value);
        }

        public void Mod(OcaInt8 value)
        {
            OcaInt8 valueCopy = value;
            // The remainder keeps the dividend's sign: -7 mod 3 gives -1.
            m_value = (SByte)(m_value % valueCopy.m_value);
        }

        public override String ToString()
        {
            SByte returnValue_ = m_value;
            return returnValue_.ToString();
        }

        public String ToString(IFormatProvider formatProvider)
        {
            SByte returnValue_ = m_value;
            return returnValue_.ToString(formatProvider);
        }

        public String ToString(String format, IFormatProvider formatProvider)
        {
            SByte returnValue_ = m_value;
            return returnValue_.ToString(format, formatProvider);
        }

        public int CompareTo(OcaInt8 other)
        {
            SByte objAnother_ = m_value;
            return objAnother_.CompareTo(other.m_value);
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean Equals(OcaInt8 other)
        {
            SByte objAnother_ = m_value;
            return objAnother_.Equals(other.m_value);
        }

        public override int GetHashCode()
        {
            SByte returnValue_ = m_value;
            return returnValue_.GetHashCode();
        }

        private OcaInt8(SByte value)
        {
            m_value = value;
        }
    }
}
