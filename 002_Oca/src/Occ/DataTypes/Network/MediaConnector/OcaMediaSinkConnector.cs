/*
 * Wraps a native media sink connector in a managed, serializable type. It exposes the connector's
 * data as read-only properties: internal and external IDs, linked connection, available and
 * current codings, pin count, channel-to-port map, and alignment level and gain. Each instance
 * owns one 208-byte native block: the copy constructor allocates it and initialises it through
 * Module1, and ReleaseNative destroys and frees it. Every getter reads the block through its own
 * Module1 call and converts the result to a managed value, then calls GC.KeepAlive so the wrapper
 * stays reachable until that call returns. Equality is decided natively, while GetHashCode reads
 * every property and walks both collections.
 */
namespace Oca.Occ.DataTypes.Network.MediaConnector {
    [global::System.Serializable]
    public sealed partial class OcaMediaSinkConnector : global::System.Runtime.Serialization.ISerializable, global::System.IEquatable<OcaMediaSinkConnector> {
        /// <summary>
        /// This is the native object that this wrapper owns. It is null after a null allocation and
        /// after ReleaseNative.
        /// </summary>
        [global::System.Security.SecurityCritical]
        unsafe private global::OcaMediaSinkConnector* m_native;
        /// <summary>
        /// Copy constructor. A null source throws before anything is allocated; otherwise a
        /// separate 208-byte block is initialised from the source's native object.
        /// </summary>
        unsafe public OcaMediaSinkConnector(OcaMediaSinkConnector source) {
            m_native = null;
            if (null == (object)(source))
            {
                throw new global::System.ArgumentNullException("source");
            }
            // The size 208 is repeated in the finally cleanup and in ReleaseNative, and all three
            // must agree.
            global::OcaMediaSinkConnector* memory = (global::OcaMediaSinkConnector*)(Module1.@new(208ul));
            // If Module1.fvl throws, constructed stays false and finally frees the raw block. A
            // null allocation leaves m_native null without freeing anything.
            global::System.Boolean constructed = false;
            try
            {
                if (memory != null)
                {
                    m_native = Module1.fvl(memory, source.m_native);
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module1.delete((void*)(memory), 208ul);
            }
            // Keeps source reachable until the native call that reads its pointer has returned.
            global::System.GC.KeepAlive((global::System.Object)(source));
            global::System.GC.KeepAlive((global::System.Object)(this));
        }
        /// <summary>
        /// Internal identifier of the sink signal
        /// </summary>
        unsafe public OcaMediaConnectorID IDInternal {
            get {
                // The native ushort is converted to OcaMediaConnectorID on every read.
                global::System.UInt16 value = Module1.fvn(m_native);
                OcaMediaConnectorID result = (OcaMediaConnectorID)(value);
                global::System.GC.KeepAlive((global::System.Object)(this));
                return result;
            }
        }
        /// <summary>
        /// Externally visible identifier for the sink connector
        /// </summary>
        unsafe public OcaString IDExternal {
            get {
                OcaString result = (OcaString)(Module1.fvo(m_native));
                global::System.GC.KeepAlive((global::System.Object)(this));
                return result;
            }
        }
        /// <summary>
        /// The OcaMediaConnection object of the media connection this sink connector is linked to.
        /// </summary>
        unsafe public global::Oca.Occ.DataTypes.Network.MediaConnection.OcaMediaConnection Connection {
            get {
                global::Oca.Occ.DataTypes.Network.MediaConnection.OcaMediaConnection result = (global::Oca.Occ.DataTypes.Network.MediaConnection.OcaMediaConnection)(Module1.fvp(m_native));
                global::System.GC.KeepAlive((global::System.Object)(this));
                return result;
            }
        }
        /// <summary>
        /// List of media codings that can be used by the media sink.
        /// </summary>
        unsafe public global::System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCoding> AvailableCodings {
            get {
                // Each read builds the collection from Module1.fvq's result through
                // pz.ConvertNativeToManaged. Because the result is a ReadOnlyCollection, callers
                // cannot add or remove codings through it.
                global::System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCoding> result = global::Oca.Occ.DataTypes.Helpers.pz.ConvertNativeToManaged(Module1.fvq(m_native));
                global::System.GC.KeepAlive((global::System.Object)(this));
                return result;
            }
        }
        /// <summary>
        /// The indicator of the currently linked media coding
        /// </summary>
        unsafe public global::Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCoding CurrentCoding {
            get {
                global::Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCoding result = (global::Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCoding)(Module1.fvr(m_native));
                global::System.GC.KeepAlive((global::System.Object)(this));
                return result;
            }
        }
        /// <summary>
        /// Number of media channels the connector has to combine.
        /// </summary>
        unsafe public OcaUint16 PinCount {
            get {
                // The native ushort is converted to OcaUint16 on each read.
                global::System.UInt16 value = Module1.fvs(m_native);
                OcaUint16 result = (OcaUint16)(value);
                global::System.GC.KeepAlive((global::System.Object)(this));
                return result;
            }
        }
        /// <summary>
        /// List of port IDs assigned as input pins to the media sink.
        /// </summary>
        unsafe public global::System.Collections.Generic.IDictionary<OcaUint16, global::System.Collections.Generic.HashSet<global::Oca.Occ.DataTypes.BlockMatrix.OcaPortID>> ChannelPinMap {
            get {
                // Each key maps to a HashSet of OcaPortID. That set relies on OcaPortID's
                // IEquatable Equals, which goes through operator ==, and on its GetHashCode to
                // drop duplicate ports.
                global::System.Collections.Generic.IDictionary<OcaUint16, global::System.Collections.Generic.HashSet<global::Oca.Occ.DataTypes.BlockMatrix.OcaPortID>> result = global::Oca.Occ.DataTypes.Helpers.qa.ConvertNativeToManaged(Module1.fvt(m_native));
                global::System.GC.KeepAlive((global::System.Object)(this));
                return result;
            }
        }
        /// <summary>
        /// Alignment level for the media sink connector
        /// </summary>
        unsafe public global::Oca.Occ.DataTypes.Worker.OcaDBfs AlignmentLevel {
            get {
                // The native float becomes an OcaDBfs here; AlignmentGain below does the same with
                // OcaDB.
                global::System.Single value = Module1.fvu(m_native);
                global::Oca.Occ.DataTypes.Worker.OcaDBfs result = (global::Oca.Occ.DataTypes.Worker.OcaDBfs)(value);
                global::System.GC.KeepAlive((global::System.Object)(this));
                return result;
            }
        }
        /// <summary>
        /// Alignment gain for the media sink connector
        /// </summary>
        unsafe public global::Oca.Occ.DataTypes.Worker.OcaDB AlignmentGain {
            get {
                global::System.Single value = Module1.fvv(m_native);
                global::Oca.Occ.DataTypes.Worker.OcaDB result = (global::Oca.Occ.DataTypes.Worker.OcaDB)(value);
                global::System.GC.KeepAlive((global::System.Object)(this));
                return result;
            }
        }
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public sealed override global::System.Boolean Equals(global::System.Object obj) {
            OcaMediaSinkConnector other = (obj as OcaMediaSinkConnector);
            return Equals(other);
        }
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public global::System.Boolean Equals(OcaMediaSinkConnector other) {
            return null != (object)(other) && this == other;
        }
        public sealed override global::System.Int32 GetHashCode() {
            // These four values are read once into locals and XORed in only after both collections
            // have been folded in.
            OcaMediaConnectorID idInternal = IDInternal;
            OcaUint16 pinCount = PinCount;
            global::Oca.Occ.DataTypes.Worker.OcaDBfs alignmentLevel = AlignmentLevel;
            global::Oca.Occ.DataTypes.Worker.OcaDB alignmentGain = AlignmentGain;
            // Every field feeds the hash through XOR; the collection properties are rebuilt on
            // each get, so their contents rather than their references are hashed.
            global::System.Int32 hash = IDExternal.GetHashCode() ^ Connection.GetHashCode();
            // Codings are folded in list order as hash*31 plus the coding's hash, so the same
            // codings in a different order give a different hash. From a start value H with coding
            // hashes 1 then 2, the result is (31H+1)*31+2 = 961H+33, while 2 then 1 gives 961H+63.
            // unchecked lets overflow wrap instead of throwing, and an empty list leaves the hash
            // unchanged.
            foreach (global::Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCoding coding in AvailableCodings)
            {
                hash = unchecked(hash * 31 + coding.GetHashCode());
            }
            hash = CurrentCoding.GetHashCode() ^ hash;
            // Within each entry the ports are XORed into setHash, and each entry then XORs in
            // key*31+setHash, so neither set order nor dictionary order affects the result.
            // Example: a key hashing to 2 with port hashes 5 and 6 gives setHash 5^6 = 3 and a
            // term of 2*31+3 = 65. An empty map adds nothing.
            foreach (global::System.Collections.Generic.KeyValuePair<OcaUint16, global::System.Collections.Generic.HashSet<global::Oca.Occ.DataTypes.BlockMatrix.OcaPortID>> entry in ChannelPinMap)
            {
                global::System.Int32 setHash = 0;
                foreach (global::Oca.Occ.DataTypes.BlockMatrix.OcaPortID port in entry.Value)
                {
                    setHash ^= port.GetHashCode();
                }
                hash ^= unchecked(entry.Key.GetHashCode() * 31 + setHash);
            }
            // The scalar values read at the start are XORed in last; since XOR is order-free,
            // their position does not change the result.
            hash = alignmentGain.GetHashCode() ^ hash;
            hash = alignmentLevel.GetHashCode() ^ hash;
            hash = pinCount.GetHashCode() ^ hash;
            hash = idInternal.GetHashCode() ^ hash;
            global::System.GC.KeepAlive((global::System.Object)(this));
            return hash;
        }
        [global::System.Security.SecurityCritical]
        unsafe public void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
            if (null == (object)(info))
            {
                throw new global::System.ArgumentNullException("info");
            }
            // The whole native state is written as one buffer under byteStream. The buffer is
            // taken before the writer is disposed, and context is not used.
            using (global::Oca.Occ.DataTypes.Helpers.SerializationWriter writer = new global::Oca.Occ.DataTypes.Helpers.SerializationWriter())
            {
                Module1.fvy(m_native, global::Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", (global::System.Object)(writer.GetBuffer()));
            }
            global::System.GC.KeepAlive((global::System.Object)(this));
        }
        /// <summary>
        /// This exposes the owned pointer without copying it, so the wrapper must stay reachable
        /// for as long as the pointer is used.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        unsafe internal global::OcaMediaSinkConnector* op_Implicit() {
            return m_native;
        }
        unsafe public static explicit operator OcaMediaSinkConnector(void* value) {
            return new OcaMediaSinkConnector((global::OcaMediaSinkConnector*)value);
        }
        /// <summary>
        /// Two nulls are equal, a null against a non-null is unequal, and only two non-null
        /// instances are compared by Module1.fvw.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public static global::System.Boolean operator ==(OcaMediaSinkConnector lhs, OcaMediaSinkConnector rhs) {
            global::System.Boolean result;
            if (null != (object)(lhs))
            {
                result = null != (object)(rhs) && Module1.fvw(lhs.m_native, rhs.m_native);
            }
            else
            {
                result = null == (object)(rhs);
            }
            global::System.GC.KeepAlive((global::System.Object)(lhs));
            global::System.GC.KeepAlive((global::System.Object)(rhs));
            return result;
        }
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static global::System.Boolean operator !=(OcaMediaSinkConnector lhs, OcaMediaSinkConnector rhs) {
            return !(lhs == rhs);
        }
        /// <summary>
        /// Calls Module1.fvm on the native object and then frees its 208 bytes. Clearing m_native
        /// makes a repeat call do nothing.
        /// </summary>
        unsafe private void ReleaseNative() {
            global::OcaMediaSinkConnector* native = m_native;
            if (native != null)
            {
                Module1.fvm(native);
                Module1.delete((void*)(native), 208ul);
            }
            m_native = null;
        }
        /// <summary>
        /// The native object is released whether disposing is true or false.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]global::System.Boolean disposing) {
            ReleaseNative();
        }
    }
}
