/*
 * Wraps a native prototype-object identification record, a prototype object number paired with a
 * class identification, in a sealed managed class that holds one pointer to an 80-byte block on
 * the native heap. Both constructors allocate that block and fill it through native Create or
 * CreateCopy. Getters, equality and hashing read the block through native calls, and GetObjectData
 * streams it into a byte buffer. Dispose frees the block through __nativeFinalizer, after which
 * m_native is null and any getter would hand a null pointer to native code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.BlockMatrix
{
    [Serializable]
    public unsafe sealed partial class OcaProtoObjectIdentification : ISerializable, IEquatable<OcaProtoObjectIdentification>
    {
        /// <summary>
        /// The only state: the native block this wrapper owns. It is null if NativeHeap.New
        /// returned null, and null again once __nativeFinalizer has run.
        /// </summary>
        [System.Security.SecurityCritical]
        private global::OcaProtoObjectIdentification* m_native;

        /// <summary>
        /// Makes a second native record. A fresh 80-byte block is filled by CreateCopy from
        /// source's block, so each object frees only its own block.
        /// </summary>
        public OcaProtoObjectIdentification (OcaProtoObjectIdentification source)
        {
            m_native = null;
            if (null == source) {
                throw new ArgumentNullException ("source");
            }

            {
                var __p = (global::OcaProtoObjectIdentification*) NativeHeap.New ((System.UIntPtr) 80UL);
                // Stays false until CreateCopy returns. If CreateCopy throws, the finally block
                // sees false and deletes the block, so the allocation is not lost.
                bool __ownsPtr = false;
                global::OcaProtoObjectIdentification* __tmp;
                try {
                    // A null from NativeHeap.New skips CreateCopy and leaves m_native null instead
                    // of throwing.
                    __tmp = (__p != null) ? global::OcaProtoObjectIdentification.__Internal.CreateCopy ((global::OcaProtoObjectIdentification*) __p, source.m_native) : null;
                    __ownsPtr = true;
                } finally {
                    if (!__ownsPtr)
                        NativeHeap.Delete (__p, (System.UIntPtr) 80UL);
                }
                m_native = __tmp;
            }
            // Keeps source and this reachable until the native copy has finished reading and
            // writing their blocks.
            System.GC.KeepAlive (source);
            System.GC.KeepAlive (this);
        }

        /// <summary>
        /// The prototype object number goes to native Create as a plain uint. The class
        /// identification goes as the native pointer it exposes, so it must be non-null.
        /// </summary>
        public OcaProtoObjectIdentification (OcaProtoONo pONo, Oca.Occ.DataTypes.Framework.OcaClassIdentification classIdentification)
        {
            m_native = null;
            if (null == classIdentification) {
                throw new ArgumentNullException ("classIdentification");
            }

            {
                var __p = (global::OcaProtoObjectIdentification*) NativeHeap.New ((System.UIntPtr) 80UL);
                bool __ownsPtr = false;
                global::OcaProtoObjectIdentification* __tmp;
                try {
                    __tmp = (__p != null) ? global::OcaProtoObjectIdentification.__Internal.Create ((global::OcaProtoObjectIdentification*) __p, ((uint) pONo), classIdentification.op_Implicit ()) : null;
                    __ownsPtr = true;
                } finally {
                    if (!__ownsPtr)
                        NativeHeap.Delete (__p, (System.UIntPtr) 80UL);
                }
                m_native = __tmp;
            }
            // Holds classIdentification alive until Create has read its native block through the
            // raw pointer.
            System.GC.KeepAlive (classIdentification);
            System.GC.KeepAlive (this);
        }

        /// <summary>
        /// Read from the native block on every call; nothing is cached on the managed side.
        /// </summary>
        public OcaProtoONo PONo
        {
            get {
                var __ret = global::OcaProtoObjectIdentification.__Internal.GetPONo ((global::OcaProtoObjectIdentification*) m_native);
                var __result0 = (OcaProtoONo) __ret;
                System.GC.KeepAlive (this);
                return __result0;
            }
        }

        public Oca.Occ.DataTypes.Framework.OcaClassIdentification ClassIdentification
        {
            get {
                var __ret = global::OcaProtoObjectIdentification.__Internal.GetClassIdentification ((global::OcaProtoObjectIdentification*) m_native);
                var __result0 = (Oca.Occ.DataTypes.Framework.OcaClassIdentification) __ret;
                System.GC.KeepAlive (this);
                return __result0;
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals (object obj)
        {
            // The as cast yields null for any other type, and Equals(other) turns that null into
            // false.
            var other = obj as OcaProtoObjectIdentification;
            return Equals (other);
        }

        /// <summary>
        /// A null argument gives false. Otherwise the result comes from operator ==, and so from
        /// native op_Equal.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals (OcaProtoObjectIdentification other)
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
        /// XOR of the two part hashes, for example 12 and 10 give 6. Each part comes from a getter
        /// that calls into native code.
        /// </summary>
        public override int GetHashCode ()
        {
            var __result0 = PONo.GetHashCode ();
            int to0 = ClassIdentification.GetHashCode () ^ __result0;
            System.GC.KeepAlive (this);
            return to0;
        }

        /// <summary>
        /// Native GetObjectData writes the record through dataWriter.Writer. The whole buffer is
        /// stored under the single key byteStream, which any reader must use.
        /// </summary>
        [System.Security.SecurityCritical]
        public void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            if (null == info) {
                throw new ArgumentNullException ("info");
            }
            using (var dataWriter = new SerializationWriter()) {
                global::OcaProtoObjectIdentification.__Internal.GetObjectData ((global::OcaProtoObjectIdentification*) m_native, SerializationWriter.Destination, dataWriter.Writer);
                info.AddValue ("byteStream", dataWriter.GetBuffer ());
            }
            System.GC.KeepAlive (this);
        }

        /// <summary>
        /// Returns the raw pointer without copying it, so other wrappers can pass this record to
        /// native calls. The pointer remains owned by this object and is freed when it is disposed.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal global::OcaProtoObjectIdentification* op_Implicit ()
        {
            return m_native;
        }

        /// <summary>
        /// Wraps an arbitrary native pointer by passing it to the pointer-taking constructor; no
        /// null or type check happens here.
        /// </summary>
        public static unsafe explicit operator OcaProtoObjectIdentification (void* value)
        {
            return new OcaProtoObjectIdentification((global::OcaProtoObjectIdentification*)value);
        }

        /// <summary>
        /// Two nulls give true and exactly one null gives false. Two live objects are compared by
        /// native op_Equal; reference identity is not tested first.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator == (OcaProtoObjectIdentification lhs, OcaProtoObjectIdentification rhs)
        {
            bool result = false;
            if (((object) lhs) != null)
            {
                if (((object) rhs) != null) result = global::OcaProtoObjectIdentification.__Internal.op_Equal ((global::OcaProtoObjectIdentification*) lhs.m_native, ((global::OcaProtoObjectIdentification*) rhs.m_native));
            }
            else
            {
                result = ((object) rhs) == null;
            }
            System.GC.KeepAlive (lhs);
            System.GC.KeepAlive (rhs);
            return result;
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator != (OcaProtoObjectIdentification lhs, OcaProtoObjectIdentification rhs)
        {
            // Always the negation of operator ==, so the null rules match it.
            bool __result0;
            if ((lhs == rhs) == true) __result0 = false;
            else __result0 = true;
            return __result0;
        }

        /// <summary>
        /// Runs the native finalizer on the block and then frees the same 80 bytes that were
        /// allocated. Setting m_native to null makes a repeated call do nothing.
        /// </summary>
        private void __nativeFinalizer()
        {
            if (m_native != null)
            {
                global::OcaProtoObjectIdentification.__Internal.__nativeFinalizer((global::OcaProtoObjectIdentification*) m_native);
                NativeHeap.Delete (m_native, (System.UIntPtr) 80UL);
            }
            m_native = null;
        }

        /// <summary>
        /// Frees the native block whether disposing is true or false.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            __nativeFinalizer();
        }
    }
}
