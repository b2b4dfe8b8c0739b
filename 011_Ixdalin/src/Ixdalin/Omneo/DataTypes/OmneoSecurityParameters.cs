/*
 * Wraps a native security-parameters block that this object allocates, copies, serializes and
 * finally destroys. Every member reads or changes the block through m_native, and GC.KeepAlive
 * keeps the wrapper from being finalized while a native call is still using that pointer. The
 * finalizer runs the native destructor and then frees the block with the same size used to
 * allocate it.
 */
using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using String = System.String;

namespace Ixdalin.Omneo.DataTypes {
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Helpers;

    [Serializable()]
    public sealed partial class OmneoSecurityParameters : ISerializable, IEquatable<OmneoSecurityParameters> {
        /// <summary>
        /// The byte size given to the native allocator, and again to delete; both calls must use
        /// the same value.
        /// </summary>
        private const ulong NativeSize = 56;
        [SecurityCritical()]
        private unsafe global::OmneoSecurityParameters* m_native;
        /// <summary>
        /// Returns the constant 16 whatever the instance.
        /// </summary>
        public static OcaUint16 AesKeyLength {
            get {return (OcaUint16)(ushort)16; }
        }
        /// <summary>
        /// Copy constructor that gives this wrapper its own native block, filled from the source's
        /// block.
        /// </summary>
        public unsafe OmneoSecurityParameters(OmneoSecurityParameters source) {
            // Cleared first, so the finalizer sees null, not garbage, if the source is null and
            // the constructor throws.
            m_native = null;
            if (null == (object)source) throw new System.ArgumentNullException("source");
            {
                // Allocation happens before the try block, so the finally clause can free it.
                global::OmneoSecurityParameters* r__ = (global::OmneoSecurityParameters*)_OmneoNative_OmneoSecurityParameters.@new(NativeSize);
                global::OmneoSecurityParameters* __nat__ = null;
                bool __constructed__ = false;

                try {
                    // If the allocation returned null, no copy is tried and m_native ends up null.
                    if (r__ != null) __nat__ = _OmneoNative_OmneoSecurityParameters.copy(r__, source.m_native);
                    // Set only after copy returns, so a throwing copy leaves the flag false.
                    __constructed__ = true;
                }
                finally {
                    // Frees the raw allocation only when copy threw, so a half-built block does
                    // not leak.
                    if (!__constructed__) _OmneoNative_OmneoSecurityParameters.delete((void*)r__, NativeSize);
                }
                m_native = __nat__;
            }
            // Keeps the source reachable until its native block has been read.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }
        public unsafe OcaBlobFixedLen EncryptionKey {
            // Each read passes the native blob to NativeBlobConverter to get a managed
            // fixed-length blob.
            get {OcaBlobFixedLen _ret_val_ = NativeBlobConverter.ConvertNativeToManaged(_OmneoNative_OmneoSecurityParameters.setting0(m_native)); GC.KeepAlive(this); return _ret_val_; }
        }
        public unsafe OcaBlobFixedLen AuthenticationKey {
            get {OcaBlobFixedLen _ret_val_ = NativeBlobConverter.ConvertNativeToManaged(_OmneoNative_OmneoSecurityParameters.setting1(m_native)); GC.KeepAlive(this); return _ret_val_; }
        }
        public unsafe void Clear() {
            // Runs the native Clear on this block in place.
            _OmneoNative_OmneoSecurityParameters.Clear(m_native);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Equals passes non-matching types to the typed overload as null. The hash XORs the hashes
        /// of the two key blobs.
        /// </summary>
        public override bool Equals(object obj) { return Equals(obj as OmneoSecurityParameters); }public bool Equals(OmneoSecurityParameters other) { return  null != (object)other && this == other; }public override int GetHashCode() { int _ret_val_ = EncryptionKey.GetHashCode() ^ AuthenticationKey.GetHashCode(); GC.KeepAlive(this); return _ret_val_; }

        [System.Security.SecurityCritical]
        public unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
            // A null info is rejected before any native work.
            if (null == info) throw new System.ArgumentNullException("info");
            {
                Oca.Occ.DataTypes.Helpers.SerializationWriter __serInfo = new Oca.Occ.DataTypes.Helpers.SerializationWriter();
                try {
                    // The native serializer writes the block into the writer's buffer.
                    _OmneoNative_OmneoSecurityParameters.Serialize(m_native, Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, (IOcaWriter*)__serInfo.Writer);
                    // The buffered bytes are stored under the name "byteStream".
                    info.AddValue("byteStream", __serInfo.GetBuffer());
                }
                finally {
                    // Disposes the writer even when serialization or AddValue throws.
                    if (__serInfo != null) ((IDisposable)__serInfo).Dispose();
                }
            }
            GC.KeepAlive(this);
        }
        static public unsafe explicit operator OmneoSecurityParameters(void* value) { return new OmneoSecurityParameters((global::OmneoSecurityParameters*)value); }	    
	    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1043:UseIntegralOrStringArgumentForIndexers", Justification="Type disambiguation")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2225:OperatorOverloadsHaveNamedAlternates", Justification="Backward compatibilty")]
        internal unsafe global::OmneoSecurityParameters* op_Implicit() { return m_native; }
        /// <summary>
        /// Both non-null: the native opEquals decides. Left null: true only if right is null too.
        /// Left non-null and right null: stays false.
        /// </summary>
        public static unsafe bool operator == (OmneoSecurityParameters lhs, OmneoSecurityParameters rhs) {  bool _ret_val_ = false;
            if (null != (object)lhs) {if (null != (object)rhs) { _ret_val_ = _OmneoNative_OmneoSecurityParameters.opEquals(lhs.m_native, rhs.m_native); } }
            else {
                _ret_val_ =  null == (object)rhs;
            }
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return  _ret_val_; 
        }
        public static bool operator != (OmneoSecurityParameters lhs, OmneoSecurityParameters rhs) { return !(lhs == rhs);}
        /// <summary>
        /// Destroys the native object, then frees its memory with NativeSize.
        /// </summary>
        private unsafe void ReleaseNative() {
            global::OmneoSecurityParameters* __nat__ = m_native;
            if (__nat__ != null) {
                _OmneoNative_OmneoSecurityParameters.destruct(__nat__);
                _OmneoNative_OmneoSecurityParameters.delete((void*)__nat__, NativeSize);
            }
            // Nulled afterwards, so a second call does nothing.
            m_native = null;
        }
        /// <summary>
        /// Ties the native block's lifetime to garbage collection of this wrapper.
        /// </summary>
        ~OmneoSecurityParameters() {
            ReleaseNative();
        }
    }
}
