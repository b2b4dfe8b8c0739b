/*
 * Supplies equality, ordering, increment, decrement and arithmetic operators for OcaInt64. Each
 * operator works on the wrapped Int64 values and returns a fresh instance without altering the
 * operands. Overflow follows the same unchecked wrapping as the in-place methods. == and !=
 * compare raw values and agree with Equals.
 */
using System;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes
{
    public partial struct OcaInt64
    {
        /// <summary>
        /// MarshalAs U1 makes interop callers see a one-byte Boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator ==(OcaInt64 lhs, OcaInt64 rhs)
        {
            Boolean returnValue_ = (lhs.m_value == rhs.m_value);
            return returnValue_;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator !=(OcaInt64 lhs, OcaInt64 rhs)
        {
            Boolean returnValue_ = (lhs.m_value != rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator <(OcaInt64 lhs, OcaInt64 rhs)
        {
            Boolean returnValue_ = (lhs.m_value < rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator <=(OcaInt64 lhs, OcaInt64 rhs)
        {
            Boolean returnValue_ = (lhs.m_value <= rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator >(OcaInt64 lhs, OcaInt64 rhs)
        {
            Boolean returnValue_ = (lhs.m_value > rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator >=(OcaInt64 lhs, OcaInt64 rhs)
        {
            Boolean returnValue_ = (lhs.m_value >= rhs.m_value);
            return returnValue_;
        }

        /// <summary>
        /// The parameter is a copy. The caller's variable changes because C# assigns the returned
        /// instance back to it: x++ evaluates to the old value and ++x to the new one.
        /// </summary>
        public static OcaInt64 operator ++(OcaInt64 value)
        {
            // Int64.MaxValue + 1 wraps to Int64.MinValue when unchecked.
            Int64 modifiedValue_ = (Int64)(value.m_value + 1);
            value.m_value = modifiedValue_;
            OcaInt64 returnValue_;
            returnValue_.m_value = modifiedValue_;
            return returnValue_;
        }

        public static OcaInt64 operator --(OcaInt64 value)
        {
            Int64 modifiedValue_ = (Int64)(value.m_value - 1);
            value.m_value = modifiedValue_;
            OcaInt64 returnValue_;
            returnValue_.m_value = modifiedValue_;
            return returnValue_;
        }

        public static OcaInt64 operator +(OcaInt64 lhs, OcaInt64 rhs)
        {
            OcaInt64 returnValue_;
            returnValue_.m_value = (Int64)(lhs.m_value + rhs.m_value);
            return returnValue_;
        }

        public static OcaInt64 operator -(OcaInt64 lhs, OcaInt64 rhs)
        {
            OcaInt64 returnValue_;
            returnValue_.m_value = (Int64)(lhs.m_value - rhs.m_value);
            return returnValue_;
        }

        public static OcaInt64 operator *(OcaInt64 lhs, OcaInt64 rhs)
        {
            OcaInt64 returnValue_;
            // Overflow wraps when unchecked. For example, 2^32 times 2^32 leaves 0.
            returnValue_.m_value = (Int64)(lhs.m_value * rhs.m_value);
            return returnValue_;
        }

        public static OcaInt64 operator /(OcaInt64 lhs, OcaInt64 rhs)
        {
            OcaInt64 returnValue_;
            // Throws DivideByZeroException when rhs wraps 0. Otherwise it truncates toward zero.
            returnValue_.m_value = (Int64)(lhs.m_value / rhs.m_value);
            return returnValue_;
        }

        public static OcaInt64 operator %(OcaInt64 lhs, OcaInt64 rhs)
        {
            OcaInt64 returnValue_;
            // The sign follows lhs: 7 % -3 gives 1.
            returnValue_.m_value = (Int64)(lhs.m_value % rhs.m_value);
            return returnValue_;
        }
    }
}
