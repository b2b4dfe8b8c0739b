/*
 * Supplies equality, ordering, increment, decrement and arithmetic operators for OcaInt8. Each
 * operator reads the wrapped SByte values and returns a new instance, leaving both operands as
 * they were. Arithmetic is done in Int32 and cast to SByte, so results wrap the same way as in the
 * in-place methods. == and != compare raw values and agree with Equals.
 */
using System;
using System.Runtime.InteropServices;

namespace Oca.Occ.DataTypes
{
    public partial struct OcaInt8
    {
        /// <summary>
        /// MarshalAs U1 hands interop callers the result as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator ==(OcaInt8 lhs, OcaInt8 rhs)
        {
            Boolean returnValue_ = (lhs.m_value == rhs.m_value);
            return returnValue_;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator !=(OcaInt8 lhs, OcaInt8 rhs)
        {
            Boolean returnValue_ = (lhs.m_value != rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator <(OcaInt8 lhs, OcaInt8 rhs)
        {
            Boolean returnValue_ = (lhs.m_value < rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator <=(OcaInt8 lhs, OcaInt8 rhs)
        {
            Boolean returnValue_ = (lhs.m_value <= rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator >(OcaInt8 lhs, OcaInt8 rhs)
        {
            Boolean returnValue_ = (lhs.m_value > rhs.m_value);
            return returnValue_;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean operator >=(OcaInt8 lhs, OcaInt8 rhs)
        {
            Boolean returnValue_ = (lhs.m_value >= rhs.m_value);
            return returnValue_;
        }

        /// <summary>
        /// The operand is a copy. C# stores the returned instance back into the caller's variable,
        /// so x++ yields the old value and ++x the new one.
        /// </summary>
        public static OcaInt8 operator ++(OcaInt8 value)
        {
            // At 127 the sum 128 wraps to -128 under an unchecked cast.
            SByte modifiedValue_ = (SByte)(value.m_value + 1);
            value.m_value = modifiedValue_;
            OcaInt8 returnValue_;
            returnValue_.m_value = modifiedValue_;
            return returnValue_;
        }

        public static OcaInt8 operator --(OcaInt8 value)
        {
            SByte modifiedValue_ = (SByte)(value.m_value - 1);
            value.m_value = modifiedValue_;
            OcaInt8 returnValue_;
            returnValue_.m_value = modifiedValue_;
            return returnValue_;
        }

        public static OcaInt8 operator +(OcaInt8 lhs, OcaInt8 rhs)
        {
            OcaInt8 returnValue_;
            // For example, 100 + 100 = 200 in Int32, and the cast gives -56.
            returnValue_.m_value = (SByte)(lhs.m_value + rhs.m_value);
            return returnValue_;
        }

        public static OcaInt8 operator -(OcaInt8 lhs, OcaInt8 rhs)
        {
            OcaInt8 returnValue_;
            returnValue_.m_value = (SByte)(lhs.m_value - rhs.m_value);
            return returnValue_;
        }

        public static OcaInt8 operator *(OcaInt8 lhs, OcaInt8 rhs)
        {
            OcaInt8 returnValue_;
            returnValue_.m_value = (SByte)(lhs.m_value * rhs.m_value);
            return returnValue_;
        }

        public static OcaInt8 operator /(OcaInt8 lhs, OcaInt8 rhs)
        {
            OcaInt8 returnValue_;
            // Throws DivideByZeroException when rhs wraps 0.
            returnValue_.m_value = (SByte)(lhs.m_value / rhs.m_value);
            return returnValue_;
        }

        public static OcaInt8 operator %(OcaInt8 lhs, OcaInt8 rhs)
        {
            OcaInt8 returnValue_;
            // The sign follows lhs: -7 % 3 gives -1.
            returnValue_.m_value = (SByte)(lhs.m_value % rhs.m_value);
            return returnValue_;
        }
    }
}
