/*
 * Supplies equality, ordering, increment, decrement and arithmetic operators for OcaInt16. Each
 * reads the wrapped Int16 of its operands and returns a fresh instance, leaving the operands
 * unchanged. Arithmetic is computed in Int32 and cast back to Int16, so the operators follow the
 * same wrapping and division rules as the in-place methods. == and != compare the raw values and
 * agree with Equals.
 */
using System;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes
{
    public partial struct OcaInt16
    {
        /// <summary>
        /// MarshalAs U1 hands interop callers the result as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator ==(OcaInt16 lhs, OcaInt16 rhs)
        {
            Boolean returnValue_ = (lhs.m_value == rhs.m_value);
            return returnValue_;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator !=(OcaInt16 lhs, OcaInt16 rhs)
        {
            Boolean returnValue_ = (lhs.m_value != rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator <(OcaInt16 lhs, OcaInt16 rhs)
        {
            Boolean returnValue_ = (lhs.m_value < rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator <=(OcaInt16 lhs, OcaInt16 rhs)
        {
            Boolean returnValue_ = (lhs.m_value <= rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator >(OcaInt16 lhs, OcaInt16 rhs)
        {
            Boolean returnValue_ = (lhs.m_value > rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator >=(OcaInt16 lhs, OcaInt16 rhs)
        {
            Boolean returnValue_ = (lhs.m_value >= rhs.m_value);
            return returnValue_;
        }

        /// <summary>
        /// The parameter is a copy. The caller's variable changes only because C# assigns the
        /// returned instance back to the operand: x++ yields the old value and ++x the new one.
        /// </summary>
        public static OcaInt16 operator ++(OcaInt16 value)
        {
            // At 32767 the sum 32768 wraps to -32768 under an unchecked cast.
            Int16 modifiedValue_ = (Int16)(value.m_value + 1);
            value.m_value = modifiedValue_;
            OcaInt16 returnValue_;
            returnValue_.m_value = modifiedValue_;
            return returnValue_;
        }

        public static OcaInt16 operator --(OcaInt16 value)
        {
            Int16 modifiedValue_ = (Int16)(value.m_value - 1);
            value.m_value = modifiedValue_;
            OcaInt16 returnValue_;
            returnValue_.m_value = modifiedValue_;
            return returnValue_;
        }

        public static OcaInt16 operator +(OcaInt16 lhs, OcaInt16 rhs)
        {
            OcaInt16 returnValue_;
            // For example, 20000 + 20000 = 40000 in Int32, and the cast to Int16 gives -25536.
            returnValue_.m_value = (Int16)(lhs.m_value + rhs.m_value);
            return returnValue_;
        }

        public static OcaInt16 operator -(OcaInt16 lhs, OcaInt16 rhs)
        {
            OcaInt16 returnValue_;
            returnValue_.m_value = (Int16)(lhs.m_value - rhs.m_value);
            return returnValue_;
        }

        public static OcaInt16 operator *(OcaInt16 lhs, OcaInt16 rhs)
        {
            OcaInt16 returnValue_;
            returnValue_.m_value = (Int16)(lhs.m_value * rhs.m_value);
            return returnValue_;
        }

        public static OcaInt16 operator /(OcaInt16 lhs, OcaInt16 rhs)
        {
            OcaInt16 returnValue_;
            // Throws DivideByZeroException when rhs wraps 0.
            returnValue_.m_value = (Int16)(lhs.m_value / rhs.m_value);
            return returnValue_;
        }

        public static OcaInt16 operator %(OcaInt16 lhs, OcaInt16 rhs)
        {
            OcaInt16 returnValue_;
            // The sign follows lhs: 7 % -3 gives 1 and -7 % 3 gives -1.
            returnValue_.m_value = (Int16)(lhs.m_value % rhs.m_value);
            return returnValue_;
        }
    }
}
