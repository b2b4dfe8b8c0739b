/*
 * Wraps two native framework records in sealed managed classes. OcaPropertyDescriptor holds a
 * property ID, a base data type, and getter and setter method IDs in a 64-byte native block.
 * OcaProperty holds an object number plus a property descriptor in an 80-byte block. OcaProperty's
 * constructor passes the descriptor's raw pointer, taken through op_Implicit, to native Create,
 * and its Descriptor getter casts the native result back to OcaPropertyDescriptor. Each object
 * owns its block from construction until Dispose calls __nativeFinalizer. Getters, equality,
 * hashing and serialization all read the block through native calls.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.ExceptionServices;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Framework
{
    [Serializable]
    public unsafe sealed partial class OcaPropertyDescriptor : ISerializable, IEquatable<OcaPropertyDescriptor>
    {
        /// <summary>
        /// Owned pointer to the 64-byte native descriptor block. It is null when allocation failed
        /// and after __nativeFinalizer.
        /// </summary>
        [System.Security.SecurityCritical]
        private global::OcaPropertyDescriptor* m_native;

        /// <summary>
        /// Allocates a new 64-byte block and copies source's record into it with CreateCopy; the
        /// copy has its own block and lifetime.
        /// </summary>
        public OcaPropertyDescriptor (OcaPropertyDescriptor source)
        {
            m_native = null;
            if (null == source) {
                throw new ArgumentNullException ("source");
            }

            {
                var __p = (global::OcaPropertyDescriptor*) NativeHeap.New ((System.UIntPtr) 64UL);
                // Remains false if CreateCopy throws, so the finally block frees the new block
                // instead of leaving it allocated and unowned.
                bool __ownsPtr = false;
                global::OcaPropertyDescriptor* __tmp;
                try {
                    // A null from NativeHeap.New skips the copy, and m_native stays null.
                    __tmp = (__p != null) ? global::OcaPropertyDescriptor.__Internal.CreateCopy ((global::OcaPropertyDescriptor*) __p, source.m_native) : null;
                    __ownsPtr = true;
                } finally {
                    if (!__ownsPtr)
                        NativeHeap.Delete (__p, (System.UIntPtr) 64UL);
                }
                m_native = __tmp;
            }
            // Keeps source alive until native code has finished reading its block.
            System.GC.KeepAlive (source);
            System.GC.KeepAlive (this);
        }

        /// <summary>
        /// The three ID arguments are reference types passed as raw native pointers and are
        /// null-checked in order: propertyID, getterMethodID, setterMethodID. baseDataType is
        /// converted to the native enum and needs no check.
        /// </summary>
        public OcaPropertyDescriptor (OcaPropertyID propertyID, OcaBaseDataType baseDataType, OcaMethodID getterMethodID, OcaMethodID setterMethodID)
        {
            m_native = null;
            if (null == propertyID) {
                throw new ArgumentNullException ("propertyID");
            }
            if (null == getterMethodID) {
                throw new ArgumentNullException ("getterMethodID");
            }
            if (null == setterMethodID) {
                throw new ArgumentNullException ("setterMethodID");
            }

            {
                var __p = (global::OcaPropertyDescriptor*) NativeHeap.New ((System.UIntPtr) 64UL);
                bool __ownsPtr = false;
                global::OcaPropertyDescriptor* __tmp;
                try {
                    // Create receives the native blocks of the three ID objects, not the managed
                    // objects themselves.
                    __tmp = (__p != null) ? global::OcaPropertyDescriptor.__Internal.Create ((global::OcaPropertyDescriptor*) __p, propertyID.op_Implicit (), ((global::OcaBaseDataType) baseDataType), getterMethodID.op_Implicit (), setterMethodID.op_Implicit ()) : null;
                    __ownsPtr = true;
                } finally {
                    if (!__ownsPtr)
                        NativeHeap.Delete (__p, (System.UIntPtr) 64UL);
                }
                m_native = __tmp;
            }
            // These three keep-alive calls stop the ID wrappers from being collected while Create
            // still reads their native blocks.
            System.GC.KeepAlive (propertyID);
            System.GC.KeepAlive (getterMethodID);
            System.GC.KeepAlive (setterMethodID);
            System.GC.KeepAlive (this);
        }

        public OcaPropertyID PropertyID
        {
            get {
                // Reads the property ID from native memory and casts it to OcaPropertyID on each
                // call.
                var __ret = global::OcaPropertyDescriptor.__Internal.GetPropertyID ((global::OcaPropertyDescriptor*) m_native);
                var __result0 = (OcaPropertyID) __ret;
                System.GC.KeepAlive (this);
                return __result0;
            }
        }

        public OcaBaseDataType BaseDataType
        {
            get {
                // The native enum value is cast back to the managed OcaBaseDataType.
                var __ret = global::OcaPropertyDescriptor.__Internal.GetBaseDataType ((global::OcaPropertyDescriptor*) m_native);
                OcaBaseDataType __result0 = (OcaBaseDataType) __ret;
                System.GC.KeepAlive (this);
                return __result0;
            }
        }

        public OcaMethodID GetterMethodID
        {
            get {
                // Reads the getter method ID from native memory and casts it to OcaMethodID on
                // each call.
                var __ret = global::OcaPropertyDescriptor.__Internal.GetGetterMethodID ((global::OcaPropertyDescriptor*) m_native);
                var __result0 = (OcaMethodID) __ret;
                System.GC.KeepAlive (this);
                return __result0;
            }
        }

        public OcaMethodID SetterMethodID
        {
            get {
                // Same as GetterMethodID, but for the setter ID.
                var __ret = global::OcaPropertyDescriptor.__Internal.GetSetterMethodID ((global::OcaPropertyDescriptor*) m_native);
                var __result0 = (OcaMethodID) __ret;
                System.GC.KeepAlive (this);
                return __result0;
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals (object obj)
        {
            // An object of another type becomes null and therefore compares unequal.
            var other = obj as OcaPropertyDescriptor;
            return Equals (other);
        }

        /// <summary>
        /// Null gives false; otherwise operator == decides through native op_Equal.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals (OcaPropertyDescriptor other)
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
        /// All four part hashes are XORed: Setter ^ (Getter ^ (BaseDataType ^ PropertyID)). For
        /// example, 1, 2, 4 and 8 give 15. Each getter is a separate native call.
        /// </summary>
        public override int GetHashCode ()
        {
            var __result2 = GetterMethodID.GetHashCode ();
            var __result1 = PropertyID.GetHashCode ();
            var __result0 = ((OcaBaseDataType) BaseDataType).GetHashCode ();
            int to0 = __result0 ^ __result1;
            int to1 = __result2 ^ to0;
            var to2 = SetterMethodID.GetHashCode ();
            int to3 = to2 ^ to1;
            System.GC.KeepAlive (this);
            return to3;
        }

        /// <summary>
        /// A null info throws before anything is written. The native record is written through the
        /// writer, and its buffer is stored under byteStream.
        /// </summary>
        [System.Security.SecurityCritical]
        public void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            if (null == info) {
                throw new ArgumentNullException ("info");
            }
            // The buffer is copied into info inside the using block, before the writer is
            // disposed.
            using (var dataWriter = new SerializationWriter()) {
                global::OcaPropertyDescriptor.__Internal.GetObjectData ((global::OcaPropertyDescriptor*) m_native, SerializationWriter.Destination, dataWriter.Writer);
                info.AddValue ("byteStream", dataWriter.GetBuffer ());
            }
            System.GC.KeepAlive (this);
        }

        /// <summary>
        /// Exposes the owned pointer without copying it; OcaProperty's constructor passes it to
        /// native Create.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal global::OcaPropertyDescriptor* op_Implicit ()
        {
            return m_native;
        }

        /// <summary>
        /// Wraps any native pointer through the pointer-taking constructor without checks.
        /// </summary>
        public static unsafe explicit operator OcaPropertyDescriptor (void* value)
        {
            return new OcaPropertyDescriptor((global::OcaPropertyDescriptor*)value);
        }

        /// <summary>
        /// Both null gives true and a single null gives false. Otherwise native op_Equal compares
        /// the two blocks, with no reference shortcut.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator == (OcaPropertyDescriptor lhs, OcaPropertyDescriptor rhs)
        {
            bool result = false;
            if (((object) lhs) != null)
            {
                if (((object) rhs) != null) result = global::OcaPropertyDescriptor.__Internal.op_Equal ((global::OcaPropertyDescriptor*) lhs.m_native, ((global::OcaPropertyDescriptor*) rhs.m_native));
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
        /// The inverse of operator ==, including its null cases.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator != (OcaPropertyDescriptor lhs, OcaPropertyDescriptor rhs)
        {
            bool __result0;
            if ((lhs == rhs) == true) __result0 = false;
            else __result0 = true;
            return __result0;
        }

        /// <summary>
        /// Native cleanup runs on the block before its 64 bytes are freed; m_native is then nulled
        /// so repeated calls are harmless.
        /// </summary>
        private void __nativeFinalizer()
        {
            if (m_native != null)
            {
                global::OcaPropertyDescriptor.__Internal.__nativeFinalizer((global::OcaPropertyDescriptor*) m_native);
                NativeHeap.Delete (m_native, (System.UIntPtr) 64UL);
            }
            m_native = null;
        }

        /// <summary>
        /// Ignores the disposing flag and always releases the native block.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            __nativeFinalizer();
        }
    }

    [Serializable]
    public unsafe sealed partial class OcaProperty : ISerializable, IEquatable<OcaProperty>
    {
        /// <summary>
        /// Owned pointer to the 80-byte native block that holds an object number and a descriptor.
        /// </summary>
        [System.Security.SecurityCritical]
        private global::OcaProperty* m_native;

        /// <summary>
        /// Copies source's record into a freshly allocated 80-byte block with CreateCopy; the new
        /// object owns that block alone.
        /// </summary>
        public OcaProperty (OcaProperty source)
        {
            m_native = null;
            if (null == source) {
                throw new ArgumentNullException ("source");
            }

            {
                var __p = (global::OcaProperty*) NativeHeap.New ((System.UIntPtr) 80UL);
                // Becomes true only after CreateCopy succeeds. Until then the finally block treats
                // the allocation as unowned and deletes it.
                bool __ownsPtr = false;
                global::OcaProperty* __tmp;
                try {
                    // If NativeHeap.New returned null, no copy is attempted and m_native remains
                    // null.
                    __tmp = (__p != null) ? global::OcaProperty.__Internal.CreateCopy ((global::OcaProperty*) __p, source.m_native) : null;
                    __ownsPtr = true;
                } finally {
                    if (!__ownsPtr)
                        NativeHeap.Delete (__p, (System.UIntPtr) 80UL);
                }
                m_native = __tmp;
            }
            // source must stay reachable until CreateCopy has read its block.
            System.GC.KeepAlive (source);
            System.GC.KeepAlive (this);
        }

        /// <summary>
        /// oNo is passed as a uint. The descriptor is passed as its native pointer, so a null
        /// descriptor is rejected before allocation.
        /// </summary>
        public OcaProperty (OcaONo oNo, OcaPropertyDescriptor descriptor)
        {
            m_native = null;
            if (null == descriptor) {
                throw new ArgumentNullException ("descriptor");
            }

            {
                var __p = (global::OcaProperty*) NativeHeap.New ((System.UIntPtr) 80UL);
                bool __ownsPtr = false;
                global::OcaProperty* __tmp;
                try {
                    // Native Create receives a pointer to the descriptor's block, not the managed
                    // OcaPropertyDescriptor.
                    __tmp = (__p != null) ? global::OcaProperty.__Internal.Create ((global::OcaProperty*) __p, ((uint) oNo), descriptor.op_Implicit ()) : null;
                    __ownsPtr = true;
                } finally {
                    if (!__ownsPtr)
                        NativeHeap.Delete (__p, (System.UIntPtr) 80UL);
                }
                m_native = __tmp;
            }
            // The descriptor wrapper is kept alive until Create has read its block through that
            // pointer.
            System.GC.KeepAlive (descriptor);
            System.GC.KeepAlive (this);
        }

        public OcaONo ONo
        {
            get {
                // The object number is read from native memory and cast to OcaONo each time.
                var __ret = global::OcaProperty.__Internal.GetONo ((global::OcaProperty*) m_native);
                var __result0 = (OcaONo) __ret;
                System.GC.KeepAlive (this);
                return __result0;
            }
        }

        public OcaPropertyDescriptor Descriptor
        {
            get {
                // Each read casts the native result to OcaPropertyDescriptor. Compare results with
                // Equals or ==, not by reference.
                var __ret = global::OcaProperty.__Internal.GetDescriptor ((global::OcaProperty*) m_native);
                var __result0 = (OcaPropertyDescriptor) __ret;
                System.GC.KeepAlive (this);
                return __result0;
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals (object obj)
        {
            // Anything that is not an OcaProperty is treated as null and compares unequal.
            var other = obj as OcaProperty;
            return Equals (other);
        }

        /// <summary>
        /// A null argument gives false; otherwise the result comes from operator == and native
        /// op_Equal.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals (OcaProperty other)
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
        /// XORs the object-number hash with the descriptor hash, for example 9 and 3 give 10. The
        /// descriptor hash itself makes four more native reads.
        /// </summary>
        public override int GetHashCode ()
        {
            var __result0 = ONo.GetHashCode ();
            int to0 = Descriptor.GetHashCode () ^ __result0;
            System.GC.KeepAlive (this);
            return to0;
        }

        /// <summary>
        /// Throws on a null info. Otherwise the native serializer fills the writer, and its buffer
        /// is added under byteStream.
        /// </summary>
        [System.Security.SecurityCritical]
        public void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            if (null == info) {
                throw new ArgumentNullException ("info");
            }
            using (var dataWriter = new SerializationWriter()) {
                global::OcaProperty.__Internal.GetObjectData ((global::OcaProperty*) m_native, SerializationWriter.Destination, dataWriter.Writer);
                info.AddValue ("byteStream", dataWriter.GetBuffer ());
            }
            System.GC.KeepAlive (this);
        }

        /// <summary>
        /// Returns the owned pointer as is; it becomes invalid when this object is disposed.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal global::OcaProperty* op_Implicit ()
        {
            return m_native;
        }

        /// <summary>
        /// Wraps a native pointer through the pointer-taking constructor; nothing about the pointer
        /// is checked.
        /// </summary>
        public static unsafe explicit operator OcaProperty (void* value)
        {
            return new OcaProperty((global::OcaProperty*)value);
        }

        /// <summary>
        /// Null equals only null. Two non-null objects are compared by native op_Equal, even when
        /// they are the same instance.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator == (OcaProperty lhs, OcaProperty rhs)
        {
            bool result = false;
            if (((object) lhs) != null)
            {
                if (((object) rhs) != null) result = global::OcaProperty.__Internal.op_Equal ((global::OcaProperty*) lhs.m_native, ((global::OcaProperty*) rhs.m_native));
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
        /// Always the opposite of operator ==.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator != (OcaProperty lhs, OcaProperty rhs)
        {
            bool __result0;
            if ((lhs == rhs) == true) __result0 = false;
            else __result0 = true;
            return __result0;
        }

        /// <summary>
        /// Runs native cleanup and then frees exactly the 80 bytes that were allocated; the nulled
        /// pointer makes a second call do nothing.
        /// </summary>
        private void __nativeFinalizer()
        {
            if (m_native != null)
            {
                global::OcaProperty.__Internal.__nativeFinalizer((global::OcaProperty*) m_native);
                NativeHeap.Delete (m_native, (System.UIntPtr) 80UL);
            }
            m_native = null;
        }

        /// <summary>
        /// Releases the native block regardless of the disposing value.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            __nativeFinalizer();
        }
    }
}
