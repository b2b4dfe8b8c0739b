/*
 * Holds a pointer to a native record of seven 32-bit counters, created either by copying another
 * instance or from seven separate values. Both constructors allocate a buffer with Module1.new,
 * initialize it through one of two Module1.imo overloads and delete it if imo throws.
 * ReleaseNative, run from the finalizer, calls Module1.imp and deletes the buffer. Seven getters
 * read one counter each, and hashing combines all seven. Equality, hashing and serialization work
 * through the same native pointer, with GC.KeepAlive keeping the wrapper alive until each native
 * call returns.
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
    public sealed partial class OmneoNeighborDiscoveryProtocolStatistics : ISerializable, IEquatable<OmneoNeighborDiscoveryProtocolStatistics>
    {
        [SecurityCritical]
        private unsafe global::OmneoNeighborDiscoveryProtocolStatistics* m_native;

        public unsafe OmneoNeighborDiscoveryProtocolStatistics(OmneoNeighborDiscoveryProtocolStatistics source)
        {
            // Set before validation so a throw leaves the finalizer, which still runs on this
            // partly built object, nothing to free.
            this.m_native = null;
            if (null == (object) source)
            {
                throw new ArgumentNullException("source");
            }
            // The size constant passed to new must match the one passed to delete below and in
            // ReleaseNative.
            global::OmneoNeighborDiscoveryProtocolStatistics* memory = (global::OmneoNeighborDiscoveryProtocolStatistics*) Module1.@new(40L);
            bool constructed = false;
            global::OmneoNeighborDiscoveryProtocolStatistics* instance;
            try
            {
                // Copies from the source's native record; a null buffer from new skips imo and
                // leaves the wrapper holding null.
                instance = (memory == null) ? null : Module1.imo(memory, source.m_native);
                constructed = true;
            }
            finally
            {
                // Only a throw from imo leaves constructed false, so the buffer is freed and
                // m_native stays null.
                if (!constructed)
                {
                    Module1.delete(memory, 40L);
                }
            }
            this.m_native = instance;
            // Keeps source alive until imo has finished reading through its pointer.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public unsafe OmneoNeighborDiscoveryProtocolStatistics(OcaUint32 transmitted, OcaUint32 received, OcaUint32 discarded, OcaUint32 unrecognized, OcaUint32 agedout, OcaUint32 inserted, OcaUint32 deleted)
        {
            this.m_native = null;
            // No argument checks precede allocation; all seven counters are passed to imo as uint
            // values.
            global::OmneoNeighborDiscoveryProtocolStatistics* memory = (global::OmneoNeighborDiscoveryProtocolStatistics*) Module1.@new(40L);
            bool constructed = false;
            global::OmneoNeighborDiscoveryProtocolStatistics* instance;
            try
            {
                instance = (memory == null) ? null : Module1.imo(memory, (uint) transmitted, (uint) received, (uint) discarded, (uint) unrecognized, (uint) agedout, (uint) inserted, (uint) deleted);
                constructed = true;
            }
            finally
            {
                // On success the buffer belongs to m_native; it is deleted here only when imo
                // threw.
                if (!constructed)
                {
                    Module1.delete(memory, 40L);
                }
            }
            this.m_native = instance;
            // Only values were passed to imo, so only this wrapper needs to be kept alive.
            GC.KeepAlive(this);
        }

        ~OmneoNeighborDiscoveryProtocolStatistics()
        {
            // Finalization frees the native record.
            this.Dispose(false);
        }

        public unsafe OcaUint32 Transmitted
        {
            get
            {
                // Each counter getter makes one Module1 call on m_native, casts the result to
                // OcaUint32, and keeps the wrapper alive until the read is done.
                OcaUint32 result = (OcaUint32) Module1.jsh(this.m_native);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint32 Received
        {
            get
            {
                OcaUint32 result = (OcaUint32) Module1.jsi(this.m_native);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint32 Discarded
        {
            get
            {
                OcaUint32 result = (OcaUint32) Module1.jsj(this.m_native);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint32 Unrecognized
        {
            get
            {
                OcaUint32 result = (OcaUint32) Module1.jsk(this.m_native);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint32 Agedout
        {
            get
            {
                OcaUint32 result = (OcaUint32) Module1.jsl(this.m_native);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint32 Inserted
        {
            get
            {
                OcaUint32 result = (OcaUint32) Module1.jsm(this.m_native);
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint32 Deleted
        {
            get
            {
                // Last of the seven counters, read by jsn; its hash is the first one combined in
                // GetHashCode.
                OcaUint32 result = (OcaUint32) Module1.jsn(this.m_native);
                GC.KeepAlive(this);
                return result;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // Any object that is not this type becomes null through as and so compares unequal.
            OmneoNeighborDiscoveryProtocolStatistics statistics = obj as OmneoNeighborDiscoveryProtocolStatistics;
            return this.Equals(statistics);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OmneoNeighborDiscoveryProtocolStatistics other)
        {
            int isNotNull;
            // A null other gives false without calling ==, which would treat two nulls as equal.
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
                // Delegates to ==, so two separate wrappers with matching native records are
                // equal.
                result = this == other;
            }
            return result;
        }

        public sealed override int GetHashCode()
        {
            OcaUint32 transmitted = this.Transmitted;
            OcaUint32 received = this.Received;
            OcaUint32 discarded = this.Discarded;
            OcaUint32 unrecognized = this.Unrecognized;
            OcaUint32 agedout = this.Agedout;
            OcaUint32 inserted = this.Inserted;
            OcaUint32 deleted = this.Deleted;
            // All seven counter hashes are XORed; equal codes cancel, so transmitted and received
            // both hashing to 12 add 12 ^ 12 = 0, and swapping two counters' values keeps the same
            // result.
            int hash = deleted.GetHashCode() ^ inserted.GetHashCode();
            hash = agedout.GetHashCode() ^ hash;
            hash = unrecognized.GetHashCode() ^ hash;
            hash = discarded.GetHashCode() ^ hash;
            hash = received.GetHashCode() ^ hash;
            int result = transmitted.GetHashCode() ^ hash;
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
                // jsq writes the native record into the writer; the buffer is stored under the key
                // byteStream.
                Module1.jsq(this.m_native, SerializationWriter.Destination, (IOcaWriter*) writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            GC.KeepAlive(this);
        }

        [SpecialName]
        internal unsafe global::OmneoNeighborDiscoveryProtocolStatistics* op_Implicit()
        {
            // Returns the pointer this wrapper still owns; it becomes invalid once the wrapper is
            // finalized.
            return this.m_native;
        }

        public static unsafe explicit operator OmneoNeighborDiscoveryProtocolStatistics(void* value)
        {
            // Wraps the given raw pointer in a new managed instance.
            return new OmneoNeighborDiscoveryProtocolStatistics((global::OmneoNeighborDiscoveryProtocolStatistics*)value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator ==(OmneoNeighborDiscoveryProtocolStatistics lhs, OmneoNeighborDiscoveryProtocolStatistics rhs)
        {
            bool result = false;
            if (null != (object) lhs)
            {
                if (null != (object) rhs)
                {
                    // Two non-null wrappers are compared by jso on their native records; one null
                    // gives false and two nulls give true.
                    result = Module1.jso(lhs.m_native, rhs.m_native);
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
        public static bool operator !=(OmneoNeighborDiscoveryProtocolStatistics lhs, OmneoNeighborDiscoveryProtocolStatistics rhs)
        {
            // Negates ==, so the null rules match.
            return (((byte) (!(lhs == rhs) ? 1 : 0)) != 0);
        }

        private unsafe void ReleaseNative()
        {
            global::OmneoNeighborDiscoveryProtocolStatistics* native = this.m_native;
            if (native != null)
            {
                // imp runs on the record before its buffer is deleted with the allocation size.
                Module1.imp(native);
                Module1.delete(native, 40L);
            }
            // Clearing the pointer turns a second release into a no-op instead of a double free.
            this.m_native = null;
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Releases on every call; the disposing flag is not read.
            this.ReleaseNative();
        }
    }
}
