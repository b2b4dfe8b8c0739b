/*
 * Wraps a native network address whose content is an OcaBlob, held in a 32-byte native block.
 * Unlike the other wrappers this class is not sealed: a protected constructor lets subclasses
 * start with no native value, Native hands them the pointer, and Equals and Dispose are virtual so
 * they can be overridden. Equality still goes through the native comparison in ==, and the hash is
 * the blob's hash.
 */
namespace Oca.Occ.DataTypes.Network
{
    [global::System.Serializable()]
    public partial class OcaNetworkAddress
        : global::System.Runtime.Serialization.ISerializable
        , global::System.IEquatable<OcaNetworkAddress>
    {
        [global::System.Security.SecurityCritical()]
        unsafe private global::OcaNetworkAddress* m_native;

        /// <summary>
        /// Leaves m_native null for subclasses to fill or manage; nothing is allocated here.
        /// </summary>
        unsafe protected OcaNetworkAddress()
        {
            m_native = null;
        }

        public unsafe OcaNetworkAddress(OcaNetworkAddress source)
        {
            m_native = null;

            if (null == (object)source)
                throw new global::System.ArgumentNullException("source");

            var p_m_native = (global::OcaNetworkAddress*)NativeModule.@new(32ul);
            try
            {
                m_native = (null != p_m_native ? NativeModule.NetworkAddressConstruct(p_m_native, source.m_native) : null);
            }
            finally {
                if (null == m_native)
                    NativeModule.delete((void*)p_m_native, 32ul);
            }
            global::System.GC.KeepAlive(source);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// The blob must be non-null because its raw pointer is passed to the native construct
        /// call; value is kept alive until that call has finished.
        /// </summary>
        public unsafe OcaNetworkAddress(OcaBlob value)
        {
            m_native = null;
            if (null == (object)value)
                throw new global::System.ArgumentNullException("value");

            var p_m_native = (global::OcaNetworkAddress*)NativeModule.@new(32ul);
            try
            {
                m_native = (null != p_m_native ? NativeModule.NetworkAddressConstruct(p_m_native, value.op_Implicit()) : null);
            }
            finally {
                if (null == m_native)
                    NativeModule.delete((void*)p_m_native, 32ul);
            }
            global::System.GC.KeepAlive(value);
            global::System.GC.KeepAlive(this);
        }

        public unsafe OcaBlob Value
        {
            get
            {
                var result = (OcaBlob)NativeModule.NetworkAddressGetValue(m_native);
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object obj)
        {
            var left = obj as global::Oca.Occ.DataTypes.Network.OcaNetworkAddress;
            return (this.Equals(left));
        }

        /// <summary>
        /// The base version returns false for null and otherwise defers to ==, which compares
        /// through the base class's native pointers.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public virtual bool Equals(global::Oca.Occ.DataTypes.Network.OcaNetworkAddress other)
        {
            var hasOther = (null == (object)other ? (byte)0 : (byte)1);
            bool result = hasOther != 0;
            if (result)
                result = (this == other);
            return result;
        }

        public override int GetHashCode()
        {
            // The hash equals the hash of the blob read back from native memory.
            var result = this.Value.GetHashCode();
            global::System.GC.KeepAlive(this);
            return result;
        }

        [global::System.Runtime.CompilerServices.SpecialName()]
        unsafe internal global::OcaNetworkAddress* op_Implicit()
        {
            return m_native;
        }

        unsafe public static explicit operator OcaNetworkAddress(void* value)
        {
            return (new OcaNetworkAddress((global::OcaNetworkAddress*)value));
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public static bool operator ==(OcaNetworkAddress lhs, OcaNetworkAddress rhs)
        {
            // Both null gives true, one null gives false, and otherwise the native equality
            // function decides.
            var result = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                    result = NativeModule.NetworkAddressEqual(lhs.m_native, rhs.m_native);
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
        public static bool operator !=(OcaNetworkAddress lhs, OcaNetworkAddress rhs)
        {
            return (!(lhs == rhs) ? (byte)1 : (byte)0) != 0;
        }

        /// <summary>
        /// Gives subclasses in this assembly the raw pointer without KeepAlive, so they must keep
        /// the object alive while using it.
        /// </summary>
        unsafe private protected global::OcaNetworkAddress* Native {
            get {
                return m_native;
            }
        }

        /// <summary>
        /// Virtual so a subclass can release its own state; the base path releases the native value
        /// regardless of disposing.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            ReleaseNative();
        }
    }
}
