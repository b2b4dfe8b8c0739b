/*
 * Keeps a native OcaLibVolIdentifier record, built from a library ONo and an OcaLibVolID, behind a
 * managed serializable class. OcaLibParamSetAssignment hands this record to native code by its raw
 * pointer. Construction allocates with Module1.@new and initialises through Module1.frl. Library
 * and ID read the two parts back, == compares records through Module1.fsx, and GetObjectData
 * streams them via Module1.fsz. FreeNative runs frm, deletes the memory once and clears m_native.
 */
#region Oca.Occ.DataTypes.Library

namespace Oca.Occ.DataTypes.Library
{
    using System;
        
    using Oca.Occ.DataTypes.Framework;

    [global::System.Serializable()]
    unsafe public sealed partial class OcaLibVolIdentifier : System.Runtime.Serialization.ISerializable, System.IEquatable<OcaLibVolIdentifier>
    {
        /// <summary>
        /// A null source throws before allocation. frl then gets the new block and source's
        /// pointer.
        /// </summary>
        public OcaLibVolIdentifier(OcaLibVolIdentifier source)
        {
            if (null == source)
            {
                throw new global::System.ArgumentNullException("source");
            }
            // The block size matches the deletes in the finally path and in FreeNative, so both
            // return exactly what was taken.
            var native = (global::OcaLibVolIdentifier*)global::Module1.@new((ulong)sizeof(global::OcaLibVolIdentifier));
            var constructed = false;
            try
            {
                if (native != null)
                {
                    native = global::Module1.frl(native, source.m_native);
                }
                // Stays false if frl throws, which sends the finally block down the delete path.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    global::Module1.delete(native, (ulong)sizeof(global::OcaLibVolIdentifier));
                }
            }
            m_native = native;

            global::System.GC.KeepAlive(source);
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Neither argument is null-checked. Both reach frl as UInt32 values, so only this needs
        /// KeepAlive afterwards.
        /// </summary>
        public OcaLibVolIdentifier(Oca.Occ.DataTypes.Framework.OcaONo library, OcaLibVolID id)
        {
            var native = (global::OcaLibVolIdentifier*)global::Module1.@new((ulong)sizeof(global::OcaLibVolIdentifier));
            var constructed = false;
            try
            {
                if (native != null)
                {
                    // id becomes a UInt32 through OcaLibVolID's implicit uint operator. A null
                    // allocation skips this call and leaves m_native null.
                    native = global::Module1.frl(native, (global::System.UInt32)(library), (global::System.UInt32)(id));
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    global::Module1.delete(native, (ulong)sizeof(global::OcaLibVolIdentifier));
                }
            }
            m_native = native;

            global::System.GC.KeepAlive(this);
        }
        public Oca.Occ.DataTypes.Framework.OcaONo Library
        {
            get
            {
                // The native value becomes an OcaONo through an explicit cast on each read.
                Oca.Occ.DataTypes.Framework.OcaONo __ret = (Oca.Occ.DataTypes.Framework.OcaONo)global::Module1.fsv(m_native);
                global::System.GC.KeepAlive(this);
                return __ret;
            }
        }
        public OcaLibVolID ID
        {
            get
            {
                // The native value is turned into an OcaLibVolID by its explicit conversion from
                // uint.
                OcaLibVolID __ret = (OcaLibVolID)global::Module1.fsw(m_native);
                global::System.GC.KeepAlive(this);
                return __ret;
            }
        }
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // Anything that is not an OcaLibVolIdentifier, including null, ends as false in the
            // typed overload.
            var t = obj as global::Oca.Occ.DataTypes.Library.OcaLibVolIdentifier;
            return Equals(t);
        }
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(OcaLibVolIdentifier other)
        {
            // A null other short-circuits to false. Otherwise fsx compares the native records
            // through ==.
            var __ret = null != other ? true : false;
            __ret = __ret && this == other;
            return __ret;
        }
        /// <summary>
        /// XORs the hashes of ID and Library. For example, 7 ^ 2 = 5. The inner block only scopes
        /// the temporaries.
        /// </summary>
        public sealed override int GetHashCode()
        {
            int __ret;
            int __1;
            {
                Oca.Occ.DataTypes.Framework.OcaONo __0 = this.Library;
                OcaLibVolID id = this.ID;
                __1 = id.GetHashCode() ^ __0.GetHashCode();
            }
            __ret = __1;
            global::System.GC.KeepAlive(this);
            return __ret;
        }
        [global::System.Security.SecurityCritical()]
        unsafe public void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        {
            if (null == info)
            {
                throw new global::System.ArgumentNullException("info");
            }
            // fsz writes the record into the writer's stream, and the buffer is stored as the
            // single "byteStream" value.
            using (global::Oca.Occ.DataTypes.Helpers.SerializationWriter writer = new global::Oca.Occ.DataTypes.Helpers.SerializationWriter())
            {
                global::Module1.fsz(m_native, global::Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// OcaLibParamSetAssignment's constructor passes this pointer to native code, so this
        /// wrapper must outlive that call. Ownership is not transferred.
        /// </summary>
        internal unsafe global::OcaLibVolIdentifier* op_Implicit()
        {
            return m_native;
        }

        /// <summary>
        /// Wraps an existing pointer without allocating.
        /// OcaLibParamSetAssignment.ParamSetIdentifier builds its result this way, and the new
        /// wrapper will free the pointer in FreeNative.
        /// </summary>
        public static unsafe explicit operator global::Oca.Occ.DataTypes.Library.OcaLibVolIdentifier(void* value)
        {
            return new global::Oca.Occ.DataTypes.Library.OcaLibVolIdentifier((global::OcaLibVolIdentifier*)value);
        }

        /// <summary>
        /// Null on both sides is equal, and null on one side is unequal. Only two non-null wrappers
        /// reach fsx.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool operator ==(OcaLibVolIdentifier lhs, OcaLibVolIdentifier rhs)
        {
            var __ret = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    __ret = global::Module1.fsx(lhs.m_native, rhs.m_native);
                }
            }
            else
            {
                __ret = null == (object)rhs ? true : false;
            }

            global::System.GC.KeepAlive(lhs);
            global::System.GC.KeepAlive(rhs);

            return __ret;
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static bool operator !=(OcaLibVolIdentifier lhs, OcaLibVolIdentifier rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// frm runs before the delete, with the size used at allocation. Clearing m_native makes
        /// later calls do nothing.
        /// </summary>
        private unsafe void FreeNative()
        {
            var native = m_native;
            if (native != null)
            {
                global::Module1.frm(native);
                global::Module1.delete(native, (ulong)sizeof(global::OcaLibVolIdentifier));
            }
            m_native = null;
        }

        /// <summary>
        /// Frees regardless of the disposing flag.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            FreeNative();
        }

        /// <summary>
        /// Adopts x unchanged. It is used only by the void* conversion.
        /// </summary>
        private OcaLibVolIdentifier(global::OcaLibVolIdentifier* x) { m_native = x; }

        /// <summary>
        /// Owned native record; null once freed or if allocation failed.
        /// </summary>
        [global::System.Security.SecurityCritical()]
        private unsafe global::OcaLibVolIdentifier* m_native;
    }
}

#endregion
