/*
 * Holds a native model description made of three OcaString parts (manufacturer, name and version)
 * in a 104-byte native block that this object allocates, constructs and later destroys and frees.
 * Both constructors follow one pattern: check arguments, allocate through NativeModule.@new,
 * construct in place, and return the block in finally if no pointer came back. Getters read each
 * string from native memory on every access. Equality is decided by the native comparison behind
 * ==, and GetObjectData stores the native serializer's bytes under byteStream.
 */
namespace Oca.Occ.DataTypes.Management
{
    [global::System.Serializable()]
    public sealed partial class OcaModelDescription
        : global::System.Runtime.Serialization.ISerializable
        , global::System.IEquatable<OcaModelDescription>
    {
        [global::System.Security.SecurityCritical()]
        unsafe private global::OcaModelDescription* m_native;

        /// <summary>
        /// Requires a non-null source and builds the new native value from its native value; the
        /// KeepAlive calls hold source and this until the native call is done.
        /// </summary>
        public unsafe OcaModelDescription(OcaModelDescription source)
        {
            m_native = null;

            if (null == (object)source)
                throw new global::System.ArgumentNullException("source");

            var p_m_native = (global::OcaModelDescription*)NativeModule.@new(104ul);
            try
            {
                m_native = (null != p_m_native ? NativeModule.ModelDescriptionConstruct(p_m_native, source.m_native) : null);
            }
            finally {
                if (null == m_native)
                    NativeModule.delete((void*)p_m_native, 104ul);
            }
            global::System.GC.KeepAlive(source);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// All three strings are checked for null in argument order before any allocation, so the
        /// first null one names the exception and nothing needs freeing.
        /// </summary>
        public unsafe OcaModelDescription(OcaString manufacturer, OcaString name, OcaString version)
        {
            m_native = null;

            if (null == (object)manufacturer)
                throw new global::System.ArgumentNullException("manufacturer");

            if (null == (object)name)
                throw new global::System.ArgumentNullException("name");

            if (null == (object)version)
                throw new global::System.ArgumentNullException("version");

            var p_m_native = (global::OcaModelDescription*)NativeModule.@new(104ul);
            try
            {
                // The strings' raw pointers come from op_Implicit, which keeps nothing alive by
                // itself; the KeepAlive calls after the finally block cover that.
                m_native = (null != p_m_native ? NativeModule.ModelDescriptionConstruct(p_m_native, manufacturer.op_Implicit(), name.op_Implicit(), version.op_Implicit()) : null);
            }
            finally {
                if (null == m_native)
                    NativeModule.delete((void*)p_m_native, 104ul);
            }
            global::System.GC.KeepAlive(manufacturer);
            global::System.GC.KeepAlive(name);
            global::System.GC.KeepAlive(version);
            global::System.GC.KeepAlive(this);
        }

        public unsafe OcaString Manufacturer
        {
            get
            {
                // Read from native memory on each access, and KeepAlive holds this object until
                // the native getter returns; Name and Version work the same way.
                var result = (OcaString)NativeModule.ModelDescriptionGetManufacturer(m_native);
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaString Name
        {
            get
            {
                var result = (OcaString)NativeModule.ModelDescriptionGetName(m_native);
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaString Version
        {
            get
            {
                var result = (OcaString)NativeModule.ModelDescriptionGetVersion(m_native);
                global::System.GC.KeepAlive(this);
                return result;
            }
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // Objects of any other type become null through as and compare unequal.
            var left = obj as global::Oca.Occ.DataTypes.Management.OcaModelDescription;
            return (this.Equals(left));
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(global::Oca.Occ.DataTypes.Management.OcaModelDescription other)
        {
            var hasOther = (null == (object)other ? (byte)0 : (byte)1);
            bool result = hasOther != 0;
            if (result)
                result = (this == other);
            return result;
        }

        public sealed override int GetHashCode()
        {
            // The hash is the XOR of all three strings' hashes; if two parts hash alike they
            // cancel, leaving the third part's hash as the result.
            var hash = (this.Manufacturer.GetHashCode() ^ this.Name.GetHashCode());
            var result = (this.Version.GetHashCode() ^ hash);
            global::System.GC.KeepAlive(this);
            return result;
        }

        [global::System.Security.SecurityCritical()]
        unsafe public void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            if (null == info)
                throw new global::System.ArgumentNullException("info");

            using (var writer = new global::Oca.Occ.DataTypes.Helpers.SerializationWriter()) {
                // The serialized form is whatever the native serializer writes, stored as one byte
                // buffer under byteStream.
                NativeModule.ModelDescriptionSerialize(m_native, global::Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            global::System.GC.KeepAlive(this);
        }

        [global::System.Runtime.CompilerServices.SpecialName()]
        unsafe internal global::OcaModelDescription* op_Implicit()
        {
            return m_native;
        }

        /// <summary>
        /// Wraps a raw pointer in a new managed object through the pointer-taking constructor.
        /// </summary>
        unsafe public static explicit operator OcaModelDescription(void* value)
        {
            return (new OcaModelDescription((global::OcaModelDescription*)value));
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        unsafe public static bool operator ==(OcaModelDescription lhs, OcaModelDescription rhs)
        {
            // result starts false, so lhs null with rhs non-null, or lhs non-null with rhs null,
            // stays false; only both null or a true native comparison yields true.
            var result = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                    result = NativeModule.ModelDescriptionEqual(lhs.m_native, rhs.m_native);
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
        public static bool operator !=(OcaModelDescription lhs, OcaModelDescription rhs)
        {
            return (!(lhs == rhs) ? (byte)1 : (byte)0) != 0;
        }

        /// <summary>
        /// Destroy runs before delete, with the same 104-byte size used at allocation; m_native is
        /// cleared so a repeat call skips both steps.
        /// </summary>
        private unsafe void ReleaseNative()
        {
            var p = m_native;
            if (null != p)
            {
                NativeModule.ModelDescriptionDestroy(p);
                NativeModule.delete((void*)p, 104ul);
            }
            m_native = null;
        }

        /// <summary>
        /// Ignores disposing and releases the native block on every call.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptionsAttribute()]
        protected void Dispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            ReleaseNative();
        }
    }
}
