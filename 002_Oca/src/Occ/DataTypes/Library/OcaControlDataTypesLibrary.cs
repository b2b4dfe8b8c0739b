/*
 * Two managed wrappers over the native OcaLibVolData_Patch and OcaLibVolData_Program objects
 * follow one life cycle. Each keeps a single native pointer in m_native. Its constructors either
 * adopt a pointer or build a native object through fnew and a second call on the class's helper.
 * The getters convert native values to managed ones on every read. Equality goes through a helper
 * compare call, and hashing goes through the getters. Dispose calls a native member and then
 * deletes the pointer. The program constructor that takes an OcaBlob passes the blob's raw
 * pointer, obtained from its op_Implicit, to the native side.
 */
namespace Oca.Occ.DataTypes.Library
{
    using System;
    using System.Runtime.Serialization;
    using Oca.Occ.DataTypes.Helpers;
    using System.Security;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    [global::System.Serializable()]
    public sealed partial class OcaLibVolData_Patch
         : ISerializable
         , IEquatable<OcaLibVolData_Patch>
    {
        /// <summary>
        /// Holds the native patch's address and is owned by this instance. It is zero before
        /// construction completes and after Dispose.
        /// </summary>
        [SecurityCritical()]
        unsafe global::OcaLibVolData_Patch* m_native;

        /// <summary>
        /// Adopts the pointer without copying it. Dispose will later delete that pointer, and the
        /// explicit void* conversion creates instances through this constructor.
        /// </summary>
        unsafe internal OcaLibVolData_Patch(global::OcaLibVolData_Patch* value)
        {
            m_native = value;
        }

        unsafe public OcaLibVolData_Patch(OcaLibVolData_Patch source)
        {
            m_native = (global::OcaLibVolData_Patch*)0;
            if(null == (object)source) throw new ArgumentNullException("source");
            // The handle from fnew is passed to fsh together with source's pointer to build a
            // copy. Owner is cleared only once fsh has returned and m_native holds the result, so
            // a throwing fsh leaves the handle's Owner set when the using block disposes it.
            using(SafeDeleteHandle<global::OcaLibVolData_Patch> releaseNew0 = __OcaLibVolData_PatchHelper.fnew())
            {
            m_native = __OcaLibVolData_PatchHelper.fsh(releaseNew0, source.m_native);
            releaseNew0.Owner = IntPtr.Zero;
            }
            // Keeps source reachable until fsh has finished with its pointer.
            global::System.GC.KeepAlive(source);
            global::System.GC.KeepAlive(this);
        }

        public unsafe System.Collections.ObjectModel.ReadOnlyCollection<OcaLibParamSetAssignment> Assignments
        {
            get
            {
                // Each read calls fsj and ConvertNativeToManaged afresh, and the converted
                // collection is not stored on the managed side.
                var _result = m_native->fsj().ConvertNativeToManaged();
                global::System.GC.KeepAlive(this);
                return _result;
            }
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // as yields null for any object of another type, so the result is false.
            return Equals(obj as OcaLibVolData_Patch);
        }
        
        [return:MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaLibVolData_Patch other)
        {
            return (null != (object)other) && (this == other);
        }

        public sealed override int GetHashCode()
        {
            var _result = 0;
            // Reads Assignments once, which means the native conversion runs every time a hash is
            // computed.
            foreach (var _item in Assignments)
            {
                // Uses an order-sensitive 31-based fold in which null items count as 0 and
                // overflow wraps. An empty list gives 0. Item hashes 1, 2 give (0*31+1)*31+2 = 33,
                // while 2, 1 give 63.
                _result = unchecked(_result * 31 + (null == (object)_item ? 0 : _item.GetHashCode()));
            }
            
            global::System.GC.KeepAlive(this);
            return _result;
        }
        
        [SecurityCritical()]
        unsafe public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if(null == info) throw new ArgumentNullException("info");
            using (var _writer = new SerializationWriter())
            {
                // fsm writes the native patch into the writer. Its buffer is stored under
                // byteStream before the writer is disposed.
                m_native->fsm(SerializationWriter.Destination, _writer.Writer);
                info.AddValue("byteStream",_writer.GetBuffer());
            }
            global::System.GC.KeepAlive(this);
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        unsafe internal global::OcaLibVolData_Patch* op_Implicit()
        {
            return m_native;
        }

        unsafe public static explicit operator OcaLibVolData_Patch(void* value)
        {
            return new OcaLibVolData_Patch((global::OcaLibVolData_Patch*)value);
        }

        [return:MarshalAs(UnmanagedType.U1)]
        unsafe public static bool operator ==(OcaLibVolData_Patch lhs, OcaLibVolData_Patch rhs)
        {
            // Two nulls compare equal and one null compares unequal. Only non-null pairs reach fsk
            // with both native pointers.
            var _result = false;
            if(null != (object)lhs)
            {
                if(null != (object)rhs)
                {
                    _result = __OcaLibVolData_PatchHelper.fsk(lhs.m_native, rhs.m_native);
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
        unsafe public static bool operator !=(OcaLibVolData_Patch lhs, OcaLibVolData_Patch rhs)
        {
            return !(lhs == rhs);
        }

        [SecurityCritical()]
        unsafe void Dispose()
        {
            // Skips a zero pointer and zeroes m_native after deleting, so repeated calls do
            // nothing.
            global::OcaLibVolData_Patch* ptr = m_native;
            if(ptr != (global::OcaLibVolData_Patch*)0)
            {
                ptr->fsi();
                __OcaLibVolData_PatchHelper.delete(ptr);
            }
            
            m_native = (global::OcaLibVolData_Patch*)0;
        }

        [HandleProcessCorruptedStateExceptions()]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // disposing has no effect on what is released.
            Dispose();
        }
    }

    [global::System.Serializable()]
    public sealed partial class OcaLibVolData_Program
         : ISerializable
         , IEquatable<OcaLibVolData_Program>
    {
        /// <summary>
        /// Holds the native program's address and is owned by this instance. It is zero before
        /// construction completes and after Dispose.
        /// </summary>
        [SecurityCritical()]
        unsafe global::OcaLibVolData_Program* m_native;

        /// <summary>
        /// Stores the pointer as given, so the native object is not copied.
        /// </summary>
        unsafe internal OcaLibVolData_Program(global::OcaLibVolData_Program* value)
        {
            m_native = value;
        }

        unsafe public OcaLibVolData_Program(OcaLibVolData_Program source)
        {
            m_native = (global::OcaLibVolData_Program*)0;
            if(null == (object)source) throw new ArgumentNullException("source");
            // Builds a copy of source's native program with fso. Owner is cleared only after
            // m_native has been set from fso's result.
            using(SafeDeleteHandle<global::OcaLibVolData_Program> releaseNew0 = __OcaLibVolData_ProgramHelper.fnew())
            {
            m_native = __OcaLibVolData_ProgramHelper.fso(releaseNew0, source.m_native);
            releaseNew0.Owner = IntPtr.Zero;
            }
            global::System.GC.KeepAlive(source);
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// programContent must be non-null because its op_Implicit is called to pass the blob's raw
        /// pointer to fso.
        /// </summary>
        unsafe public OcaLibVolData_Program(OcaBlob programContent)
        {
            m_native = (global::OcaLibVolData_Program*)0;
            if(null == (object)programContent) throw new ArgumentNullException("programContent");
            using(SafeDeleteHandle<global::OcaLibVolData_Program> releaseNew0 = __OcaLibVolData_ProgramHelper.fnew())
            {
            // Calls fso here with a blob pointer, whereas the copy constructor passes a program
            // pointer.
            m_native = __OcaLibVolData_ProgramHelper.fso(releaseNew0, programContent.op_Implicit());
            releaseNew0.Owner = IntPtr.Zero;
            }
            // Keeps the blob reachable until fso has used its pointer.
            global::System.GC.KeepAlive(programContent);
            global::System.GC.KeepAlive(this);
        }

        public unsafe OcaBlob ProgramContent
        {
            get
            {
                // Casts the result of fsq to OcaBlob on every read.
                var _result = (OcaBlob)m_native->fsq();
                global::System.GC.KeepAlive(this);
                return _result;
            }
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            return Equals(obj as OcaLibVolData_Program);
        }
        
        [return:MarshalAs(UnmanagedType.U1)]
        public bool Equals(OcaLibVolData_Program other)
        {
            return (null != (object)other) && (this == other);
        }

        public sealed override int GetHashCode()
        {
            // Has a single component, so XOR with 0 leaves the hash equal to ProgramContent's own
            // hash.
            var _result = 0
                ^ ProgramContent.GetHashCode()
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
                // fst writes the native program into the writer, and the resulting bytes are
                // stored under byteStream.
                m_native->fst(SerializationWriter.Destination, _writer.Writer);
                info.AddValue("byteStream",_writer.GetBuffer());
            }
            global::System.GC.KeepAlive(this);
        }

        [global::System.Runtime.CompilerServices.SpecialName]
        unsafe internal global::OcaLibVolData_Program* op_Implicit()
        {
            return m_native;
        }

        unsafe public static explicit operator OcaLibVolData_Program(void* value)
        {
            return new OcaLibVolData_Program((global::OcaLibVolData_Program*)value);
        }

        [return:MarshalAs(UnmanagedType.U1)]
        unsafe public static bool operator ==(OcaLibVolData_Program lhs, OcaLibVolData_Program rhs)
        {
            var _result = false;
            if(null != (object)lhs)
            {
                if(null != (object)rhs)
                {
                    // fsr compares the two native programs only when neither side is null. Two
                    // nulls give true.
                    _result = __OcaLibVolData_ProgramHelper.fsr(lhs.m_native, rhs.m_native);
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
        unsafe public static bool operator !=(OcaLibVolData_Program lhs, OcaLibVolData_Program rhs)
        {
            return !(lhs == rhs);
        }

        [SecurityCritical()]
        unsafe void Dispose()
        {
            // Calls fsp and then deletes the pointer. Zeroing m_native afterwards makes a second
            // call a no-op.
            global::OcaLibVolData_Program* ptr = m_native;
            if(ptr != (global::OcaLibVolData_Program*)0)
            {
                ptr->fsp();
                __OcaLibVolData_ProgramHelper.delete(ptr);
            }
            
            m_native = (global::OcaLibVolData_Program*)0;
        }

        [HandleProcessCorruptedStateExceptions()]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Ignores disposing and releases through the parameterless Dispose.
            Dispose();
        }
    }

}
