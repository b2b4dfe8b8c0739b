/*
 * Adds ordering and arithmetic operators to OcaFloat64. Each operator unwraps both operands,
 * applies the matching Double operator and, for arithmetic, wraps the result in a new instance,
 * leaving both operands unchanged. Comparisons follow IEEE rules, so any comparison with a NaN
 * operand returns false, and CompareTo is the way to get a total order.
 */
using System;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes
{
    public partial struct OcaFloat64
    {
        /// <summary>
        /// MarshalAs U1 makes interop callers receive the Boolean result as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator <(OcaFloat64 lhs, OcaFloat64 rhs)
        {
            Boolean returnValue_ = (lhs.m_value < rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator <=(OcaFloat64 lhs, OcaFloat64 rhs)
        {
            Boolean returnValue_ = (lhs.m_value <= rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator >(OcaFloat64 lhs, OcaFloat64 rhs)
        {
            Boolean returnValue_ = (lhs.m_value > rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator >=(OcaFloat64 lhs, OcaFloat64 rhs)
        {
            Boolean returnValue_ = (lhs.m_value >= rhs.m_value);
            return returnValue_;
        }

        public static OcaFloat64 operator +(OcaFloat64 lhs, OcaFloat64 rhs)
        {
            OcaFloat64 returnValue_;
            // Overflow gives an infinity, not an exception. Double.MaxValue + Double.MaxValue
            // yields positive infinity.
            returnValue_.m_value = (Double)(lhs.m_value + rhs.m_value);
            return returnValue_;
        }

        public static OcaFloat64 operator -(OcaFloat64 lhs, OcaFloat64 rhs)
        {
            OcaFloat64 returnValue_;
            returnValue_.m_value = (Double)(lhs.m_value - rhs.m_value);
            return returnValue_;
        }

        public static OcaFloat64 operator *(OcaFloat64 lhs, OcaFloat64 rhs)
        {
            OcaFloat64 returnValue_;
            returnValue_.m_value = (Double)(lhs.m_value * rhs.m_value);
            return returnValue_;
        }

        public static OcaFloat64 operator /(OcaFloat64 lhs, OcaFloat64 rhs)
        {
            OcaFloat64 returnValue_;
            // As with Divide, a zero right operand gives an infinity or NaN, never a
            // DivideByZeroException.
            returnValue_.m_value = (Double)(lhs.m_value / rhs.m_value);
            return returnValue_;
        }
    }
}
