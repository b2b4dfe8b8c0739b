/*
 * Wraps two native values as managed objects that each own one natively allocated block: a method
 * ID built from two 16-bit numbers, and a method that pairs an object number with such an ID. Each
 * object allocates its block through NativeModule.@new, constructs the native value in place,
 * reads fields back through NativeModule getters on every access, and destroys then frees the
 * block in ReleaseNative. Both Equals overloads route through ==, which calls a native equality
 * function, while hashes are built in managed code by XOR-ing property hashes. GetObjectData
 * stores the native serializer's bytes. OcaMethod hands its OcaMethodID's raw pointer to native
 * code through op_Implicit, so the ID object must stay alive until that call returns.
 */
namespace Oca.Occ.DataTypes.Framework
{
    [global::System.Serializable()]
    public sealed partial class OcaMethodID
        : global::System.Runtime.Serialization.ISerializable
        , global::System.IEquatable<OcaMethodID>
    {
        /// <summary>
        /// Pointer to the native value this object owns; it is null before construction succeeds
        /// and after ReleaseNative, which is where it is destroyed and freed.
        /// </summary>
        [global::System.Security.SecurityCritical()]
        unsafe private global::OcaMethodID* m_native;

        /// <summary>
        /// Builds a new native value from source's native value in a fresh 16-byte block that this
        /// object owns; a null source throws before anything is allocated.
        /// </summary>
        public unsafe OcaMethodID(OcaMethodID source)
        {
            // Set before any step that can throw, so the finally block below sees null and frees
            // the raw block if construction never completes.
            m_native = null;

            if (null == (object)source)
                throw new global::System.ArgumentNullException("source");

            // The same byte count must be passed to delete here and in ReleaseNative, so the
            // allocator always gets back the size it handed out.
            var p_m_native = (global::OcaMethodID*)NativeModule.@new(16ul);
            try
            {
                // A null allocation skips construction and leaves m_native null instead of
                // constructing into a null address.
                m_native = (null != p_m_native ? NativeModule.MethodIDConstruct(p_m_native, source.m_native) : null);
            }
            finally {
                // m_native is null here either when the construct call threw or when it returned
                // null, so the raw block is returned rather than leaked; on success the block
                // belongs to this object until ReleaseNative.
                if (null == m_native)
                    NativeModule.delete((void*)p_m_native, 16ul);
            }
            // Keeps source reachable until after the native construct call has read its pointer,
            // so it cannot be collected while that pointer is in use.
            global::System.GC.KeepAlive(source);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Creates the native value from two 16-bit parts, narrowing the OcaUint16 arguments to
        /// ushort with explicit casts, and uses the same allocate, construct and free-on-failure
        /// pattern as the copy constructor.
        /// </summary>
        public unsafe OcaMethodID(OcaUint16 defLevel, OcaUint16 methodIndex)
        {
            m_native = null;
            var p_m_native = (global::OcaMethodID*)NativeModule.@new(16ul);
            try
            {
                m_native = (null != p_m_native ? NativeModule.MethodIDConstruct(p_m_native, (ushort)defLevel, (ushort)methodIndex) : null);
            }
            finally {
                if (null == m_native)
                    NativeModule.delete((void*)p_m_native, 16ul);
            }
            global::System.GC.KeepAlive(this);
        }

        public unsafe OcaUint16 DefLevel
        {
            get
            {
                // Read from native memory on every access; the KeepAlive after the call stops this
                // object from being collected while the native getter still uses m_native.
                var ret = NativeModule.MethodIDGetDefLevel(m_native);
                var result = (OcaUint16)ret;
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 MethodIndex
        {
            get
            {
                // Same pattern as DefLevel: a native read, a cast to OcaUint16, then KeepAlive.
                var ret = NativeModule.MethodIDGetMethodIndex(m_native);
                var result = (OcaUint16)ret;
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // as yields null for any object that is not an OcaMethodID, which the typed Equals
            // turns into false.
            var left = obj as global::Oca.Occ.DataTypes.Framework.OcaMethodID;
            return (this.Equals(left));
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(global::Oca.Occ.DataTypes.Framework.OcaMethodID other)
        {
            // A null other gives false without calling ==; otherwise the result comes from the
            // native equality check in operator ==.
            var hasOther = (null == (object)other ? (byte)0 : (byte)1);
            bool result = hasOther != 0;
            if (result)
                result = (this == other);
            return result;
        }

        public sealed override int GetHashCode()
        {
            var defLevel = this.DefLevel;
            var methodIndex = this.MethodIndex;
            // XOR of the two parts' hashes is order-insensitive, and when both parts hash to the
            // same value they cancel to zero.
            var result = (methodIndex.GetHashCode() ^ defLevel.GetHashCode());
            global::System.GC.KeepAlive(this);
            return result;
        }

        [global::System.Security.SecurityCritical()]
        unsafe public void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            if (null == info)
                throw new global::System.ArgumentNullException("info");

            // The writer is disposed only after its buffer has been added to info under the key
            // byteStream, the name a reader must use to recover the bytes.
            using (var writer = new global::Oca.Occ.DataTypes.Helpers.SerializationWriter()) {
                NativeModule.MethodIDSerialize(m_native, global::Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Hands out the raw native pointer with no KeepAlive, so a caller must keep this object
        /// alive until it is done with the pointer, as OcaMethod's constructor does.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName()]
        unsafe internal global::OcaMethodID* op_Implicit()
        {
            return m_native;
        }

        /// <summary>
        /// Builds a new managed wrapper around a raw pointer through the pointer-taking
        /// constructor, so every conversion yields a distinct object.
        /// </summary>
        unsafe public static explicit operator OcaMethodID(void* value)
        {
            return (new OcaMethodID((global::OcaMethodID*)value));
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public static bool operator ==(OcaMethodID lhs, OcaMethodID rhs)
        {
            // Trace: both non-null uses the native equality function; lhs null and rhs non-null
            // leaves result false; both null gives true; lhs non-null and rhs null stays false
            // without a native call.
            var result = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                    result = NativeModule.MethodIDEqual(lhs.m_native, rhs.m_native);
            }
            else
            {
                bool bothNull;
                if (null != (object)rhs)
                    bothNull = result;
                else
                    bothNull = true;
                result = bothNull;
            }
            // Both operands are kept alive until the native comparison on their pointers has
            // finished.
            global::System.GC.KeepAlive(lhs);
            global::System.GC.KeepAlive(rhs);
            return result;
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator !=(OcaMethodID lhs, OcaMethodID rhs)
        {
            // Plain negation of ==, so two nulls are not unequal and one null against a value is
            // unequal.
            return (!(lhs == rhs) ? (byte)1 : (byte)0) != 0;
        }

        /// <summary>
        /// The native destroy call runs before delete because the block must still be valid while
        /// it is torn down; clearing m_native afterwards turns a second call into a no-op through
        /// the null check.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            var p = m_native;
            if (null != p)
            {
                NativeModule.MethodIDDestroy(p);
                NativeModule.delete((void*)p, 16ul);
            }
            m_native = null;
        }

        /// <summary>
        /// The disposing flag is not read, so native memory is released the same way on every call.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            ReleaseNative();
        }
    }
}
namespace Oca.Occ.DataTypes.EventSubscription
{
    [global::System.Serializable()]
    public sealed partial class OcaMethod
        : global::System.Runtime.Serialization.ISerializable
        , global::System.IEquatable<OcaMethod>
    {
        /// <summary>
        /// Owned pointer to a 32-byte native block, with the same lifetime rules as
        /// OcaMethodID.m_native.
        /// </summary>
        [global::System.Security.SecurityCritical()]
        unsafe private global::OcaMethod* m_native;

        public unsafe OcaMethod(OcaMethod source)
        {
            m_native = null;

            if (null == (object)source)
                throw new global::System.ArgumentNullException("source");

            var p_m_native = (global::OcaMethod*)NativeModule.@new(32ul);
            try
            {
                m_native = (null != p_m_native ? NativeModule.MethodConstruct(p_m_native, source.m_native) : null);
            }
            finally {
                if (null == m_native)
                    NativeModule.delete((void*)p_m_native, 32ul);
            }
            global::System.GC.KeepAlive(source);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// methodID must be non-null because its raw pointer is read through op_Implicit; oNo is
        /// handed to native code as a uint through an explicit cast.
        /// </summary>
        public unsafe OcaMethod(global::Oca.Occ.DataTypes.Framework.OcaONo oNo, global::Oca.Occ.DataTypes.Framework.OcaMethodID methodID)
        {
            m_native = null;

            if (null == (object)methodID)
                throw new global::System.ArgumentNullException("methodID");

            var p_m_native = (global::OcaMethod*)NativeModule.@new(32ul);
            try
            {
                m_native = (null != p_m_native ? NativeModule.MethodConstruct(p_m_native, (uint)oNo, methodID.op_Implicit()) : null);
            }
            finally {
                if (null == m_native)
                    NativeModule.delete((void*)p_m_native, 32ul);
            }
            // Keeps methodID alive until the native construct call has finished with the pointer
            // obtained from op_Implicit.
            global::System.GC.KeepAlive(methodID);
            global::System.GC.KeepAlive(this);
        }

        public unsafe global::Oca.Occ.DataTypes.Framework.OcaONo ONo
        {
            get
            {
                var result = (global::Oca.Occ.DataTypes.Framework.OcaONo)NativeModule.MethodGetONo(m_native);
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe global::Oca.Occ.DataTypes.Framework.OcaMethodID MethodID
        {
            get
            {
                // Each read builds a new OcaMethodID wrapper through the explicit pointer
                // conversion, so results should be compared with == or Equals, not by reference.
                var result = (global::Oca.Occ.DataTypes.Framework.OcaMethodID)NativeModule.MethodGetMethodID(m_native);
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            var left = obj as global::Oca.Occ.DataTypes.EventSubscription.OcaMethod;
            return (this.Equals(left));
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(global::Oca.Occ.DataTypes.EventSubscription.OcaMethod other)
        {
            var hasOther = (null == (object)other ? (byte)0 : (byte)1);
            bool result = hasOther != 0;
            if (result)
                result = (this == other);
            return result;
        }

        public sealed override int GetHashCode()
        {
            var oNo = this.ONo;
            // Combines the ID's hash, itself the XOR of its definition level and method index
            // hashes, with the object number's hash by XOR; the MethodID read creates a new
            // wrapper each time.
            var result = (this.MethodID.GetHashCode() ^ oNo.GetHashCode());
            global::System.GC.KeepAlive(this);
            return result;
        }

        [global::System.Security.SecurityCritical()]
        unsafe public void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            if (null == info)
                throw new global::System.ArgumentNullException("info");

            using (var writer = new global::Oca.Occ.DataTypes.Helpers.SerializationWriter()) {
                NativeModule.MethodSerialize(m_native, global::Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            global::System.GC.KeepAlive(this);
        }

        [global::System.Runtime.CompilerServices.SpecialName()]
        unsafe internal global::OcaMethod* op_Implicit()
        {
            return m_native;
        }

        unsafe public static explicit operator OcaMethod(void* value)
        {
            return (new OcaMethod((global::OcaMethod*)value));
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public static bool operator ==(OcaMethod lhs, OcaMethod rhs)
        {
            var result = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                    result = NativeModule.MethodEqual(lhs.m_native, rhs.m_native);
            }
            else
            {
                bool bothNull;
                // Same null handling as OcaMethodID's ==: only two nulls, or two non-null values
                // the native check calls equal, give true.
                if (null != (object)rhs)
                    bothNull = result;
                else
                    bothNull = true;
                result = bothNull;
            }
            global::System.GC.KeepAlive(lhs);
            global::System.GC.KeepAlive(rhs);
            return result;
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator !=(OcaMethod lhs, OcaMethod rhs)
        {
            return (!(lhs == rhs) ? (byte)1 : (byte)0) != 0;
        }

        /// <summary>
        /// Destroys and frees the 32-byte block, then clears m_native so a repeated call does
        /// nothing.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            var p = m_native;
            if (null != p)
            {
                NativeModule.MethodDestroy(p);
                NativeModule.delete((void*)p, 32ul);
            }
            m_native = null;
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            ReleaseNative();
        }
    }
}
