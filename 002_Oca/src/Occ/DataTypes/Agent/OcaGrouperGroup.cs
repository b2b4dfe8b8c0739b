/*
 * Wraps a native OcaGrouperGroup record in a managed, serializable class. Both constructors
 * allocate raw memory with Module1.@new and set it up through Module1.fqn. Every getter,
 * comparison, hash and serialization then reads through the single m_native pointer. FreeNative,
 * reached through Dispose, releases that pointer once and clears it, so any member called
 * afterwards hands Module1 a null pointer.
 */
#pragma warning disable 1591

#region Oca.Occ.DataTypes.Agent

namespace Oca.Occ.DataTypes.Agent
{
    using System;
        
    using Oca.Occ.DataTypes.Framework;

    [global::System.Serializable()]
    unsafe public sealed partial class OcaGrouperGroup : System.Runtime.Serialization.ISerializable, System.IEquatable<OcaGrouperGroup>
    {
        /// <summary>
        /// Rejects a null source before any memory is taken, so that path has nothing to free. The
        /// new record is initialised by fqn from the fresh block and source's pointer.
        /// </summary>
        public OcaGrouperGroup(OcaGrouperGroup source)
        {
            if (null == source)
            {
                throw new global::System.ArgumentNullException("source");
            }
            // Sized by the native struct so that the failure path below and FreeNative can return
            // the same byte count to Module1.delete.
            var native = (global::OcaGrouperGroup*)global::Module1.@new((ulong)sizeof(global::OcaGrouperGroup));
            var constructed = false;
            try
            {
                // If allocation returns null, the fqn call is skipped and m_native ends up null.
                if (native != null)
                {
                    native = global::Module1.fqn(native, source.m_native);
                }
                // Set only after fqn returns. An exception inside fqn leaves it false, and the
                // finally block then deletes the raw block instead of leaking it.
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    global::Module1.delete(native, (ulong)sizeof(global::OcaGrouperGroup));
                }
            }
            m_native = native;

            // Keeps source reachable until fqn has finished with source.m_native, so it cannot be
            // collected while its pointer is in use.
            global::System.GC.KeepAlive(source);
            global::System.GC.KeepAlive(this);
        }
        /// <summary>
        /// Only name is null-checked. index and proxyONo are narrowed with explicit casts to UInt16
        /// and UInt32, and name goes to fqn as the pointer its op_Implicit returns.
        /// </summary>
        public OcaGrouperGroup(OcaUint16 index, OcaString name, Oca.Occ.DataTypes.Framework.OcaONo proxyONo)
        {
            if (null == name)
            {
                throw new global::System.ArgumentNullException("name");
            }
            var native = (global::OcaGrouperGroup*)global::Module1.@new((ulong)sizeof(global::OcaGrouperGroup));
            var constructed = false;
            try
            {
                if (native != null)
                {
                    native = global::Module1.fqn(native, (global::System.UInt16)(index), name.op_Implicit(), (global::System.UInt32)(proxyONo));
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    global::Module1.delete(native, (ulong)sizeof(global::OcaGrouperGroup));
                }
            }
            m_native = native;

            // name is held alive until fqn returns, because fqn was given its raw pointer rather
            // than the wrapper.
            global::System.GC.KeepAlive(name);
            global::System.GC.KeepAlive(this);
        }
        public OcaUint16 Index
        {
            get
            {
                // The raw UInt16 is read first and wrapped afterwards. KeepAlive(this) follows the
                // read so the record cannot be released mid-call.
                global::System.UInt16 __ret = global::Module1.fqp(m_native);
                var __result0 = ((OcaUint16)(__ret));
                global::System.GC.KeepAlive(this);
                return __result0;
            }
        }
        public OcaString Name
        {
            get
            {
                // fqq's result is turned into an OcaString by a cast. Each call reads the native
                // record again.
                OcaString __ret = (OcaString)global::Module1.fqq(m_native);
                global::System.GC.KeepAlive(this);
                return __ret;
            }
        }
        public Oca.Occ.DataTypes.Framework.OcaONo ProxyONo
        {
            get
            {
                Oca.Occ.DataTypes.Framework.OcaONo __ret = (Oca.Occ.DataTypes.Framework.OcaONo)global::Module1.fqr(m_native);
                global::System.GC.KeepAlive(this);
                return __ret;
            }
        }
        /// <summary>
        /// An obj of any other type becomes null through the as cast, and the typed Equals then
        /// returns false.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            var t = obj as global::Oca.Occ.DataTypes.Agent.OcaGrouperGroup;
            return Equals(t);
        }
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool Equals(OcaGrouperGroup other)
        {
            // A null other gives false at once. Otherwise the == operator decides, which compares
            // the two native records through Module1.fqs.
            var __ret = null != other ? true : false;
            __ret = __ret && this == other;
            return __ret;
        }
        /// <summary>
        /// XORs the hashes of Index, Name and ProxyONo. For example, hashes 5, 3 and 6 give 5 ^ (3
        /// ^ 6) = 5 ^ 5 = 0. All three properties are read from native memory on every call.
        /// </summary>
        public sealed override int GetHashCode()
        {
            int __ret;
            OcaUint16 __0 = this.Index;
            int __1;
            {
                Oca.Occ.DataTypes.Framework.OcaONo __2 = this.ProxyONo;
                __1 = this.Name.GetHashCode() ^ __2.GetHashCode();
            }
            __ret = __0.GetHashCode() ^ __1;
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
            // The native record writes itself through fqu into the writer's stream. The buffer is
            // stored as the only "byteStream" entry before the using block disposes the writer.
            using (global::Oca.Occ.DataTypes.Helpers.SerializationWriter writer = new global::Oca.Occ.DataTypes.Helpers.SerializationWriter())
            {
                global::Module1.fqu(m_native, global::Oca.Occ.DataTypes.Helpers.SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            global::System.GC.KeepAlive(this);
        }

        /// <summary>
        /// Hands out the owned pointer without giving up ownership. Callers such as other wrappers'
        /// constructors must keep this object alive while native code uses it, since FreeNative
        /// deletes that memory.
        /// </summary>
        internal unsafe global::OcaGrouperGroup* op_Implicit()
        {
            return m_native;
        }

        /// <summary>
        /// Adopts an existing native pointer without allocating. The new wrapper's FreeNative will
        /// later run fqo on that memory and delete it.
        /// </summary>
        public static unsafe explicit operator global::Oca.Occ.DataTypes.Agent.OcaGrouperGroup(void* value)
        {
            return new global::Oca.Occ.DataTypes.Agent.OcaGrouperGroup((global::OcaGrouperGroup*)value);
        }

        /// <summary>
        /// Two nulls compare equal and a single null compares unequal. Only two non-null wrappers
        /// reach the native comparison fqs.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public static unsafe bool operator ==(OcaGrouperGroup lhs, OcaGrouperGroup rhs)
        {
            var __ret = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    __ret = global::Module1.fqs(lhs.m_native, rhs.m_native);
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
        public static bool operator !=(OcaGrouperGroup lhs, OcaGrouperGroup rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Runs Module1.fqo on the record, then returns its memory with the size used at
        /// allocation. Clearing m_native makes a repeated call do nothing.
        /// </summary>
        private unsafe void FreeNative()
        {
            var native = m_native;
            if (native != null)
            {
                global::Module1.fqo(native);
                global::Module1.delete(native, (ulong)sizeof(global::OcaGrouperGroup));
            }
            m_native = null;
        }

        /// <summary>
        /// The disposing flag is not consulted; every call goes straight to FreeNative.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            FreeNative();
        }

        /// <summary>
        /// Used only by the void* conversion. It stores x as given, with no allocation or null
        /// check.
        /// </summary>
        private OcaGrouperGroup(global::OcaGrouperGroup* x) { m_native = x; }

        /// <summary>
        /// The native record this wrapper owns. It is null after FreeNative or when allocation
        /// returned null.
        /// </summary>
        [global::System.Security.SecurityCritical()]
        private unsafe global::OcaGrouperGroup* m_native;
    }
}

#endregion
#pragma warning restore 1591
