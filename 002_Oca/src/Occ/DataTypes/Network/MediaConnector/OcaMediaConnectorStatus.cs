/*
 * Wraps a native media connector status, made of a connector ID, a state and an error code, in a
 * managed, serializable type. Each instance owns one 24-byte native block that the constructors
 * allocate and initialise through Module1.fvc, and that ReleaseNative destroys and frees. The
 * getters, equality and serialization read the block through Module1, each followed by
 * GC.KeepAlive so the wrappers stay reachable until the native call returns. Equality is decided
 * natively, while the hash XORs the three getter values.
 */
namespace Oca.Occ.DataTypes.Network.MediaConnector {
    [System.Serializable]
    public sealed partial class OcaMediaConnectorStatus : System.Runtime.Serialization.ISerializable, System.IEquatable<OcaMediaConnectorStatus> {
        /// <summary>
        /// This is the native object that this wrapper owns. It is null when the allocation
        /// returned null and after ReleaseNative.
        /// </summary>
        [System.Security.SecurityCritical]
        unsafe private global::OcaMediaConnectorStatus* m_native;
        /// <summary>
        /// Copy constructor. A null source throws ArgumentNullException; otherwise a separate
        /// 24-byte block is initialised from the source's native object.
        /// </summary>
        unsafe public OcaMediaConnectorStatus(OcaMediaConnectorStatus source) {
            m_native = null;
            if (null == (object)(source))
            {
                throw new System.ArgumentNullException("source");
            }
            // The size 24 must match the sizes used by the finally cleanup and by ReleaseNative.
            global::OcaMediaConnectorStatus* memory = (global::OcaMediaConnectorStatus*)(Module1.@new(24ul));
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    m_native = Module1.fvc(memory, source.m_native);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)(memory), 24ul);
            }
            System.GC.KeepAlive((object)(source));
            System.GC.KeepAlive((object)(this));
        }
        /// <summary>
        /// connectorID and errorCode are both converted to ushort, and state to the native enum,
        /// before Module1.fvc initialises the fresh block. If that call throws, finally frees the
        /// block.
        /// </summary>
        unsafe public OcaMediaConnectorStatus(OcaMediaConnectorID connectorID, OcaMediaConnectorState state, OcaUint16 errorCode) {
            m_native = null;
            global::OcaMediaConnectorStatus* memory = (global::OcaMediaConnectorStatus*)(Module1.@new(24ul));
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    m_native = Module1.fvc(memory, (ushort)(connectorID), (global::OcaMediaConnectorState)(state), (ushort)(errorCode));
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)(memory), 24ul);
            }
            System.GC.KeepAlive((object)(this));
        }
        unsafe public OcaMediaConnectorID ConnectorID {
            get {
                // The native ushort is converted back to OcaMediaConnectorID on each read.
                ushort value = Module1.fve(m_native);
                OcaMediaConnectorID result = (OcaMediaConnectorID)(value);
                System.GC.KeepAlive((object)(this));
                return result;
            }
        }
        unsafe public OcaMediaConnectorState State {
            get {
                OcaMediaConnectorState result = Module1.fvf(m_native);
                System.GC.KeepAlive((object)(this));
                return result;
            }
        }
        unsafe public OcaUint16 ErrorCode {
            get {
                ushort value = Module1.fvg(m_native);
                OcaUint16 result = (OcaUint16)(value);
                System.GC.KeepAlive((object)(this));
                return result;
            }
        }
        /// <summary>
        /// A non-status object becomes null through the as cast, and a null gives false.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public sealed override bool Equals(object obj) {
            OcaMediaConnectorStatus other = (obj as OcaMediaConnectorStatus);
            return Equals(other);
        }
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(OcaMediaConnectorStatus other) {
            return null != (object)(other) && this == other;
        }
        /// <summary>
        /// Example: if State hashes to 3, ErrorCode to 5 and ConnectorID to 1, the result is (3 ^
        /// 5) ^ 1 = 6 ^ 1 = 7, whatever order the terms are combined in.
        /// </summary>
        public sealed override int GetHashCode() {
            OcaMediaConnectorID connectorID = ConnectorID;
            OcaUint16 errorCode = ErrorCode;
            int hash = State.GetHashCode() ^ errorCode.GetHashCode();
            hash = connectorID.GetHashCode() ^ hash;
            System.GC.KeepAlive((object)(this));
            return hash;
        }
        [System.Security.SecurityCritical]
        unsafe public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            if (null == (object)(info))
            {
                throw new System.ArgumentNullException("info");
            }
            // The native state becomes one byte buffer, stored under byteStream while the writer
            // is still open.
            using (Oca.Occ.DataTypes.Helpers.SerializationWriter writer = new Oca.Occ.DataTypes.Helpers.SerializationWriter())
            {
                Module1.fvj(m_native, Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", (object)(writer.GetBuffer()));
            }
            System.GC.KeepAlive((object)(this));
        }
        /// <summary>
        /// This returns the owned pointer, not a copy, so the caller must keep this wrapper
        /// reachable while using it.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        unsafe internal global::OcaMediaConnectorStatus* op_Implicit() {
            return m_native;
        }
        unsafe public static explicit operator OcaMediaConnectorStatus(void* value) {
            return new OcaMediaConnectorStatus((global::OcaMediaConnectorStatus*)value);
        }
        /// <summary>
        /// Two nulls are equal, a single null is unequal, and only two non-null instances reach
        /// Module1.fvh.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public static bool operator ==(OcaMediaConnectorStatus lhs, OcaMediaConnectorStatus rhs) {
            bool result;
            if (null != (object)(lhs))
            {
                result = null != (object)(rhs) && Module1.fvh(lhs.m_native, rhs.m_native);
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
        public static bool operator !=(OcaMediaConnectorStatus lhs, OcaMediaConnectorStatus rhs) {
            return !(lhs == rhs);
        }
        /// <summary>
        /// Runs Module1.fvd on the native object, then frees its 24 bytes. Setting m_native to null
        /// turns a second call into a no-op.
        /// </summary>
        unsafe private void ReleaseNative() {
            global::OcaMediaConnectorStatus* native = m_native;
            if (native != null)
            {
                Module1.fvd(native);
                Module1.delete((void*)(native), 24ul);
            }
            m_native = null;
        }
        /// <summary>
        /// The native object is released regardless of disposing.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing) {
            ReleaseNative();
        }
    }
}
