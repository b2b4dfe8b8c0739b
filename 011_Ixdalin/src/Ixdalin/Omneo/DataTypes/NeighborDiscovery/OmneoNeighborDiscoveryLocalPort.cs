/*
 * Holds a pointer to a natively allocated record built from a port id, a one-byte index and an
 * OcaString description, or copied from another instance, and reads its fields back through
 * Module1 calls. Both constructors allocate a buffer with Module1.new and hand it to Module1.ilb,
 * deleting the buffer again if ilb throws. The finalizer later runs ReleaseNative, which calls
 * Module1.ilc and deletes the buffer. Equality, hashing and ISerializable all work through the
 * same pointer. The constructors, getters, hashing, serialization and == end with GC.KeepAlive, so
 * the finalizer cannot free the record while a native call still uses it.
 */
namespace Ixdalin.Omneo.DataTypes.NeighborDiscovery
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Helpers;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Security;

    [Serializable]
    public sealed partial class OmneoNeighborDiscoveryLocalPort : ISerializable, IEquatable<OmneoNeighborDiscoveryLocalPort>
    {
        [SecurityCritical]
        private unsafe global::OmneoNeighborDiscoveryLocalPort* m_native;

        public unsafe OmneoNeighborDiscoveryLocalPort(OmneoNeighborDiscoveryLocalPort source)
        {
            // Cleared first so that, if an argument check below throws, the finalizer that still
            // runs on this partly built object finds null and frees nothing.
            this.m_native = null;
            if (null == (object) source)
            {
                throw new ArgumentNullException("source");
            }
            // The same size constant goes to new here and to delete in the finally block and in
            // ReleaseNative, so all three must stay in step.
            global::OmneoNeighborDiscoveryLocalPort* memory = (global::OmneoNeighborDiscoveryLocalPort*) Module1.@new(0x60L);
            bool constructed = false;
            global::OmneoNeighborDiscoveryLocalPort* instance;
            try
            {
                // When new returns null no initializer is called and the wrapper ends up holding
                // null; otherwise ilb fills the buffer from the source's native record.
                instance = (memory == null) ? null : Module1.ilb(memory, source.m_native);
                constructed = true;
            }
            finally
            {
                // Reached with constructed still false only when ilb threw, so the raw buffer is
                // deleted before the exception leaves the constructor and m_native stays null.
                if (!constructed)
                {
                    Module1.delete(memory, 0x60L);
                }
            }
            this.m_native = instance;
            // Keeps source reachable until ilb has finished reading through its pointer, so its
            // finalizer cannot free that record mid-copy.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public unsafe OmneoNeighborDiscoveryLocalPort(OmneoNeighborDiscoveryPortId portId, OcaUint8 portIndex, OcaString portDescription)
        {
            this.m_native = null;
            if (null == (object) portId)
            {
                throw new ArgumentNullException("portId");
            }
            if (null == (object) portDescription)
            {
                throw new ArgumentNullException("portDescription");
            }
            global::OmneoNeighborDiscoveryLocalPort* memory = (global::OmneoNeighborDiscoveryLocalPort*) Module1.@new(0x60L);
            bool constructed = false;
            global::OmneoNeighborDiscoveryLocalPort* instance;
            try
            {
                // portId and portDescription are turned into their native pointers and portIndex
                // into a byte before ilb builds the record in the new buffer.
                instance = (memory == null) ? null : Module1.ilb(memory, portId.op_Implicit(), (byte) portIndex, (global::OcaString*) portDescription.op_Implicit());
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module1.delete(memory, 0x60L);
                }
            }
            this.m_native = instance;
            // Both argument wrappers must outlive the ilb call, since it reads through their raw
            // pointers.
            GC.KeepAlive(portId);
            GC.KeepAlive(portDescription);
            GC.KeepAlive(this);
        }

        ~OmneoNeighborDiscoveryLocalPort()
        {
            // Finalization frees the native record.
            this.Dispose(false);
        }

        public unsafe OmneoNeighborDiscoveryPortId PortId
        {
            get
            {
                OmneoNeighborDiscoveryPortId result = (OmneoNeighborDiscoveryPortId) Module1.jrc(this.m_native);
                // Without this the wrapper could be finalized as soon as m_native was loaded,
                // freeing the record while jrc still reads it.
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint8 PortIndex
        {
            get
            {
                byte value = Module1.jrd(this.m_native);
                OcaUint8 result = (OcaUint8) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            OmneoNeighborDiscoveryLocalPort port = obj as OmneoNeighborDiscoveryLocalPort;
            // A non-port object becomes null through as, which the typed overload turns into
            // false.
            return this.Equals(port);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OmneoNeighborDiscoveryLocalPort other)
        {
            int isNotNull;
            // A null other gives false without reaching ==, so x.Equals(null) is false even though
            // null == null is true.
            if (null == (object) other)
            {
                isNotNull = 0;
            }
            else
            {
                isNotNull = 1;
            }
            bool result = ((byte) isNotNull) != 0;
            if (result)
            {
                result = this == other;
            }
            return result;
        }

        public sealed override int GetHashCode()
        {
            OcaUint8 portIndex = this.PortIndex;
            // XOR of three field hashes: with codes 5 for the id, 6 for the description and 3 for
            // the index, 5 ^ 6 = 3 and 3 ^ 3 = 0, so values that cancel collide.
            int hash = this.PortId.GetHashCode() ^ this.PortDescription.GetHashCode();
            int result = portIndex.GetHashCode() ^ hash;
            GC.KeepAlive(this);
            return result;
        }

        [SecurityCritical]
        public unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            using (SerializationWriter writer = new SerializationWriter())
            {
                // ild writes the native record into the writer, whose buffer is then stored as a
                // single value under the key byteStream.
                Module1.ild(this.m_native, SerializationWriter.Destination, (IOcaWriter*) writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            GC.KeepAlive(this);
        }

        [SpecialName]
        internal unsafe global::OmneoNeighborDiscoveryLocalPort* op_Implicit()
        {
            // Returns the owned pointer itself; a caller must keep this wrapper alive while using
            // it, because the finalizer deletes that record.
            return this.m_native;
        }

        public static unsafe explicit operator OmneoNeighborDiscoveryLocalPort(void* value)
        {
            // Wraps the given raw pointer in a new managed instance.
            return new OmneoNeighborDiscoveryLocalPort((global::OmneoNeighborDiscoveryLocalPort*)value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator ==(OmneoNeighborDiscoveryLocalPort lhs, OmneoNeighborDiscoveryLocalPort rhs)
        {
            bool result = false;
            // Two non-null wrappers are compared by izz on their native records, not by reference;
            // one null gives false and two nulls give true.
            if (null != (object) lhs)
            {
                if (null != (object) rhs)
                {
                    result = Module1.izz(lhs.m_native, rhs.m_native);
                }
            }
            else
            {
                bool bothNull;
                if (null != (object) rhs)
                {
                    bothNull = result;
                }
                else
                {
                    bothNull = true;
                }
                result = bothNull;
            }
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OmneoNeighborDiscoveryLocalPort lhs, OmneoNeighborDiscoveryLocalPort rhs)
        {
            // Defined as the negation of ==, so the same null rules apply.
            return (((byte) (!(lhs == rhs) ? 1 : 0)) != 0);
        }

        private unsafe void ReleaseNative()
        {
            global::OmneoNeighborDiscoveryLocalPort* native = this.m_native;
            if (native != null)
            {
                // ilc runs on the record before its buffer is deleted with the size used at
                // allocation.
                Module1.ilc(native);
                Module1.delete(native, 0x60L);
            }
            // Clearing the pointer makes a second release do nothing instead of freeing twice.
            this.m_native = null;
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Frees on both the finalizer and explicit paths; the disposing flag is not consulted.
            this.ReleaseNative();
        }
    }
}
