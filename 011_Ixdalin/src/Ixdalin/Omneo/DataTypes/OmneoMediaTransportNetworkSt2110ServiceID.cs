using System;

namespace Ixdalin.Omneo.DataTypes
{
    /// <summary>
    /// Omneo specific extensions of OCA Application Network Service ID for ST2110
    /// </summary>
    /// <version>Version 3.0.0</version>
    /// <status>PRELIMINARY</status>
    /// <preliminary>true</preliminary>
    [System.Serializable]
    public sealed unsafe partial class OmneoMediaTransportNetworkSt2110ServiceID : Oca.Occ.DataTypes.Network.OcaApplicationNetworkServiceID, System.IEquatable<OmneoMediaTransportNetworkSt2110ServiceID>
    {
        /// <summary>
        /// Equals accessor
        /// </summary>
        /// <param name="obj">OCA object being compared with this object</param>
        /// <returns>
        /// True if the OCA objects are equal; otherwise, false.
        /// A null OCA object is not equal to another other than null.
        /// </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override sealed bool Equals(object obj)
        {
            // An argument of another type becomes null through the as cast, so the result is
            // false.
            return this.Equals(obj as global::Ixdalin.Omneo.DataTypes.OmneoMediaTransportNetworkSt2110ServiceID);
        }

        /// <summary>
        /// Equals accessor
        /// </summary>
        /// <param name="other">OCA object being compared with this object</param>
        /// <returns>
        /// True if the OCA objects are equal; otherwise, false.
        /// </returns>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(global::Ixdalin.Omneo.DataTypes.OmneoMediaTransportNetworkSt2110ServiceID other)
        {
            // A null argument is never equal to an instance.
            bool result = (null != (object)other);
            if (result) {
                // Defers to the equality operator, so matching content, not identity, decides the
                // result.
                result = (this == other);
            }
            return result;
        }

        /// <summary>
        /// Hash code function.
        /// </summary>
        /// <returns>
        /// Hash code for this OCA object.
        /// A null OCA object always returns a hash code of zero.
        /// </returns>
        public override sealed int GetHashCode()
        {
            int rtn = 0;
            // ServiceName is the only input to the hash. A null ServiceName would throw here.
            rtn ^= this.ServiceName.GetHashCode();
            // Keeps the native object alive until the inherited ServiceName read has finished.
            GC.KeepAlive(this);
            return rtn;
        }

        /// <summary>
        /// Native Interface Pointer Accessor
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal global::OmneoMediaTransportNetworkSt2110ServiceID* op_Implicit()
        {
            // Returns the base Native pointer reinterpreted as this type, without ownership.
            return (global::OmneoMediaTransportNetworkSt2110ServiceID*)this.Native;
        }

        /// <summary>
        /// Native Interface Creator.
        /// The user is required to call Dispose on the returned object to prevent memory leaks.
        /// </summary>
        /// <param name="value">Native Interface Pointer</param>
        public static explicit operator OmneoMediaTransportNetworkSt2110ServiceID(void* value)
        {
            // The doc comment requires the caller to dispose of the returned wrapper.
            return new OmneoMediaTransportNetworkSt2110ServiceID((global::OmneoMediaTransportNetworkSt2110ServiceID*)value);
        }

        /// <summary>
        /// Inequality operator
        /// </summary>
        /// <param name="lhs">Left-hand-side operand</param>
        /// <param name="rhs">Right-hand-side operand</param>
        /// <returns>
        /// True if the operands are not equal; otherwise, false.
        /// A null operand is not equal to anything other than null.
        /// </returns>
        [System.Runtime.CompilerServices.SpecialName]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator !=(global::Ixdalin.Omneo.DataTypes.OmneoMediaTransportNetworkSt2110ServiceID lhs, global::Ixdalin.Omneo.DataTypes.OmneoMediaTransportNetworkSt2110ServiceID rhs)
        {
            // Defined as the negation of ==, so the two operators always agree, including when
            // both operands are null.
            bool result = !(lhs == rhs);
            return result;
        }
    }
}
