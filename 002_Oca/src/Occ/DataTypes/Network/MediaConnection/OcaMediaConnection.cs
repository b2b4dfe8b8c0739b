/*
 * Wraps a native media connection in a managed, serializable type. The connection is made of a
 * secure flag, stream parameters, a stream cast mode and a channel count. Each instance owns one
 * 56-byte native block: the constructors allocate it and pass it to Module1.fus for
 * initialisation, and ReleaseNative tears it down and frees it. The getters, equality and
 * serialization all read that block through Module1 calls, each followed by GC.KeepAlive so the
 * wrappers stay reachable until the call returns. Equality is decided natively, while the hash
 * XORs the four values read through the getters.
 */
namespace Oca.Occ.DataTypes.Network.MediaConnection {
    [System.Serializable]
    public sealed partial class OcaMediaConnection : System.Runtime.Serialization.ISerializable, System.IEquatable<OcaMediaConnection> {
        /// <summary>
        /// This is the native object that this wrapper owns. It stays null if the allocation
        /// returned null and is set back to null by ReleaseNative.
        /// </summary>
        [System.Security.SecurityCritical]
        unsafe private global::OcaMediaConnection* m_native;
        /// <summary>
        /// Copy constructor. A null source throws before any allocation; otherwise a separate
        /// 56-byte block is initialised from the source's native object.
        /// </summary>
        unsafe public OcaMediaConnection(OcaMediaConnection source) {
            m_native = null;
            if (null == (object)(source))
            {
                throw new System.ArgumentNullException("source");
            }
            // The size 56 must stay equal to the sizes used when freeing in finally and in
            // ReleaseNative.
            global::OcaMediaConnection* memory = (global::OcaMediaConnection*)(Module1.@new(56ul));
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    m_native = Module1.fus(memory, source.m_native);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)(memory), 56ul);
            }
            System.GC.KeepAlive((object)(source));
            System.GC.KeepAlive((object)(this));
        }
        /// <summary>
        /// A null streamParameters throws ArgumentNullException before allocating, so nothing needs
        /// freeing on that path. The parameters reach the native call as the raw pointer returned
        /// by their op_Implicit.
        /// </summary>
        unsafe public OcaMediaConnection(OcaBoolean secure, Oca.Occ.DataTypes.Network.MediaStream.OcaMediaStreamParameters streamParameters, OcaMediaStreamCastMode streamCastMode, OcaUint16 streamChannelCount) {
            m_native = null;
            if (null == (object)(streamParameters))
            {
                throw new System.ArgumentNullException("streamParameters");
            }
            global::OcaMediaConnection* memory = (global::OcaMediaConnection*)(Module1.@new(56ul));
            // If Module1.fus throws, constructed stays false and finally frees the block. A null
            // allocation leaves m_native null.
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    m_native = Module1.fus(memory, (bool)secure, streamParameters.op_Implicit(), (global::OcaMediaStreamCastMode)(streamCastMode), (ushort)(streamChannelCount));
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)(memory), 56ul);
            }
            // streamParameters must stay reachable until here, because only its raw pointer was
            // handed to the native call.
            System.GC.KeepAlive((object)(streamParameters));
            System.GC.KeepAlive((object)(this));
        }
        unsafe public OcaBoolean Secure {
            get {
                // The native bool is converted to OcaBoolean on every read; nothing is cached.
                bool value = Module1.fuu(m_native);
                OcaBoolean result = (OcaBoolean)(value);
                System.GC.KeepAlive((object)(this));
                return result;
            }
        }
        unsafe public Oca.Occ.DataTypes.Network.MediaStream.OcaMediaStreamParameters StreamParameters {
            get {
                // Every read converts the value returned by Module1.fuv with an explicit cast to
                // OcaMediaStreamParameters.
                Oca.Occ.DataTypes.Network.MediaStream.OcaMediaStreamParameters result = (Oca.Occ.DataTypes.Network.MediaStream.OcaMediaStreamParameters)(Module1.fuv(m_native));
                System.GC.KeepAlive((object)(this));
                return result;
            }
        }
        unsafe public OcaMediaStreamCastMode StreamCastMode {
            get {
                OcaMediaStreamCastMode result = Module1.fuw(m_native);
                System.GC.KeepAlive((object)(this));
                return result;
            }
        }
        unsafe public OcaUint16 StreamChannelCount {
            get {
                ushort value = Module1.fux(m_native);
                OcaUint16 result = (OcaUint16)(value);
                System.GC.KeepAlive((object)(this));
                return result;
            }
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public sealed override bool Equals(object obj) {
            OcaMediaConnection other = (obj as OcaMediaConnection);
            return Equals(other);
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(OcaMediaConnection other) {
            return null != (object)(other) && this == other;
        }
        /// <summary>
        /// Because all four terms are XORed, their order does not matter. StreamParameters
        /// contributes through its own GetHashCode.
        /// </summary>
        public sealed override int GetHashCode() {
            OcaBoolean secure = Secure;
            OcaUint16 channelCount = StreamChannelCount;
            int hash = StreamCastMode.GetHashCode() ^ StreamParameters.GetHashCode();
            hash = channelCount.GetHashCode() ^ hash;
            hash = secure.GetHashCode() ^ hash;
            System.GC.KeepAlive((object)(this));
            return hash;
        }
        [System.Security.SecurityCritical]
        unsafe public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            if (null == (object)(info))
            {
                throw new System.ArgumentNullException("info");
            }
            // The native state is written through the SerializationWriter, and the buffer is
            // stored under byteStream before the writer is disposed.
            using (Oca.Occ.DataTypes.Helpers.SerializationWriter writer = new Oca.Occ.DataTypes.Helpers.SerializationWriter())
            {
                Module1.fva(m_native, Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", (object)(writer.GetBuffer()));
            }
            System.GC.KeepAlive((object)(this));
        }
        /// <summary>
        /// This hands out the owned pointer without copying it, so the wrapper must outlive any use
        /// of that pointer.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        unsafe internal global::OcaMediaConnection* op_Implicit() {
            return m_native;
        }
        unsafe public static explicit operator OcaMediaConnection(void* value) {
            return new OcaMediaConnection((global::OcaMediaConnection*)value);
        }
        /// <summary>
        /// Two nulls are equal, a null and a non-null are not, and only two non-null instances are
        /// compared by Module1.fuy.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public static bool operator ==(OcaMediaConnection lhs, OcaMediaConnection rhs) {
            bool result;
            if (null != (object)(lhs))
            {
                result = null != (object)(rhs) && Module1.fuy(lhs.m_native, rhs.m_native);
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
        public static bool operator !=(OcaMediaConnection lhs, OcaMediaConnection rhs) {
            return !(lhs == rhs);
        }
        /// <summary>
        /// Calls Module1.fut on the native object, then frees its 56 bytes. Clearing m_native makes
        /// a repeat call do nothing.
        /// </summary>
        unsafe private void ReleaseNative() {
            global::OcaMediaConnection* native = m_native;
            if (native != null)
            {
                Module1.fut(native);
                Module1.delete((void*)(native), 56ul);
            }
            m_native = null;
        }
        /// <summary>
        /// Releases the native object whether or not disposing is true.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing) {
            ReleaseNative();
        }
    }
}
