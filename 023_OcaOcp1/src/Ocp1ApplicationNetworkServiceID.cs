/*
 * Wraps a native application network service ID in a managed object with value-style equality. The
 * object Equals and the typed Equals both end in the == operator, != negates that operator, and
 * GetHashCode uses only ServiceID. op_Implicit returns the native pointer the object wraps, and
 * the explicit conversion from void* builds a new wrapper around a raw pointer.
 */
using System;
using System.Runtime.InteropServices;
namespace Oca.Ocp1 {
    /// <summary>
    /// Specifies the type implicit conversion operators
    /// and value initialization operators constructors for the Ocp1ApplicationNetworkServiceID class.
    /// </summary>
    [global::System.Serializable]
    public sealed partial class Ocp1ApplicationNetworkServiceID : Oca.Occ.DataTypes.Network.OcaApplicationNetworkServiceID, System.IEquatable<Ocp1ApplicationNetworkServiceID>
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public sealed override bool Equals(object obj) {
            // The as cast gives null for a null argument or for an object of any other type, so
            // the typed Equals then returns false.
            var tmp = obj as Ocp1ApplicationNetworkServiceID;
            return Equals(tmp);
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(Ocp1ApplicationNetworkServiceID other) {
            // Casting to object makes this a reference test, so a null other returns false without
            // reaching ==.
            bool tmp = null != ((object)other);
            if (tmp) {
                tmp = ((this) == (other));
            }
            return tmp;
        }
        public sealed override int GetHashCode() {
            int tmp = (ServiceID).GetHashCode();
            // Keeps the wrapper reachable until ServiceID has been read from native memory.
            global::System.GC.KeepAlive(this);
            return tmp;
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::Ocp1ApplicationNetworkServiceID* op_Implicit() {
            return ((global::Ocp1ApplicationNetworkServiceID*)Native);
        }
        public unsafe static explicit operator Ocp1ApplicationNetworkServiceID(void* value) {
            return new Ocp1ApplicationNetworkServiceID((global::Ocp1ApplicationNetworkServiceID*)value);
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator !=(Ocp1ApplicationNetworkServiceID lhs, Ocp1ApplicationNetworkServiceID rhs) {
            return !(((lhs) == (rhs)));
        }
    }
}
