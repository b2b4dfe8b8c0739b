/*
 * Supplies equality, ordering, increment, decrement and arithmetic operators for OcaInt32. Each
 * operator works on the wrapped Int32 of its operands and returns a new instance, leaving the
 * operands unchanged. Arithmetic overflow behaves as in the in-place methods, wrapping when
 * unchecked. == and != compare the raw values, so they agree with Equals and GetHashCode.
 */
using System;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes
{
    public partial struct OcaInt32
    {
        /// <summary>
        /// MarshalAs U1 gives interop callers a one-byte Boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator ==(OcaInt32 lhs, OcaInt32 rhs)
        {
            Boolean returnValue_ = (lhs.m_value == rhs.m_value);
            return returnValue_;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator !=(OcaInt32 lhs, OcaInt32 rhs)
        {
            Boolean returnValue_ = (lhs.m_value != rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator <(OcaInt32 lhs, OcaInt32 rhs)
        {
            Boolean returnValue_ = (lhs.m_value < rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator <=(OcaInt32 lhs, OcaInt32 rhs)
        {
            Boolean returnValue_ = (lhs.m_value <= rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator >(OcaInt32 lhs, OcaInt32 rhs)
        {
            Boolean returnValue_ = (lhs.m_value > rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator >=(OcaInt32 lhs, OcaInt32 rhs)
        {
            Boolean returnValue_ = (lhs.m_value >= rhs.m_value);
            return returnValue_;
        }

        /// <summary>
        /// The operand arrives as a copy. C# writes the returned instance back to the caller's
        /// variable, so x++ evaluates to the old value and ++x to the new one.
        /// </summary>
        public static OcaInt32 operator ++(OcaInt32 value)
        {
            // Int32.MaxValue + 1 wraps to Int32.MinValue when unchecked.
            Int32 modifiedValue_ = (Int32)(value.m_value + 1);
            value.m_value = modifiedValue_;
            OcaInt32 returnValue_;
            returnValue_.m_value = modifiedValue_;
            return returnValue_;
        }

        public static OcaInt32 operator --(OcaInt32 value)
        {
            Int32 modifiedValue_ = (Int32)(value.m_value - 1);
            value.m_value = modifiedValue_;
            OcaInt32 returnValue_;
            returnValue_.m_value = modifiedValue_;
            return returnValue_;
        }

        public static OcaInt32 operator +(OcaInt32 lhs, OcaInt32 rhs)
        {
            OcaInt32 returnValue_;
            returnValue_.m_value = (Int32)(lhs.m_value + rhs.m_value);
            return returnValue_;
        }

        public static OcaInt32 operator -(OcaInt32 lhs, OcaInt32 rhs)
        {
            OcaInt32 returnValue_;
            returnValue_.m_value = (Int32)(lhs.m_value - rhs.m_value);
            return returnValue_;
        }

        public static OcaInt32 operator *(OcaInt32 lhs, OcaInt32 rhs)
        {
            OcaInt32 returnValue_;
            // Unchecked overflow wraps. For example, 50000 * 50000 = 2500000000, which exceeds
            // Int32.MaxValue and yields -1794967296.
            returnValue_.m_value = (Int32)(lhs.m_value * rhs.m_value);
            return returnValue_;
        }

        public static OcaInt32 operator /(OcaInt32 lhs, OcaInt32 rhs)
        {
            OcaInt32 returnValue_;
            // Truncates toward zero. Throws DivideByZeroException when rhs wraps 0.
            returnValue_.m_value = (Int32)(lhs.m_value / rhs.m_value);
            return returnValue_;
        }

        public static OcaInt32 operator %(OcaInt32 lhs, OcaInt32 rhs)
        {
            OcaInt32 returnValue_;
            // The sign follows lhs: -7 % 3 gives -1 and 7 % -3 gives 1.
            returnValue_.m_value = (Int32)(lhs.m_value % rhs.m_value);
            return returnValue_;
        }
    }
}
