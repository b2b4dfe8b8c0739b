using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.Network.Media
{
    [Serializable]
    [Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public unsafe partial class OcaStreamConnectorID : ISerializable, IEquatable<OcaStreamConnectorID>
    {
        /// <summary>
        /// Leaves m_native null, so a derived type starts with nothing to free unless it sets the
        /// native object itself.
        /// </summary>
        protected OcaStreamConnectorID()
        {
            // m_native is null here, so the finalizer has nothing to free unless a native object
            // is assigned later.
            m_native = null;
        }

        public OcaStreamConnectorID(OcaStreamConnectorID source)
        {
            // Nulled before the argument check so the finalizer sees no pointer if the constructor
            // throws.
            m_native = null;
            if ((object)source == null)
                throw new ArgumentNullException("source");
            // Makes an independent native copy; each instance frees its own memory.
            m_native = UnsafeNativeMethods.occ_media_streamconnectorid_ctor4(source.m_native);
            // Keeps source alive until the native copy has read source.m_native.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public OcaStreamConnectorID(OcaBlob value)
        {
            m_native = null;
            if ((object)value == null)
                throw new ArgumentNullException("value");
            // The blob goes in through its pointer conversion; the null check comes first so the
            // native side never gets a null pointer.
            m_native = UnsafeNativeMethods.occ_media_streamconnectorid_ctor1(value);
            // The blob must stay alive until the native constructor has finished reading it.
            GC.KeepAlive(value);
            GC.KeepAlive(this);
        }

        public OcaBlob Value
        {
            get {
                // Returns a new OcaBlob wrapper each time, so results are compared by value, not
                // by reference.
                OcaBlob ret = (OcaBlob)UnsafeNativeMethods.occ_media_streamconnectorid_Value(m_native);
                GC.KeepAlive(this);
                return ret;
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <filterpriority>2</filterpriority>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            OcaStreamConnectorID other = obj as OcaStreamConnectorID;
            // Null or other types give false through the typed overload.
            return Equals(other);
        }

        /// <summary>
        /// Determines that other object instance is equal to this
        /// </summary>
        /// <param name="other">Other instance to check for equality</param>
        /// <returns>
        /// True if other object instance is equal to this instance; otherwise false
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Equals(OcaStreamConnectorID other)
        {
            // Virtual, so a derived type can widen equality; the base rule is native content
            // comparison through operator ==.
            bool ret = (object)other != null;
            if (ret)
            {
                ret = this == other;
            }
            return ret;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            // The hash depends only on Value, which matches the content equality in operator ==.
            int ret = this.Value.GetHashCode();
            GC.KeepAlive(this);
            return ret;
        }

        /// <summary>
        /// Returns the owned pointer itself; it is valid only while value is alive.
        /// </summary>
        public static implicit operator OcaStreamConnectorID.__Internal*(OcaStreamConnectorID value)
        {
            return (object)value == null ? null : (OcaStreamConnectorID.__Internal*)value.m_native ;
        }

        /// <summary>
        /// The new wrapper owns the pointer and frees it when finalized, so the same pointer must
        /// not be wrapped twice.
        /// </summary>
        public static explicit operator OcaStreamConnectorID(OcaStreamConnectorID.__Internal* value)
        {
            return new OcaStreamConnectorID(value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaStreamConnectorID lhs, OcaStreamConnectorID rhs)
        {
            // Two nulls are equal, one null is not, and otherwise the native comparison decides.
            bool ret = false;
            if ((object)lhs != null)
            {
                if ((object)rhs != null) {
                    ret = UnsafeNativeMethods.occ_media_streamconnectorid_op_Equal(lhs.m_native,rhs.m_native) ;
                }
            }
            else
            {
                ret = (object)rhs == null;
            }
            // Both operands stay alive through the native call.
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return ret ;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaStreamConnectorID lhs, OcaStreamConnectorID rhs)
        {
            return !(lhs == rhs);
        }
        
        #region Dispose

        /// <summary>
        /// Lets a derived type read the pointer without being able to replace it.
        /// </summary>
        protected OcaStreamConnectorID.__Internal* Native { get { return m_native; } }

        ~OcaStreamConnectorID()
        {
            // The finalizer is the only caller shown that frees native memory.
            Dispose(false);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            NativeDispose();
        }

        #endregion

        #region Fields

        [System.Security.SecurityCritical()]
        private OcaStreamConnectorID.__Internal* m_native;

        #endregion
    }

    [Serializable]
    [Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public unsafe partial class OcaStreamID : ISerializable, IEquatable<OcaStreamID>
    {
        protected OcaStreamID()
        {
            // m_native stays null, so the finalizer has nothing to free unless a native object is
            // assigned later.
            m_native = null;
        }

        public OcaStreamID(OcaStreamID source)
        {
            // Nulled first so that, if the constructor throws, the finalizer sees no pointer.
            m_native = null;
            if ((object)source == null)
                throw new ArgumentNullException("source");
            // Makes a separate native copy with its own lifetime.
            m_native = UnsafeNativeMethods.occ_media_streamid_ctor4(source.m_native);
            // Keeps source alive until the native copy has read source.m_native.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public OcaStreamID(OcaBlob value)
        {
            m_native = null;
            if ((object)value == null)
                throw new ArgumentNullException("value");
            // Null is rejected before the blob is turned into a native pointer.
            m_native = UnsafeNativeMethods.occ_media_streamid_ctor1(value);
            // The blob stays alive until the native constructor returns.
            GC.KeepAlive(value);
            GC.KeepAlive(this);
        }

        public OcaBlob Value
        {
            get {
                // Each access gives a new OcaBlob wrapper around native data.
                OcaBlob ret = (OcaBlob)UnsafeNativeMethods.occ_media_streamid_Value(m_native);
                GC.KeepAlive(this);
                return ret;
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <filterpriority>2</filterpriority>
        [return: MarshalAs(UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            OcaStreamID other = obj as OcaStreamID;
            // Null or other types give false through the typed overload.
            return Equals(other);
        }

        /// <summary>
        /// Determines that other object instance is equal to this
        /// </summary>
        /// <param name="other">Other instance to check for equality</param>
        /// <returns>
        /// True if other object instance is equal to this instance; otherwise false
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Equals(OcaStreamID other)
        {
            // Virtual, so a derived type can widen equality; the base compares native content
            // through operator ==.
            bool ret = (object)other != null;
            if (ret)
            {
                ret = this == other;
            }
            return ret;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            // Hashing only Value matches the native content equality.
            int ret = this.Value.GetHashCode();
            GC.KeepAlive(this);
            return ret;
        }

        /// <summary>
        /// Returns the owned pointer itself; value must outlive every use of it.
        /// </summary>
        public static implicit operator OcaStreamID.__Internal*(OcaStreamID value)
        {
            return (object)value == null ? null : (OcaStreamID.__Internal*)value.m_native ;
        }

        /// <summary>
        /// The new wrapper owns the pointer and frees it when finalized; wrap each pointer only
        /// once.
        /// </summary>
        public static explicit operator OcaStreamID(OcaStreamID.__Internal* value)
        {
            return new OcaStreamID(value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaStreamID lhs, OcaStreamID rhs)
        {
            // Two nulls are equal, one null is not, and otherwise the native comparison decides.
            bool ret = false;
            if ((object)lhs != null)
            {
                if ((object)rhs != null) {
                    ret = UnsafeNativeMethods.occ_media_streamid_op_Equal(lhs.m_native,rhs.m_native) ;
                }
            }
            else
            {
                ret = (object)rhs == null;
            }
            // Both operands stay alive through the native call.
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return ret ;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaStreamID lhs, OcaStreamID rhs)
        {
            return !(lhs == rhs);
        }
        
        #region Dispose

        /// <summary>
        /// Gives derived types read access to the pointer but not the ability to replace it.
        /// </summary>
        protected OcaStreamID.__Internal* Native { get { return m_native; } }

        ~OcaStreamID()
        {
            // The finalizer is what releases the native memory.
            Dispose(false);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            NativeDispose();
        }

        #endregion

        #region Fields

        [System.Security.SecurityCritical()]
        private OcaStreamID.__Internal* m_native;

        #endregion
    }

    /// <summary>
    /// A composite object that contains stream information
    /// </summary>
    [Serializable]
    [Obsolete("This data type is no longer used since AES70-2018. It is retained for backwards compatibility.")]
    public sealed unsafe partial class OcaStream : ISerializable, IEquatable<OcaStream>
    {
        public OcaStream(OcaStream source)
        {
            // Nulled before validation so that a constructor that throws leaves the finalizer
            // nothing to free.
            m_native = null;
            if ((object)source == null)
                throw new ArgumentNullException("source");
            // Makes an independent native copy owned by this instance.
            m_native = UnsafeNativeMethods.occ_media_stream_ctor2(source.m_native);
            // Keeps source alive until its native data has been copied.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public OcaStream(OcaStreamID id, OcaString label, OcaUint16 index, OcaStreamType streamType, OcaONo localConnectorONo, OcaStreamConnectorID remoteConnectorID, OcaUint16 priority, OcaBoolean secure, OcaStreamParameters streamParameters, OcaUint16 errorNumber, OcaStreamStatus status)
        {
            // Only the reference-type arguments are checked for null; the remaining values are
            // converted and passed straight through.
            m_native = null;
            if ((object)id == null)
                throw new ArgumentNullException("id");
            if ((object)label == null)
                throw new ArgumentNullException("label");
            if ((object)remoteConnectorID == null)
                throw new ArgumentNullException("remoteConnectorID");
            if ((object)streamParameters == null)
                throw new ArgumentNullException("streamParameters");
            // The OcaUint16 and OcaONo values are narrowed to ushort and uint for the native call;
            // values outside those ranges depend on those conversions.
            m_native = UnsafeNativeMethods.occ_media_stream_ctor1(id, label, (ushort)index, streamType, (uint)localConnectorONo, remoteConnectorID, (ushort)priority, secure, streamParameters, (ushort)errorNumber, status);
            // Only the reference arguments need keeping alive, because the native call reads their
            // native memory.
            GC.KeepAlive(id);
            GC.KeepAlive(label);
            GC.KeepAlive(remoteConnectorID);
            GC.KeepAlive(streamParameters);
            GC.KeepAlive(this);
        }

        public OcaStreamID ID
        {
            get {
                // Returns a new OcaStreamID wrapper around native data on each access.
                OcaStreamID ret = (OcaStreamID)UnsafeNativeMethods.occ_media_stream_ID(m_native);
                GC.KeepAlive(this);
                return ret;
            }
        }

        public OcaString Label
        {
            get {
                OcaString ret = (OcaString)UnsafeNativeMethods.occ_media_stream_Label(m_native);
                GC.KeepAlive(this);
                return ret;
            }
        }

        public OcaStreamIndex Index
        {
            get {
                // The ushort from native code is converted to OcaStreamIndex, although the
                // constructor accepts the index as OcaUint16.
                ushort intValue = UnsafeNativeMethods.occ_media_stream_Index(m_native);
                OcaStreamIndex ret = (OcaStreamIndex)intValue;
                // Keeps this from being finalized while the native getter still reads m_native.
                GC.KeepAlive(this);
                return ret;
            }
        }

        public OcaStreamType StreamType
        {
            get {
                OcaStreamType ret = (OcaStreamType)UnsafeNativeMethods.occ_media_stream_StreamType(m_native);
                GC.KeepAlive(this);
                return ret;
            }
        }

        public OcaONo LocalConnectorONo
        {
            get {
                OcaONo ret = (OcaONo)UnsafeNativeMethods.occ_media_stream_LocalConnectorONo(m_native);
                GC.KeepAlive(this);
                return ret;
            }
        }

        public OcaStreamConnectorID RemoteConnectorID
        {
            get {
                OcaStreamConnectorID ret = (OcaStreamConnectorID)UnsafeNativeMethods.occ_media_stream_RemoteConnectorID(m_native);
                GC.KeepAlive(this);
                return ret;
            }
        }

        public OcaUint16 Priority
        {
            get {
                ushort intValue = UnsafeNativeMethods.occ_media_stream_Priority(m_native);
                OcaUint16 ret = (OcaUint16)intValue;
                GC.KeepAlive(this);
                return ret;
            }
        }

        public OcaBoolean Secure
        {
            get {
                // The native getter returns a bool, which is converted to OcaBoolean.
                bool intValue = UnsafeNativeMethods.occ_media_stream_Secure(m_native);
                OcaBoolean ret = (OcaBoolean)intValue;
                GC.KeepAlive(this);
                return ret;
            }
        }

        public OcaStreamParameters StreamParameters
        {
            get {
                OcaStreamParameters ret = (OcaStreamParameters)UnsafeNativeMethods.occ_media_stream_StreamParameters(m_native);
                GC.KeepAlive(this);
                return ret;
            }
        }

        public OcaUint16 ErrorNumber
        {
            get {
                ushort intValue = UnsafeNativeMethods.occ_media_stream_ErrorNumber(m_native);
                OcaUint16 ret = (OcaUint16)intValue;
                GC.KeepAlive(this);
                return ret;
            }
        }

        public OcaStreamStatus Status
        {
            get {
                OcaStreamStatus ret = (OcaStreamStatus)UnsafeNativeMethods.occ_media_stream_Status(m_native);
                GC.KeepAlive(this);
                return ret;
            }
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="obj">The object to compare with the current object. </param>
        /// <filterpriority>2</filterpriority>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            OcaStream other = obj as OcaStream;
            return Equals(other);
        }

        /// <summary>
        /// Determines that other object instance is equal to this
        /// </summary>
        /// <param name="other">Other instance to check for equality</param>
        /// <returns>
        /// True if other object instance is equal to this instance; otherwise false
        /// </returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaStream other)
        {
            bool ret = (object)other != null;
            if (ret)
            {
                ret = this == other;
            }
            return ret;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <filterpriority>2</filterpriority>
        public sealed override int GetHashCode()
        {
            // The value-typed fields are read into locals before hashing begins; each read is a
            // separate native call.
            OcaStreamIndex index = this.Index;
            OcaONo localConnectorONo = this.LocalConnectorONo;
            OcaUint16 priority = this.Priority;
            OcaBoolean secure = this.Secure;
            OcaUint16 errorNumber = this.ErrorNumber;
            // The hash is the XOR of every field, so it agrees with native equality as long as
            // equal fields give equal hashes; two fields with equal hashes cancel each other out.
            int ret = this.Status.GetHashCode() ^ this.StreamType.GetHashCode();
            ret ^= this.ID.GetHashCode();
            ret ^= this.Label.GetHashCode();
            ret ^= this.RemoteConnectorID.GetHashCode();
            ret ^= this.StreamParameters.GetHashCode();
            ret ^= errorNumber.GetHashCode();
            ret ^= secure.GetHashCode();
            ret ^= priority.GetHashCode();
            ret ^= localConnectorONo.GetHashCode();
            ret ^= index.GetHashCode();
            // Keeps this alive until the last native read above has returned.
            GC.KeepAlive(this);
            return ret;
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</param>
        /// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission. </exception>
        [System.Security.SecurityCritical]
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
            using (SerializationWriter writer = new SerializationWriter())
            {
                // The native side writes the whole stream into the buffer stored under
                // "byteStream"; deserialization must read that same key.
                UnsafeNativeMethods.occ_media_stream_GetObjectData(m_native, SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the owned pointer itself; value must stay alive while the pointer is in use.
        /// </summary>
        public static implicit operator OcaStream.__Internal*(OcaStream value)
        {
            return (object)value == null ? null : (OcaStream.__Internal*)value.m_native ;
        }

        /// <summary>
        /// The new wrapper owns the pointer and frees it when finalized; wrap each pointer only
        /// once.
        /// </summary>
        public static explicit operator OcaStream(OcaStream.__Internal* value)
        {
            return new OcaStream(value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaStream lhs, OcaStream rhs)
        {
            // Two nulls are equal, one null is not, and otherwise the native comparison decides.
            bool ret = false;
            if ((object)lhs != null)
            {
                if ((object)rhs != null) {
                    ret = UnsafeNativeMethods.occ_media_stream_op_Equal(lhs.m_native,rhs.m_native) ;
                }
            }
            else
            {
                ret = (object)rhs == null;
            }
            // Both operands stay alive through the native comparison.
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return ret ;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaStream lhs, OcaStream rhs)
        {
            return !(lhs == rhs);
        }
        
        #region Dispose

        ~OcaStream()
        {
            // Finalization is what frees the native stream.
            Dispose(false);
        }

        private void NativeDispose()
        {
            OcaStream.__Internal* native = m_native;
            if (native != null)
            {
                UnsafeNativeMethods.occ_media_stream_dtor(native);
            }
            // Clearing the field makes repeated calls do nothing.
            m_native = null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            NativeDispose();
        }

        #endregion

        [System.Security.SecurityCritical]
        private OcaStream.__Internal* m_native;

    }

}
