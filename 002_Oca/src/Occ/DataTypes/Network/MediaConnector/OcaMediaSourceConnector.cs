/*
 * Exposes a native media source connector as a read-only managed object backed by a 208-byte
 * native block that it owns. It is built by copying another instance or by wrapping a native
 * pointer through the explicit conversion. Each property reads its value from native memory on
 * demand, and helper converters turn the two collection properties into new managed collections.
 * Equality comes from the native comparison behind ==, the hash mixes all eight properties by XOR,
 * and GetObjectData stores the native serializer's bytes.
 */
namespace Oca.Occ.DataTypes.Network.MediaConnector
{
    [global::System.Serializable()]
    public sealed partial class OcaMediaSourceConnector
        : global::System.Runtime.Serialization.ISerializable
        , global::System.IEquatable<OcaMediaSourceConnector>
    {
        /// <summary>
        /// Owned pointer; null until the copy constructor succeeds and after ReleaseNative.
        /// </summary>
        [global::System.Security.SecurityCritical()]
        unsafe private global::OcaMediaSourceConnector* m_native;

        /// <summary>
        /// Allocates 208 bytes and constructs from source's native value; if that yields no
        /// pointer, the finally block frees the block before any exception propagates.
        /// </summary>
        public unsafe OcaMediaSourceConnector(OcaMediaSourceConnector source)
        {
            m_native = null;

            if (null == (object)source)
                throw new global::System.ArgumentNullException("source");

            var p_m_native = (global::OcaMediaSourceConnector*)NativeModule.@new(208ul);
            try
            {
                m_native = (null != p_m_native ? NativeModule.MediaSourceConnectorConstruct(p_m_native, source.m_native) : null);
            }
            finally {
                if (null == m_native)
                    NativeModule.delete((void*)p_m_native, 208ul);
            }
            global::System.GC.KeepAlive(source);
            global::System.GC.KeepAlive(this);
        }

        public unsafe OcaMediaConnectorID IDInternal
        {
            get
            {
                // The native value is converted to OcaMediaConnectorID by an explicit cast after
                // the call.
                var ret = NativeModule.MediaSourceConnectorGetIDInternal(m_native);
                var result = (OcaMediaConnectorID)ret;
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaString IDExternal
        {
            get
            {
                var result = (OcaString)NativeModule.MediaSourceConnectorGetIDExternal(m_native);
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe global::Oca.Occ.DataTypes.Network.MediaConnection.OcaMediaConnection Connection
        {
            get
            {
                // Each read produces a managed OcaMediaConnection from the native return value, so
                // results should be compared with Equals rather than by reference.
                var result = (global::Oca.Occ.DataTypes.Network.MediaConnection.OcaMediaConnection)NativeModule.MediaSourceConnectorGetConnection(m_native);
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe global::System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCoding> AvailableCodings
        {
            get
            {
                // The helper turns the native coding list into a ReadOnlyCollection on each read;
                // with no setter, codings are only read through this property.
                global::System.Collections.ObjectModel.ReadOnlyCollection<global::Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCoding> result = global::Oca.Occ.DataTypes.Helpers.MediaCodingCollectionConverter.ConvertNativeToManaged(NativeModule.MediaSourceConnectorGetAvailableCodings(m_native));
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe global::Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCoding CurrentCoding
        {
            get
            {
                var result = (global::Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCoding)NativeModule.MediaSourceConnectorGetCurrentCoding(m_native);
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 PinCount
        {
            get
            {
                // A native read cast to OcaUint16, like the other scalar getters.
                var ret = NativeModule.MediaSourceConnectorGetPinCount(m_native);
                var result = (OcaUint16)ret;
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe global::System.Collections.Generic.IDictionary<OcaUint16, global::Oca.Occ.DataTypes.BlockMatrix.OcaPortID> ChannelPinMap
        {
            get
            {
                // ChannelPinMapConverter builds an IDictionary from OcaUint16 keys to OcaPortID
                // values on each read.
                global::System.Collections.Generic.IDictionary<OcaUint16, global::Oca.Occ.DataTypes.BlockMatrix.OcaPortID> result = global::Oca.Occ.DataTypes.Helpers.ChannelPinMapConverter.ConvertNativeToManaged(NativeModule.MediaSourceConnectorGetChannelPinMap(m_native));
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe global::Oca.Occ.DataTypes.Worker.OcaDBfs AlignmentLevel
        {
            get
            {
                // The native level arrives as a float and is cast to OcaDBfs.
                float ret = NativeModule.MediaSourceConnectorGetAlignmentLevel(m_native);
                var result = (global::Oca.Occ.DataTypes.Worker.OcaDBfs)ret;
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            var left = obj as global::Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaSourceConnector;
            return (this.Equals(left));
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(global::Oca.Occ.DataTypes.Network.MediaConnector.OcaMediaSourceConnector other)
        {
            var hasOther = (null == (object)other ? (byte)0 : (byte)1);
            bool result = hasOther != 0;
            if (result)
                result = (this == other);
            return result;
        }

        public sealed override int GetHashCode()
        {
            // Every property read here is a separate native getter call, so one hash costs eight
            // native calls.
            var idInternal = this.IDInternal;
            var pinCount = this.PinCount;
            var alignmentLevel = this.AlignmentLevel;
            var hash = (this.IDExternal.GetHashCode() ^ this.Connection.GetHashCode());
            // AvailableCodings and ChannelPinMap are new collections on every read, so only their
            // element counts are hashed, which stay stable between calls on the same object.
            hash = (this.AvailableCodings.Count.GetHashCode() ^ hash);
            hash = (this.CurrentCoding.GetHashCode() ^ hash);
            hash = (this.ChannelPinMap.Count.GetHashCode() ^ hash);
            hash = (alignmentLevel.GetHashCode() ^ hash);
            hash = (pinCount.GetHashCode() ^ hash);
            // All eight parts are combined with XOR, so the result does not depend on the order
            // they are folded in.
            var result = (idInternal.GetHashCode() ^ hash);
            global::System.GC.KeepAlive(this);
            return result;
        }

        [global::System.Security.SecurityCritical()]
        unsafe public void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            if (null == info)
                throw new global::System.ArgumentNullException("info");

            using (var writer = new global::Oca.Occ.DataTypes.Helpers.SerializationWriter()) {
                // Bytes come from the native serializer and are stored under byteStream.
                NativeModule.MediaSourceConnectorSerialize(m_native, global::Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            global::System.GC.KeepAlive(this);
        }

        [global::System.Runtime.CompilerServices.SpecialName()]
        unsafe internal global::OcaMediaSourceConnector* op_Implicit()
        {
            return m_native;
        }

        /// <summary>
        /// Creates a new managed wrapper for a raw pointer through the pointer-taking constructor.
        /// </summary>
        unsafe public static explicit operator OcaMediaSourceConnector(void* value)
        {
            return (new OcaMediaSourceConnector((global::OcaMediaSourceConnector*)value));
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public static bool operator ==(OcaMediaSourceConnector lhs, OcaMediaSourceConnector rhs)
        {
            // Null handling: both null gives true, exactly one null gives false, and otherwise the
            // native comparison decides.
            var result = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                    result = NativeModule.MediaSourceConnectorEqual(lhs.m_native, rhs.m_native);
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
            global::System.GC.KeepAlive(lhs);
            global::System.GC.KeepAlive(rhs);
            return result;
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator !=(OcaMediaSourceConnector lhs, OcaMediaSourceConnector rhs)
        {
            // Negation of == with the same null rules.
            return (!(lhs == rhs) ? (byte)1 : (byte)0) != 0;
        }

        /// <summary>
        /// Destroys the native value before freeing its 208 bytes; clearing m_native makes repeat
        /// calls do nothing.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            var p = m_native;
            if (null != p)
            {
                NativeModule.MediaSourceConnectorDestroy(p);
                NativeModule.delete((void*)p, 208ul);
            }
            m_native = null;
        }

        /// <summary>
        /// Releases native memory whatever the value of disposing.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            ReleaseNative();
        }
    }
}
