/*
 * Wraps two native records in sealed managed classes. OcaProtoPortID holds a port mode and a
 * 16-bit index in a 16-byte native block. OcaProtoPort holds an owner prototype object number, a
 * port ID and a name in a 64-byte block. OcaProtoPort's constructor passes the raw pointers of its
 * OcaProtoPortID and OcaString arguments, taken through op_Implicit, to native Create. Its ProtoID
 * getter casts the native result back to OcaProtoPortID. Each object owns one native block, which
 * is allocated in a constructor and released by Dispose through __nativeFinalizer; equality,
 * hashing and serialization all read that block through native calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.BlockMatrix
{
    [Serializable]
    public unsafe sealed partial class OcaProtoPortID : ISerializable, IEquatable<OcaProtoPortID>
    {
        /// <summary>
        /// Owned pointer to the 16-byte native block. The byte count passed to NativeHeap.New must
        /// match the one passed to NativeHeap.Delete in the finally blocks and in
        /// __nativeFinalizer.
        /// </summary>
        [System.Security.SecurityCritical]
        private global::OcaProtoPortID* m_native;

        /// <summary>
        /// Copies source's native record into a newly allocated 16-byte block, so the two objects
        /// never share memory.
        /// </summary>
        public OcaProtoPortID (OcaProtoPortID source)
        {
            m_native = null;
            if (null == source) {
                throw new ArgumentNullException ("source");
            }

            {
                var __p = (global::OcaProtoPortID*) NativeHeap.New ((System.UIntPtr) 16UL);
                // Set only after CreateCopy returns. An exception from CreateCopy leaves it false,
                // and the finally block then frees the new block.
                bool __ownsPtr = false;
                global::OcaProtoPortID* __tmp;
                try {
                    // When NativeHeap.New returns null, CreateCopy is skipped and the object ends
                    // up with a null m_native.
                    __tmp = (__p != null) ? global::OcaProtoPortID.__Internal.CreateCopy ((global::OcaProtoPortID*) __p, source.m_native) : null;
                    __ownsPtr = true;
                } finally {
                    if (!__ownsPtr)
                        NativeHeap.Delete (__p, (System.UIntPtr) 16UL);
                }
                m_native = __tmp;
            }
            // Both wrappers must outlive the native copy call, because only their raw pointers
            // reach native code.
            System.GC.KeepAlive (source);
            System.GC.KeepAlive (this);
        }

        /// <summary>
        /// Nothing is null-checked here. Mode is converted to the native port-mode enum and index
        /// to a ushort, so the full 0–65535 range reaches native Create unchanged.
        /// </summary>
        public OcaProtoPortID (OcaPortMode mode, OcaUint16 index)
        {
            m_native = null;

            {
                // Same allocate-then-fill pattern as the copy constructor: the block is freed in
                // finally if Create throws.
                var __p = (global::OcaProtoPortID*) NativeHeap.New ((System.UIntPtr) 16UL);
                bool __ownsPtr = false;
                global::OcaProtoPortID* __tmp;
                try {
                    __tmp = (__p != null) ? global::OcaProtoPortID.__Internal.Create ((global::OcaProtoPortID*) __p, ((global::OcaPortMode) mode), (ushort) index) : null;
                    __ownsPtr = true;
                } finally {
                    if (!__ownsPtr)
                        NativeHeap.Delete (__p, (System.UIntPtr) 16UL);
                }
                m_native = __tmp;
            }
            System.GC.KeepAlive (this);
        }

        public OcaPortMode Mode
        {
            get {
                // The native enum value is cast back to the managed OcaPortMode on each read.
                var __ret = global::OcaProtoPortID.__Internal.GetMode ((global::OcaProtoPortID*) m_native);
                OcaPortMode __result0 = (OcaPortMode) __ret;
                System.GC.KeepAlive (this);
                return __result0;
            }
        }

        public OcaUint16 Index
        {
            get {
                // Read as a raw ushort and wrapped in OcaUint16, so values span 0 to 65535.
                ushort __ret = global::OcaProtoPortID.__Internal.GetIndex ((global::OcaProtoPortID*) m_native);
                var __result0 = (OcaUint16) __ret;
                System.GC.KeepAlive (this);
                return __result0;
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals (object obj)
        {
            // Any object that is not an OcaProtoPortID becomes null here and compares unequal.
            var other = obj as OcaProtoPortID;
            return Equals (other);
        }

        /// <summary>
        /// Null gives false; a non-null argument is compared through operator ==, which calls
        /// native op_Equal.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals (OcaProtoPortID other)
        {
            bool __result0;
            if (((object) other) == null) __result0 = false;
            else __result0 = true;
            bool __result1;
            if (__result0 == false) __result1 = false;
            else __result1 = this == other;
            return __result1;
        }

        /// <summary>
        /// Index is read first and Mode second, but XOR ignores order. For example, mode hash 2 and
        /// index hash 7 give 5, the same as 7 and 2.
        /// </summary>
        public override int GetHashCode ()
        {
            var __result1 = Index;
            var __result0 = ((OcaPortMode) Mode).GetHashCode ();
            int to0 = __result0 ^ __result1.GetHashCode ();
            System.GC.KeepAlive (this);
            return to0;
        }

        /// <summary>
        /// The native record is serialized into a byte buffer and added to info as the single value
        /// byteStream; a null info throws before any native call.
        /// </summary>
        [System.Security.SecurityCritical]
        public void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            if (null == info) {
                throw new ArgumentNullException ("info");
            }
            // The writer is disposed only after GetBuffer has copied out its contents into info.
            using (var dataWriter = new SerializationWriter()) {
                global::OcaProtoPortID.__Internal.GetObjectData ((global::OcaProtoPortID*) m_native, SerializationWriter.Destination, dataWriter.Writer);
                info.AddValue ("byteStream", dataWriter.GetBuffer ());
            }
            System.GC.KeepAlive (this);
        }

        /// <summary>
        /// Hands out the owned pointer without copying it. OcaProtoPort's constructor uses this to
        /// pass a port ID to native Create.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal global::OcaProtoPortID* op_Implicit ()
        {
            return m_native;
        }

        /// <summary>
        /// Builds a wrapper around any native pointer through the pointer-taking constructor; the
        /// pointer is not checked.
        /// </summary>
        public static unsafe explicit operator OcaProtoPortID (void* value)
        {
            return new OcaProtoPortID((global::OcaProtoPortID*)value);
        }

        /// <summary>
        /// Null on both sides gives true and null on one side gives false. Otherwise native
        /// op_Equal decides, even when both sides are the same object.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator == (OcaProtoPortID lhs, OcaProtoPortID rhs)
        {
            bool result = false;
            if (((object) lhs) != null)
            {
                if (((object) rhs) != null) result = global::OcaProtoPortID.__Internal.op_Equal ((global::OcaProtoPortID*) lhs.m_native, ((global::OcaProtoPortID*) rhs.m_native));
            }
            else
            {
                result = ((object) rhs) == null;
            }
            System.GC.KeepAlive (lhs);
            System.GC.KeepAlive (rhs);
            return result;
        }

        /// <summary>
        /// Defined as the inverse of operator ==, so null handling matches it.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator != (OcaProtoPortID lhs, OcaProtoPortID rhs)
        {
            bool __result0;
            if ((lhs == rhs) == true) __result0 = false;
            else __result0 = true;
            return __result0;
        }

        /// <summary>
        /// Native cleanup runs before the 16 bytes are freed; nulling the pointer afterwards makes
        /// later calls a no-op.
        /// </summary>
        private void __nativeFinalizer()
        {
            if (m_native != null)
            {
                global::OcaProtoPortID.__Internal.__nativeFinalizer((global::OcaProtoPortID*) m_native);
                NativeHeap.Delete (m_native, (System.UIntPtr) 16UL);
            }
            m_native = null;
        }

        /// <summary>
        /// The disposing flag is not consulted; the native block is released either way.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            __nativeFinalizer();
        }
    }

    [Serializable]
    public unsafe sealed partial class OcaProtoPort : ISerializable, IEquatable<OcaProtoPort>
    {
        /// <summary>
        /// Owned pointer to a 64-byte native block that holds the owner, the port ID and the name.
        /// </summary>
        [System.Security.SecurityCritical]
        private global::OcaProtoPort* m_native;

        /// <summary>
        /// Fills a new 64-byte block from source's block with CreateCopy, so freeing one object
        /// does not touch the other's memory.
        /// </summary>
        public OcaProtoPort (OcaProtoPort source)
        {
            m_native = null;
            if (null == source) {
                throw new ArgumentNullException ("source");
            }

            {
                var __p = (global::OcaProtoPort*) NativeHeap.New ((System.UIntPtr) 64UL);
                // Becomes true only when CreateCopy returns; otherwise the finally block deletes
                // the 64 bytes just allocated.
                bool __ownsPtr = false;
                global::OcaProtoPort* __tmp;
                try {
                    __tmp = (__p != null) ? global::OcaProtoPort.__Internal.CreateCopy ((global::OcaProtoPort*) __p, source.m_native) : null;
                    __ownsPtr = true;
                } finally {
                    if (!__ownsPtr)
                        NativeHeap.Delete (__p, (System.UIntPtr) 64UL);
                }
                m_native = __tmp;
            }
            System.GC.KeepAlive (source);
            System.GC.KeepAlive (this);
        }

        /// <summary>
        /// Owner is passed as a uint. protoID and name are passed as the raw native pointers they
        /// expose, which is why both are null-checked before anything is allocated.
        /// </summary>
        public OcaProtoPort (OcaProtoONo owner, OcaProtoPortID protoID, OcaString name)
        {
            m_native = null;
            if (null == protoID) {
                throw new ArgumentNullException ("protoID");
            }
            if (null == name) {
                throw new ArgumentNullException ("name");
            }

            {
                var __p = (global::OcaProtoPort*) NativeHeap.New ((System.UIntPtr) 64UL);
                bool __ownsPtr = false;
                global::OcaProtoPort* __tmp;
                try {
                    // Create receives pointers to the argument objects' own native blocks, not
                    // managed references.
                    __tmp = (__p != null) ? global::OcaProtoPort.__Internal.Create ((global::OcaProtoPort*) __p, ((uint) owner), protoID.op_Implicit (), name.op_Implicit ()) : null;
                    __ownsPtr = true;
                } finally {
                    if (!__ownsPtr)
                        NativeHeap.Delete (__p, (System.UIntPtr) 64UL);
                }
                m_native = __tmp;
            }
            // protoID and name must stay reachable until Create has read their blocks through
            // those raw pointers.
            System.GC.KeepAlive (protoID);
            System.GC.KeepAlive (name);
            System.GC.KeepAlive (this);
        }

        public OcaProtoONo Owner
        {
            get {
                // The owner number is read from native memory and cast to OcaProtoONo on each
                // call.
                var __ret = global::OcaProtoPort.__Internal.GetOwner ((global::OcaProtoPort*) m_native);
                var __result0 = (OcaProtoONo) __ret;
                System.GC.KeepAlive (this);
                return __result0;
            }
        }

        public OcaProtoPortID ProtoID
        {
            get {
                // The native result is cast to OcaProtoPortID on each read. Compare the results
                // with == or Equals, which use native op_Equal, rather than by reference.
                var __ret = global::OcaProtoPort.__Internal.GetProtoID ((global::OcaProtoPort*) m_native);
                var __result0 = (OcaProtoPortID) __ret;
                System.GC.KeepAlive (this);
                return __result0;
            }
        }

        public OcaString Name
        {
            get {
                // Each read casts the native name result to OcaString.
                var __ret = global::OcaProtoPort.__Internal.GetName ((global::OcaProtoPort*) m_native);
                var __result0 = (OcaString) __ret;
                System.GC.KeepAlive (this);
                return __result0;
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals (object obj)
        {
            // A null or foreign type yields null, which Equals(other) reports as false.
            var other = obj as OcaProtoPort;
            return Equals (other);
        }

        /// <summary>
        /// False for null; otherwise the answer comes from operator ==, so from native op_Equal.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals (OcaProtoPort other)
        {
            bool __result0;
            if (((object) other) == null) __result0 = false;
            else __result0 = true;
            bool __result1;
            if (__result0 == false) __result1 = false;
            else __result1 = this == other;
            return __result1;
        }

        /// <summary>
        /// Three part hashes are XORed together as Owner ^ (ProtoID ^ Name). For example, 1, 2 and
        /// 4 give 7. Every getter here crosses into native code.
        /// </summary>
        public override int GetHashCode ()
        {
            var __result0 = ((OcaProtoONo) Owner).GetHashCode ();
            var __result1 = ProtoID.GetHashCode ();
            var __result2 = Name.GetHashCode ();
            int to0 = __result1 ^ __result2;
            int to1 = __result0 ^ to0;
            System.GC.KeepAlive (this);
            return to1;
        }

        /// <summary>
        /// Serializes the native record through the writer and stores the buffer under the key
        /// byteStream; info must be non-null.
        /// </summary>
        [System.Security.SecurityCritical]
        public void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            if (null == info) {
                throw new ArgumentNullException ("info");
            }
            using (var dataWriter = new SerializationWriter()) {
                global::OcaProtoPort.__Internal.GetObjectData ((global::OcaProtoPort*) m_native, SerializationWriter.Destination, dataWriter.Writer);
                info.AddValue ("byteStream", dataWriter.GetBuffer ());
            }
            System.GC.KeepAlive (this);
        }

        /// <summary>
        /// Returns the owned pointer unchanged; callers must not use it after this object is
        /// disposed.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal global::OcaProtoPort* op_Implicit ()
        {
            return m_native;
        }

        /// <summary>
        /// Wraps an unchecked native pointer through the pointer-taking constructor.
        /// </summary>
        public static unsafe explicit operator OcaProtoPort (void* value)
        {
            return new OcaProtoPort((global::OcaProtoPort*)value);
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal. Two live objects go to native op_Equal.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator == (OcaProtoPort lhs, OcaProtoPort rhs)
        {
            bool result = false;
            if (((object) lhs) != null)
            {
                if (((object) rhs) != null) result = global::OcaProtoPort.__Internal.op_Equal ((global::OcaProtoPort*) lhs.m_native, ((global::OcaProtoPort*) rhs.m_native));
            }
            else
            {
                result = ((object) rhs) == null;
            }
            System.GC.KeepAlive (lhs);
            System.GC.KeepAlive (rhs);
            return result;
        }

        /// <summary>
        /// The negation of operator ==.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator != (OcaProtoPort lhs, OcaProtoPort rhs)
        {
            bool __result0;
            if ((lhs == rhs) == true) __result0 = false;
            else __result0 = true;
            return __result0;
        }

        /// <summary>
        /// The native finalizer runs first, then the 64-byte block is freed; m_native is nulled so
        /// a second Dispose does nothing.
        /// </summary>
        private void __nativeFinalizer()
        {
            if (m_native != null)
            {
                global::OcaProtoPort.__Internal.__nativeFinalizer((global::OcaProtoPort*) m_native);
                NativeHeap.Delete (m_native, (System.UIntPtr) 64UL);
            }
            m_native = null;
        }

        /// <summary>
        /// The native block is released regardless of the disposing argument.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            __nativeFinalizer();
        }
    }
}
