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
    public sealed unsafe partial class OcaSignalPath : ISerializable, IEquatable<OcaSignalPath>
    {
        public OcaSignalPath(OcaSignalPath source)
        {
            // m_native is nulled first so that, if the constructor throws, the finalizer finds
            // nothing to free.
            m_native = null;
            if ((object)source == null)
                throw new ArgumentNullException("source");
            // Makes an independent native copy; this instance and source each own and free their
            // own memory.
            m_native = UnsafeNativeMethods.occ_blockmatrix_signalpath_ctor4(source.m_native);
            // Keeps source from being finalized, and its native memory freed, while the copy is
            // still being made.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public OcaSignalPath(OcaPort sourcePort, OcaPort sinkPort)
        {
            m_native = null;
            if ((object)sourcePort == null)
                throw new ArgumentNullException("sourcePort");
            if ((object)sinkPort == null)
                throw new ArgumentNullException("sinkPort");
            // Both ports are rejected when null before being turned into native pointers, so the
            // native constructor always gets valid ones.
            m_native = UnsafeNativeMethods.occ_blockmatrix_signalpath_ctor3(sourcePort, sinkPort);
            // The ports must stay reachable until the native constructor has read their native
            // memory.
            GC.KeepAlive(sourcePort);
            GC.KeepAlive(sinkPort);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Port from which events could originate
        /// </summary>
        public OcaPort SourcePort
        {
            get {
                // Each access builds a new OcaPort wrapper around native data, so reference
                // comparison between two results is never meaningful; use Equals.
                OcaPort ret = (OcaPort)UnsafeNativeMethods.occ_blockmatrix_signalpath_SourcePort(m_native);
                // Stops this from being finalized while m_native is still in use by the native
                // getter.
                GC.KeepAlive(this);
                return ret;
            }
        }

        /// <summary>
        /// Port to which signals could be connected
        /// </summary>
        public OcaPort SinkPort
        {
            get {
                OcaPort ret = (OcaPort)UnsafeNativeMethods.occ_blockmatrix_signalpath_SinkPort(m_native);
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
            OcaSignalPath other = obj as OcaSignalPath;
            // Any obj that is not an OcaSignalPath, including null, compares as not equal.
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
        public bool Equals(OcaSignalPath other)
        {
            bool ret = (object)other != null;
            if (ret)
            {
                // Content equality comes from the native comparison in operator ==.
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
            // XOR ignores direction: a path from A to B and one from B to A hash the same, while
            // Equals still separates them. If both ports are equal the hash is always 0.
            int ret = this.SourcePort.GetHashCode() ^ this.SinkPort.GetHashCode();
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
                // The native side serializes the object into the writer's buffer, which is stored
                // under "byteStream"; deserialization must read that same key.
                UnsafeNativeMethods.occ_blockmatrix_signalpath_GetObjectData(m_native, SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Hands out the wrapped pointer itself, not a copy; it is valid only while value stays
        /// alive.
        /// </summary>
        public static implicit operator OcaSignalPath.__Internal*(OcaSignalPath value)
        {
            return (object)value == null ? null : (OcaSignalPath.__Internal*)value.m_native ;
        }

        /// <summary>
        /// The new wrapper takes ownership and frees the pointer when finalized, so a pointer must
        /// be wrapped only once.
        /// </summary>
        public static explicit operator OcaSignalPath(OcaSignalPath.__Internal* value)
        {
            return new OcaSignalPath(value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(OcaSignalPath lhs, OcaSignalPath rhs)
        {
            // Both null gives true, one null gives false, otherwise the native comparison decides.
            bool ret = false;
            if ((object)lhs != null)
            {
                if ((object)rhs != null) {
                    ret = UnsafeNativeMethods.occ_blockmatrix_signalpath_op_Equal(lhs.m_native,rhs.m_native) ;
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
        public static bool operator !=(OcaSignalPath lhs, OcaSignalPath rhs)
        {
            return !(lhs == rhs);
        }
        
        #region Dispose

        ~OcaSignalPath()
        {
            // Finalization is what frees the native memory, through Dispose(false).
            Dispose(false);
        }

        private void NativeDispose()
        {
            OcaSignalPath.__Internal* native = m_native;
            if (native != null)
            {
                UnsafeNativeMethods.occ_blockmatrix_signalpath_dtor1(native);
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
        private OcaSignalPath.__Internal* m_native;

    }

}
