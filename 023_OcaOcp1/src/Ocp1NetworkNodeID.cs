/*
 * Wraps a native OCP.1 network node ID with value-style equality. Both Equals overloads test for
 * null and then use the == operator, != negates it, and GetHashCode uses only NodeID. op_Implicit
 * returns the native pointer, and the explicit conversion wraps a raw void* pointer in a new
 * instance.
 */
using System;
using System.Runtime.InteropServices;

namespace Oca.Ocp1
{
    /// <summary>
    /// Specifies the type implicit conversion operators
    /// and value initialization operators constructors for the Ocp1NetworkNodeID class.
    /// </summary>
    [Serializable]
    [Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public sealed partial class Ocp1NetworkNodeID : Oca.Occ.DataTypes.Network.OcaNetworkNodeID, IEquatable<Ocp1NetworkNodeID>
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            Ocp1NetworkNodeID tmp = obj as Ocp1NetworkNodeID;
            return Equals(tmp);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(Ocp1NetworkNodeID other)
        {
            // The test goes through object so that a null other returns false without calling ==.
            bool tmp = null != (object)other;
            if (tmp)
            {
                tmp = ((this) == (other));
            }
            return tmp;
        }

        public sealed override int GetHashCode()
        {
            // Only NodeID feeds the hash, so two wrappers with the same NodeID produce the same
            // hash.
            int tmp = NodeID.GetHashCode();
            GC.KeepAlive(this);
            return tmp;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::Ocp1NetworkNodeID* op_Implicit()
        {
            return (global::Ocp1NetworkNodeID*)Native;
        }

        public static unsafe explicit operator Ocp1NetworkNodeID(void* value)
        {
            // The pointer is wrapped as given, so the instance shares the native memory the caller
            // supplied.
            return new Ocp1NetworkNodeID((global::Ocp1NetworkNodeID*)value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Ocp1NetworkNodeID lhs, Ocp1NetworkNodeID rhs)
        {
            return !((lhs) == (rhs));
        }
    }
}
