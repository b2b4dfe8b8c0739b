/*
 * Holds a native OcaLibParamSetAssignment record built from an OcaLibVolIdentifier and a target
 * block ONo, wrapped in a managed serializable class. Both constructors allocate with Module1.@new
 * and initialise through Module1.fkh. One starts from another assignment, the other from the
 * identifier's raw pointer plus the ONo as UInt32. Getters hand the two parts back, equality goes
 * through Module1.fkk, and GetObjectData streams the record via Module1.fkl. FreeNative runs fki
 * and deletes the memory once, then clears m_native.
 */
#region Oca.Occ.DataTypes.Library

namespace Oca.Occ.DataTypes.Library
{
    using System;
        
    using Oca.Occ.DataTypes.Framework;

    [global::System.Serializable()]
    unsafe public sealed partial class OcaLibParamSetAssignment : System.Runtime.Serialization.ISerializable, System.IEquatable<OcaLibParamSetAssignment>
    {
        /// <summary>
        /// A null source throws before allocating. Otherwise fkh receives the new block and
        /// source's native pointer.
        /// </summary>
        public OcaLibParamSetAssignment(OcaLibParamSetAssignment source)
        {
            if (null == source)
            {
                throw new global::System.ArgumentNullException("source");
            }
            // Allocated as raw bytes of the native struct's size. fkh receives this block, and its
            // return value becomes the stored pointer.
            var native = (global::OcaLibParamSetAssignment*)global::Module1.@new((ulong)sizeof(global::OcaLibParamSetAssignment));
            var constructed = false;
            try
            {
                if (native != null)
                {
                    native = global::Module1.fkh(native, source.m_native);
                }
                // Reached only if fkh did not throw. Otherwise the finally block deletes the block
                // with the same size.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    global::Module1.delete(native, (ulong)sizeof(global::OcaLibParamSetAssignment));
                }
            }
            m_native = native;

            global::System.GC.KeepAlive(source);
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// paramSetIdentifier must be non-null because its op_Implicit pointer goes straight to
        /// fkh. targetBlockONo is narrowed by an explicit cast to UInt32.
        /// </summary>
        public OcaLibParamSetAssignment(OcaLibVolIdentifier paramSetIdentifier,
						  Oca.Occ.DataTypes.Framework.OcaONo   targetBlockONo)
        {
            if (null == paramSetIdentifier)
            {
                throw new global::System.ArgumentNullException("paramSetIdentifier");
            }
            var native = (global::OcaLibParamSetAssignment*)global::Module1.@new((ulong)sizeof(global::OcaLibParamSetAssignment));
            var constructed = false;
            try
            {
                if (native != null)
                {
                    // A null allocation skips fkh and leaves m_native null.
                    native = global::Module1.fkh(native, paramSetIdentifier.op_Implicit(), (global::System.UInt32)(targetBlockONo));
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    global::Module1.delete(native, (ulong)sizeof(global::OcaLibParamSetAssignment));
                }
            }
            m_native = native;

            // The identifier wrapper owns the pointer just passed to fkh, so it must stay
            // reachable until fkh has returned.
            global::System.GC.KeepAlive(paramSetIdentifier);
            global::System.GC.KeepAlive(this);
        }
        public OcaLibVolIdentifier ParamSetIdentifier
        {
            get
            {
                // fri's result is wrapped by OcaLibVolIdentifier's void* conversion, which adopts
                // the pointer without allocating. The returned wrapper therefore frees that memory
                // in its own FreeNative.
                OcaLibVolIdentifier __ret = (OcaLibVolIdentifier)global::Module1.fri(m_native);
                global::System.GC.KeepAlive(this);
                return __ret;
            }
        }
        public Oca.Occ.DataTypes.Framework.OcaONo TargetBlockONo
        {
            get
            {
                // The native value is turned into an OcaONo by an explicit cast on every read.
                Oca.Occ.DataTypes.Framework.OcaONo __ret = (Oca.Occ.DataTypes.Framework.OcaONo)global::Module1.frj(m_native);
                global::System.GC.KeepAlive(this);
                return __ret;
            }
        }
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // A non-matching or null obj becomes null here, which the typed overload turns into
            // false.
            var t = obj as global::Oca.Occ.DataTypes.Library.OcaLibParamSetAssignment;
            return Equals(t);
        }
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(OcaLibParamSetAssignment other)
        {
            // Null other yields false without calling ==. Otherwise fkk compares both native
            // records.
            var __ret = null != other ? true : false;
            __ret = __ret && this == other;
            return __ret;
        }
        /// <summary>
        /// XORs the identifier's hash with the ONo's hash. For example, 12 ^ 10 = 6. Both
        /// properties are fetched from native memory on every call.
        /// </summary>
        public sealed override int GetHashCode()
        {
            int __ret;
            Oca.Occ.DataTypes.Framework.OcaONo __0 = this.TargetBlockONo;
            OcaLibVolIdentifier paramSetIdentifier = this.ParamSetIdentifier;
            __ret = paramSetIdentifier.GetHashCode() ^ __0.GetHashCode();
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
            // fkl writes the record into the writer's stream, and the bytes are stored under the
            // single key "byteStream".
            using (global::Oca.Occ.DataTypes.Helpers.SerializationWriter writer = new global::Oca.Occ.DataTypes.Helpers.SerializationWriter())
            {
                global::Module1.fkl(m_native, global::Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Exposes the owned pointer for native calls. The wrapper keeps ownership and must outlive
        /// any use of the returned value.
        /// </summary>
        internal unsafe global::OcaLibParamSetAssignment* op_Implicit()
        {
            return m_native;
        }

        /// <summary>
        /// Builds a wrapper around an existing pointer without allocation. That wrapper becomes
        /// responsible for freeing it.
        /// </summary>
        public static unsafe explicit operator global::Oca.Occ.DataTypes.Library.OcaLibParamSetAssignment(void* value)
        {
            return new global::Oca.Occ.DataTypes.Library.OcaLibParamSetAssignment((global::OcaLibParamSetAssignment*)value);
        }

        /// <summary>
        /// Both null gives true, and exactly one null gives false. Two live wrappers are compared
        /// natively through fkk.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool operator ==(OcaLibParamSetAssignment lhs, OcaLibParamSetAssignment rhs)
        {
            var __ret = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    __ret = global::Module1.fkk(lhs.m_native, rhs.m_native);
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
        public static bool operator !=(OcaLibParamSetAssignment lhs, OcaLibParamSetAssignment rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// fki runs on the record before its memory is deleted with the allocation size. Nulling
        /// m_native turns a second call into a no-op.
        /// </summary>
        private unsafe void FreeNative()
        {
            var native = m_native;
            if (native != null)
            {
                global::Module1.fki(native);
                global::Module1.delete(native, (ulong)sizeof(global::OcaLibParamSetAssignment));
            }
            m_native = null;
        }

        /// <summary>
        /// disposing is ignored; every call frees the native record.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            FreeNative();
        }

        /// <summary>
        /// Private path for the void* conversion. It adopts x as is.
        /// </summary>
        private OcaLibParamSetAssignment(global::OcaLibParamSetAssignment* x) { m_native = x; }

        /// <summary>
        /// Native record owned by this wrapper. It is null after FreeNative or when allocation
        /// returned null.
        /// </summary>
        [global::System.Security.SecurityCritical()]
        private unsafe global::OcaLibParamSetAssignment* m_native;
    }
}

#endregion
