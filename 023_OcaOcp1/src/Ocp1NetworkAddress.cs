/*
 * Wraps a native OCP.1 network address, reading its Port from native memory and giving it
 * value-style equality that ends in the == operator. GetHashCode combines DestHostOrIPAddress and
 * Port. op_Implicit returns the raw native pointer that the network classes pass to their
 * multicast join and leave calls.
 */
using System;
using System.Runtime.InteropServices;
using Oca.Occ.DataTypes;

namespace Oca.Ocp1
{
    /// <summary>
    /// Specifies the type implicit conversion operators
    /// and value initialization operators constructors for the Ocp1NetworkAddress class.
    /// </summary>
    [Serializable]
    public sealed partial class Ocp1NetworkAddress : Oca.Occ.DataTypes.Network.OcaNetworkAddress, IEquatable<Ocp1NetworkAddress>
    {
        public unsafe OcaUint16 Port
        {
            get
            {
                // Read from the native object on each access; GC.KeepAlive keeps the wrapper
                // reachable until the value has been copied out.
                OcaUint16 tmp = (OcaUint16)global::Ocp1NetworkAddress.Port((global::Ocp1NetworkAddress*)Native);
                GC.KeepAlive(this);
                return tmp;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // A null argument or an object of another type becomes null here, so the typed Equals
            // returns false.
            Ocp1NetworkAddress tmp = obj as Ocp1NetworkAddress;
            return Equals(tmp);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(Ocp1NetworkAddress other)
        {
            bool tmp = null != (object)other;
            if (tmp)
            {
                tmp = ((this) == (other));
            }
            return tmp;
        }

        public sealed override int GetHashCode()
        {
            // XOR of the two hashes, e.g. 12 ^ 5 = 9. Because XOR does not depend on order,
            // swapping the two component hashes gives the same result.
            int tmp = (DestHostOrIPAddress.GetHashCode() ^ Port.GetHashCode());
            GC.KeepAlive(this);
            return tmp;
        }

        [System.Runtime.CompilerServices.SpecialName]
        internal unsafe global::Ocp1NetworkAddress* op_Implicit()
        {
            // Returns the wrapped pointer without copying it, so the caller must keep this object
            // alive while it uses the pointer.
            return (global::Ocp1NetworkAddress*)Native;
        }

        public static unsafe explicit operator Ocp1NetworkAddress(void* value)
        {
            return new Ocp1NetworkAddress((global::Ocp1NetworkAddress*)value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(Ocp1NetworkAddress lhs, Ocp1NetworkAddress rhs)
        {
            return !((lhs) == (rhs));
        }
    }
}
