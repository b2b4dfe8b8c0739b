using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Helpers;

namespace Oca.Occ.DataTypes.BlockMatrix
{
    /// <summary>
    /// Composite object that declares whether a signal can be routed from a source port
    /// to a sink port
    /// </summary>
    [Serializable]
    public sealed unsafe partial class OcaProtoSignalPath : ISerializable, IEquatable<OcaProtoSignalPath>
    {
        public OcaProtoSignalPath(OcaProtoSignalPath source)
        {
            // m_native is set to null before the argument check so that, if the constructor
            // throws, the finalizer still runs on this object but finds nothing to free.
            m_native = null;
            if ((object)source == null)
                throw new ArgumentNullException("source");
            // The native copy constructor makes a separate native object, so this instance and
            // source each free their own memory when they are finalized.
            m_native = UnsafeNativeMethods.occ_blockmatrix_protosignalpath_ctor4(source.m_native);
            // Keeps source reachable until the native copy has finished; otherwise the GC could
            // finalize it and free source.m_native while the copy is still reading it.
            GC.KeepAlive(source);
            // Keeps this instance alive until m_native has been assigned, so the finalizer cannot
            // run against a half-built object.
            GC.KeepAlive(this);
        }

        public OcaProtoSignalPath(OcaProtoPort sourceProtoPort, OcaProtoPort sinkProtoPort)
        {
            m_native = null;
            if ((object)sourceProtoPort == null)
                throw new ArgumentNullException("sourceProtoPort");
            if ((object)sinkProtoPort == null)
                throw new ArgumentNullException("sinkProtoPort");
            // The ports are passed through their implicit pointer conversions; they are checked
            // for null first so the native side never receives a null pointer.
            m_native = UnsafeNativeMethods.occ_blockmatrix_protosignalpath_ctor3(sourceProtoPort, sinkProtoPort);
            // The two ports must stay alive until the native call returns, because it reads their
            // native memory and their finalizers would otherwise free it.
            GC.KeepAlive(sourceProtoPort);
            GC.KeepAlive(sinkProtoPort);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Port from which events could originate
        /// </summary>
        public OcaProtoPort SourceProtoPort
        {
            get {
                // Each read returns a new managed wrapper around the native result, so two calls
                // give equal objects but not the same reference.
                OcaProtoPort ret = (OcaProtoPort)UnsafeNativeMethods.occ_blockmatrix_protosignalpath_SourceProtoPort(m_native);
                // Keeps this object from being finalized while the native getter still reads
                // m_native; without it, the last use of this would be the field load.
                GC.KeepAlive(this);
                return ret;
            }
        }

        /// <summary>
        /// Port to which signals could be connected
        /// </summary>
        public OcaProtoPort SinkProtoPort
        {
            get {
                OcaProtoPort ret = (OcaProtoPort)UnsafeNativeMethods.occ_blockmatrix_protosignalpath_SinkProtoPort(m_native);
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
            OcaProtoSignalPath other = obj as OcaProtoSignalPath;
            // A null or differently typed obj becomes null here, and the typed Equals then returns
            // false for it.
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
        public bool Equals(OcaProtoSignalPath other)
        {
            bool ret = (object)other != null;
            if (ret)
            {
                // Defers to operator ==, so equality is always decided by the native comparison
                // and never by reference.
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
            // XOR of the two port hashes is symmetric, so a path and its reversed path (source and
            // sink swapped) get the same hash code; equality still tells them apart.
            int ret = this.SourceProtoPort.GetHashCode() ^ this.SinkProtoPort.GetHashCode();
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
                // The native side writes the whole object into the writer's buffer, and that
                // buffer is stored under the single key "byteStream"; anything that deserializes
                // this type has to read the same key.
                UnsafeNativeMethods.occ_blockmatrix_protosignalpath_GetObjectData(m_native, SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the wrapped pointer without copying it, so the pointer is valid only as long as
        /// value is alive; the caller must keep value reachable, as the constructors here do with
        /// GC.KeepAlive.
        /// </summary>
        public static implicit operator OcaProtoSignalPath.__Internal*(OcaProtoSignalPath value)
        {
            // A null wrapper maps to a null pointer.
            return (object)value == null ? null : (OcaProtoSignalPath.__Internal*)value.m_native ;
        }

        /// <summary>
        /// Wraps a native pointer in a new managed object that will free that pointer when
        /// finalized, so the same pointer must not be wrapped twice.
        /// </summary>
        public static explicit operator OcaProtoSignalPath(OcaProtoSignalPath.__Internal* value)
        {
            return new OcaProtoSignalPath(value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaProtoSignalPath lhs, OcaProtoSignalPath rhs)
        {
            // Two nulls are equal, exactly one null is unequal, and two non-null values are
            // compared by content on the native side.
            bool ret = false;
            if ((object)lhs != null)
            {
                if ((object)rhs != null) {
                    ret = UnsafeNativeMethods.occ_blockmatrix_protosignalpath_op_Equal(lhs.m_native,rhs.m_native) ;
                }
            }
            else
            {
                ret = (object)rhs == null;
            }
            // Both operands stay alive until the native comparison has returned.
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return ret ;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OcaProtoSignalPath lhs, OcaProtoSignalPath rhs)
        {
            return !(lhs == rhs);
        }
        
        #region Dispose

        ~OcaProtoSignalPath()
        {
            // Finalization frees the native object through Dispose(false).
            Dispose(false);
        }

        private void NativeDispose()
        {
            OcaProtoSignalPath.__Internal* native = m_native;
            if (native != null)
            {
                UnsafeNativeMethods.occ_blockmatrix_protosignalpath_dtor1(native);
            }
            // Nulling m_native makes a second call do nothing instead of freeing the same memory
            // twice.
            m_native = null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            NativeDispose();
        }

        #endregion

        [System.Security.SecurityCritical]
        private OcaProtoSignalPath.__Internal* m_native;

    }

}
