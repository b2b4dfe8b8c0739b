/*
 * Wraps a native OcaManagerDescriptor built from an object number, a name, a class ID and a class
 * version. A single pointer in m_native is either adopted as given or created through
 * __OcaManagerDescriptorHelper's fnew and fts. The four getters, the hash and the serialization
 * all read through that pointer, and equality uses the helper's fty. Dispose calls ftt, deletes
 * the pointer and zeroes m_native.
 */
namespace Oca.Occ.DataTypes.Management
{
    using System;
    using System.Runtime.Serialization;
    using Oca.Occ.DataTypes.Helpers;
    using System.Security;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    [global::System.Serializable()]
    public sealed partial class OcaManagerDescriptor
         : ISerializable
         , IEquatable<OcaManagerDescriptor>
    {
        /// <summary>
        /// Holds the native descriptor's address and is owned by this instance. Dispose deletes it.
        /// </summary>
        [SecurityCritical()]
        unsafe global::OcaManagerDescriptor* m_native;

        /// <summary>
        /// Adopts the pointer without copying it, which is the path the explicit void* conversion
        /// uses.
        /// </summary>
        unsafe internal OcaManagerDescriptor(global::OcaManagerDescriptor* value)
        {
            m_native = value;
        }

        unsafe public OcaManagerDescriptor(OcaManagerDescriptor source)
        {
            m_native = (global::OcaManagerDescriptor*)0;
            if(null == (object)source) throw new ArgumentNullException("source");
            // fts builds a copy of source's native descriptor from the handle fnew supplies. Owner
            // is cleared only after m_native has been assigned, so a throwing fts leaves the
            // handle's Owner set when the handle is disposed.
            using(SafeDeleteHandle<global::OcaManagerDescriptor> releaseNew0 = __OcaManagerDescriptorHelper.fnew())
            {
            m_native = __OcaManagerDescriptorHelper.fts(releaseNew0, source.m_native);
            releaseNew0.Owner = IntPtr.Zero;
            }
            global::System.GC.KeepAlive(source);
            global::System.GC.KeepAlive(this);
        }

        unsafe public OcaManagerDescriptor(Oca.Occ.DataTypes.Framework.OcaONo objectNumber, OcaString name, Oca.Occ.DataTypes.Framework.OcaClassID classID, Oca.Occ.DataTypes.Framework.OcaClassVersionNumber classVersion)
        {
            m_native = (global::OcaManagerDescriptor*)0;
            // Only name and classID are null-checked, because they are the two arguments whose
            // op_Implicit is called. objectNumber and classVersion are cast to uint and ushort
            // instead.
            if(null == (object)name) throw new ArgumentNullException("name");
            if(null == (object)classID) throw new ArgumentNullException("classID");
            using(SafeDeleteHandle<global::OcaManagerDescriptor> releaseNew0 = __OcaManagerDescriptorHelper.fnew())
            {
            m_native = __OcaManagerDescriptorHelper.fts(releaseNew0, (uint)objectNumber, name.op_Implicit(), classID.op_Implicit(), (ushort)classVersion);
            releaseNew0.Owner = IntPtr.Zero;
            }
            // Keeps name and classID reachable until fts has used their raw pointers.
            global::System.GC.KeepAlive(name);
            global::System.GC.KeepAlive(classID);
            global::System.GC.KeepAlive(this);
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaONo ObjectNumber
        {
            get
            {
                // Each getter casts a fresh native read, and nothing is cached.
                var _result = (Oca.Occ.DataTypes.Framework.OcaONo)m_native->ftu();
                global::System.GC.KeepAlive(this);
                return _result;
            }
        }

        public unsafe OcaString Name
        {
            get
            {
                var _result = (OcaString)m_native->ftv();
                global::System.GC.KeepAlive(this);
                return _result;
            }
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaClassID ClassID
        {
            get
            {
                var _result = (Oca.Occ.DataTypes.Framework.OcaClassID)m_native->ftw();
                global::System.GC.KeepAlive(this);
                return _result;
            }
        }

        public unsafe Oca.Occ.DataTypes.Framework.OcaClassVersionNumber ClassVersion
        {
            get
            {
                var _result = (Oca.Occ.DataTypes.Framework.OcaClassVersionNumber)m_native->ftx();
                global::System.GC.KeepAlive(this);
                return _result;
            }
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // as turns an object of any other type into null, which makes the typed Equals return
            // false.
            return Equals(obj as OcaManagerDescriptor);
        }
        
        [return:MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaManagerDescriptor other)
        {
            return (null != (object)other) && (this == other);
        }

        public sealed override int GetHashCode()
        {
            // XORs the four getter hashes from 0, so order is irrelevant and equal component
            // hashes cancel each other. For example, 7, 7, 2 and 4 combine to 6.
            var _result = 0
                ^ ObjectNumber.GetHashCode()
                ^ ClassVersion.GetHashCode()
                ^ Name.GetHashCode()
                ^ ClassID.GetHashCode()
                ;
            
            global::System.GC.KeepAlive(this);
            return _result;
        }
        
        [SecurityCritical()]
        unsafe public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if(null == info) throw new ArgumentNullException("info");
            using (var _writer = new SerializationWriter())
            {
                // fua writes the native descriptor into the writer. The buffer is stored under
                // byteStream while the writer is still open.
                m_native->fua(SerializationWriter.Destination, _writer.Writer);
                info.AddValue("byteStream",_writer.GetBuffer());
            }
            global::System.GC.KeepAlive(this);
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        unsafe internal global::OcaManagerDescriptor* op_Implicit()
        {
            return m_native;
        }

        /// <summary>
        /// Wraps the raw pointer directly, so the new instance's Dispose would delete it.
        /// </summary>
        unsafe public static explicit operator OcaManagerDescriptor(void* value)
        {
            return new OcaManagerDescriptor((global::OcaManagerDescriptor*)value);
        }

        [return:MarshalAs(UnmanagedType.U1)]
        unsafe public static bool operator ==(OcaManagerDescriptor lhs, OcaManagerDescriptor rhs)
        {
            // Two nulls give true and one null gives false. fty decides only when both descriptors
            // are present.
            var _result = false;
            if(null != (object)lhs)
            {
                if(null != (object)rhs)
                {
                    _result = __OcaManagerDescriptorHelper.fty(lhs.m_native, rhs.m_native);
                }
            }
            else
            {
                _result = (null == (object)rhs);
            }
            
            global::System.GC.KeepAlive(lhs);
            global::System.GC.KeepAlive(rhs);
            return _result;
        }

        [return:MarshalAs(UnmanagedType.U1)]
        unsafe public static bool operator !=(OcaManagerDescriptor lhs, OcaManagerDescriptor rhs)
        {
            return !(lhs == rhs);
        }

        [SecurityCritical()]
        unsafe void Dispose()
        {
            // A zero pointer is skipped and m_native is zeroed afterwards, so Dispose can run more
            // than once.
            global::OcaManagerDescriptor* ptr = m_native;
            if(ptr != (global::OcaManagerDescriptor*)0)
            {
                ptr->ftt();
                __OcaManagerDescriptorHelper.delete(ptr);
            }
            
            m_native = (global::OcaManagerDescriptor*)0;
        }

        [HandleProcessCorruptedStateExceptions()]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // disposing is ignored, and both paths release the same way.
            Dispose();
        }
    }

}
