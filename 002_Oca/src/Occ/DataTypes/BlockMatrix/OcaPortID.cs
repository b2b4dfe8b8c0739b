/*
 * Wraps a native port identifier, made of a mode and an index, in a managed type that can be
 * serialized, compared and sorted. Each instance owns one 16-byte native block: the constructors
 * allocate it and have Module1 initialise it, and ReleaseNative tears it down and frees it.
 * Between those two points the getters, equality, ordering and serialization read the block
 * through Module1 calls. After each native call, GC.KeepAlive keeps the wrappers involved
 * reachable until the call has returned. Equality and ordering are decided on the native side,
 * while the hash combines the Mode and Index values read through the getters.
 */
namespace Oca.Occ.DataTypes.BlockMatrix {
    [System.Serializable]
    public sealed partial class OcaPortID : System.Runtime.Serialization.ISerializable, System.IComparable<OcaPortID>, System.IEquatable<OcaPortID> {
        /// <summary>
        /// This is the native object that this wrapper owns. It is null until a constructor stores
        /// the result of Module1.fks, stays null if the allocation returned null, and is set back
        /// to null after ReleaseNative.
        /// </summary>
        [System.Security.SecurityCritical]
        unsafe private global::OcaPortID* m_native;
        /// <summary>
        /// Copy constructor. A null source throws ArgumentNullException before anything is
        /// allocated. Otherwise a fresh 16-byte block is initialised from the source's native
        /// object, so the two wrappers own separate blocks and release them independently.
        /// </summary>
        unsafe public OcaPortID(OcaPortID source) {
            m_native = null;
            if (null == (object)(source))
            {
                throw new System.ArgumentNullException("source");
            }
            // The size 16 must match the sizes used by the failure path in finally and by
            // ReleaseNative, because all three pass it when freeing the block.
            global::OcaPortID* memory = (global::OcaPortID*)(Module1.@new(16ul));
            // constructed becomes true only after Module1.fks returns. If that call throws,
            // finally sees false and frees the raw block so it does not leak. If the allocation
            // returns null, nothing is initialised, m_native stays null and nothing is freed.
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    m_native = Module1.fks(memory, source.m_native);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)(memory), 16ul);
            }
            // Keeps source reachable until the native call that reads its pointer has finished, so
            // it cannot be collected in the middle of the copy.
            System.GC.KeepAlive((object)(source));
            System.GC.KeepAlive((object)(this));
        }
        /// <summary>
        /// Before Module1.fks initialises the fresh block, mode is converted to the native enum and
        /// index to ushort. The allocation and cleanup steps match those of the copy constructor.
        /// </summary>
        unsafe public OcaPortID(OcaPortMode mode, OcaUint16 index) {
            m_native = null;
            global::OcaPortID* memory = (global::OcaPortID*)(Module1.@new(16ul));
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    m_native = Module1.fks(memory, (global::OcaPortMode)(mode), (ushort)(index));
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)(memory), 16ul);
            }
            System.GC.KeepAlive((object)(this));
        }
        unsafe public OcaPortMode Mode {
            get {
                // Each read goes to the native object; no managed copy of the mode or index is
                // kept.
                OcaPortMode result = Module1.gef(m_native);
                System.GC.KeepAlive((object)(this));
                return result;
            }
        }
        unsafe public OcaUint16 Index {
            get {
                ushort value = Module1.geg(m_native);
                OcaUint16 result = (OcaUint16)(value);
                System.GC.KeepAlive((object)(this));
                return result;
            }
        }
        /// <summary>
        /// A null other counts as smaller, so non-null instances sort after null. Otherwise the
        /// native &lt; and &gt; decide the result: -1 when this &lt; other, 1 when this &gt; other,
        /// and 0 when neither holds.
        /// </summary>
        public int CompareTo(OcaPortID other) {
            if (null == (object)(other))
            {
                return 1;
            }
            if (this < other)
            {
                return -1;
            }
            return (this > other) ? 1 : 0;
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public sealed override bool Equals(object obj) {
            // The as cast yields null for any object that is not an OcaPortID, and
            // Equals(OcaPortID) then returns false.
            OcaPortID other = (obj as OcaPortID);
            return Equals(other);
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(OcaPortID other) {
            // This goes through operator ==, so equality is decided by the native comparison
            // rather than by reference.
            return null != (object)(other) && this == other;
        }
        public sealed override int GetHashCode() {
            // XOR means two instances with the same Mode and Index get the same hash. Swapping
            // which value's hash is on which side does not change the result.
            OcaUint16 index = Index;
            int hash = Mode.GetHashCode() ^ index.GetHashCode();
            System.GC.KeepAlive((object)(this));
            return hash;
        }
        [System.Security.SecurityCritical]
        unsafe public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            if (null == (object)(info))
            {
                throw new System.ArgumentNullException("info");
            }
            // The buffer is taken inside the using block, before the writer is disposed. The whole
            // native state is stored as a single value under the key byteStream, and context is
            // not used.
            using (Oca.Occ.DataTypes.Helpers.SerializationWriter writer = new Oca.Occ.DataTypes.Helpers.SerializationWriter())
            {
                Module1.fkw(m_native, Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", (object)(writer.GetBuffer()));
            }
            System.GC.KeepAlive((object)(this));
        }
        /// <summary>
        /// This returns the owned pointer itself, not a copy, and the wrapper keeps ownership. A
        /// caller must therefore keep the wrapper reachable while using the pointer.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        unsafe internal global::OcaPortID* op_Implicit() {
            return m_native;
        }
        unsafe public static explicit operator OcaPortID(void* value) {
            return new OcaPortID((global::OcaPortID*)value);
        }
        /// <summary>
        /// Two nulls are equal, and a null compared with a non-null is not. Only two non-null
        /// instances reach the native comparison, and unlike the ordering operators, null never
        /// throws here.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public static bool operator ==(OcaPortID lhs, OcaPortID rhs) {
            bool result;
            if (null != (object)(lhs))
            {
                result = null != (object)(rhs) && Module1.fkv(lhs.m_native, rhs.m_native);
            }
            else
            {
                result = null == (object)(rhs);
            }
            System.GC.KeepAlive((object)(lhs));
            System.GC.KeepAlive((object)(rhs));
            return result;
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator !=(OcaPortID lhs, OcaPortID rhs) {
            return !(lhs == rhs);
        }
        /// <summary>
        /// Each ordering operator rejects a null on either side with ArgumentNullException, then
        /// hands both native pointers to its own Module1 comparison.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public static bool operator <(OcaPortID lhs, OcaPortID rhs) {
            if (null == (object)(lhs))
            {
                throw new System.ArgumentNullException("lhs");
            }
            if (null == (object)(rhs))
            {
                throw new System.ArgumentNullException("rhs");
            }
            bool result = Module1.geh(lhs.m_native, rhs.m_native);
            System.GC.KeepAlive((object)(lhs));
            System.GC.KeepAlive((object)(rhs));
            return result;
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public static bool operator <=(OcaPortID lhs, OcaPortID rhs) {
            if (null == (object)(lhs))
            {
                throw new System.ArgumentNullException("lhs");
            }
            if (null == (object)(rhs))
            {
                throw new System.ArgumentNullException("rhs");
            }
            bool result = Module1.gej(lhs.m_native, rhs.m_native);
            System.GC.KeepAlive((object)(lhs));
            System.GC.KeepAlive((object)(rhs));
            return result;
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public static bool operator >(OcaPortID lhs, OcaPortID rhs) {
            if (null == (object)(lhs))
            {
                throw new System.ArgumentNullException("lhs");
            }
            if (null == (object)(rhs))
            {
                throw new System.ArgumentNullException("rhs");
            }
            bool result = Module1.gei(lhs.m_native, rhs.m_native);
            System.GC.KeepAlive((object)(lhs));
            System.GC.KeepAlive((object)(rhs));
            return result;
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public static bool operator >=(OcaPortID lhs, OcaPortID rhs) {
            if (null == (object)(lhs))
            {
                throw new System.ArgumentNullException("lhs");
            }
            if (null == (object)(rhs))
            {
                throw new System.ArgumentNullException("rhs");
            }
            bool result = Module1.gek(lhs.m_native, rhs.m_native);
            System.GC.KeepAlive((object)(lhs));
            System.GC.KeepAlive((object)(rhs));
            return result;
        }
        /// <summary>
        /// Runs Module1.fkt on the native object and then frees its 16 bytes. Resetting m_native to
        /// null makes a second call do nothing.
        /// </summary>
        unsafe private void ReleaseNative() {
            global::OcaPortID* native = m_native;
            if (native != null)
            {
                Module1.fkt(native);
                Module1.delete((void*)(native), 16ul);
            }
            m_native = null;
        }
        /// <summary>
        /// The disposing flag is ignored, so the native object is released whichever way this is
        /// called.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing) {
            ReleaseNative();
        }
    }
}
