/*
 * Holds a pointer to a native record of sixteen 16-bit values and two Boolean flags, split into a
 * client half and a server half, created either by copying another instance or from eighteen
 * separate values. Both constructors allocate with Module1.new, let Module1.imd initialize the
 * buffer and delete it again if imd throws. ReleaseNative, run from the finalizer, calls
 * Module1.ime and deletes the buffer. Eighteen getters read one field each, and equality, hashing
 * and serialization reuse the same native pointer. The constructors, getters, hashing,
 * serialization and == end with GC.KeepAlive so the finalizer cannot free the record during a
 * native call.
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
    public sealed partial class OmneoNeighborDiscoveryProtocolMemoryStatistics : ISerializable, IEquatable<OmneoNeighborDiscoveryProtocolMemoryStatistics>
    {
        [SecurityCritical]
        private unsafe global::OmneoNeighborDiscoveryProtocolMemoryStatistics* m_native;

        public unsafe OmneoNeighborDiscoveryProtocolMemoryStatistics(OmneoNeighborDiscoveryProtocolMemoryStatistics source)
        {
            // Set before the null check so a throw leaves the finalizer nothing to free on this
            // partly built object.
            this.m_native = null;
            if (null == (object) source)
            {
                throw new ArgumentNullException("source");
            }
            // The size constant here must match the one given to delete below and in
            // ReleaseNative.
            global::OmneoNeighborDiscoveryProtocolMemoryStatistics* memory = (global::OmneoNeighborDiscoveryProtocolMemoryStatistics*) Module1.@new(0x30L);
            bool constructed = false;
            global::OmneoNeighborDiscoveryProtocolMemoryStatistics* instance;
            try
            {
                // Copies from the source's native record; if new returned null, imd is skipped and
                // the wrapper holds null.
                instance = (memory == null) ? null : Module1.imd(memory, source.m_native);
                constructed = true;
            }
            finally
            {
                // Only an exception from imd leaves constructed false, so the unused buffer is
                // freed and the exception propagates with m_native still null.
                if (!constructed)
                {
                    Module1.delete(memory, 0x30L);
                }
            }
            this.m_native = instance;
            // Keeps source alive until imd has read its record, so that record cannot be finalized
            // mid-copy.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        public unsafe OmneoNeighborDiscoveryProtocolMemoryStatistics(OcaUint16 nrSmallBlocksClient, OcaUint16 highestSmallBlockClient, OcaUint16 nrMediumBlocksClient, OcaUint16 highestMediumBlockClient, OcaUint16 nrLargeBlocksClient, OcaUint16 highestLargeBlockClient, OcaUint16 nrBigBlocksClient, OcaUint16 highestBigBlockClient, OcaBoolean bAllocatedDynamicallyClient, OcaUint16 nrSmallBlocksServer, OcaUint16 highestSmallBlockServer, OcaUint16 nrMediumBlocksServer, OcaUint16 highestMediumBlockServer, OcaUint16 nrLargeBlocksServer, OcaUint16 highestLargeBlockServer, OcaUint16 nrBigBlocksServer, OcaUint16 highestBigBlockServer, OcaBoolean bAllocatedDynamicallyServer)
        {
            // No argument checks are needed before allocating because every parameter is converted
            // by a cast to ushort or bool rather than dereferenced.
            this.m_native = null;
            global::OmneoNeighborDiscoveryProtocolMemoryStatistics* memory = (global::OmneoNeighborDiscoveryProtocolMemoryStatistics*) Module1.@new(0x30L);
            bool constructed = false;
            global::OmneoNeighborDiscoveryProtocolMemoryStatistics* instance;
            try
            {
                // Uses the eighteen-value overload of imd, with arguments in the same order as the
                // parameters: eight client counters, the client flag, eight server counters, the
                // server flag.
                instance = (memory == null) ? null : Module1.imd(memory, (ushort) nrSmallBlocksClient, (ushort) highestSmallBlockClient, (ushort) nrMediumBlocksClient, (ushort) highestMediumBlockClient, (ushort) nrLargeBlocksClient, (ushort) highestLargeBlockClient, (ushort) nrBigBlocksClient, (ushort) highestBigBlockClient, (bool) bAllocatedDynamicallyClient, (ushort) nrSmallBlocksServer, (ushort) highestSmallBlockServer, (ushort) nrMediumBlocksServer, (ushort) highestMediumBlockServer, (ushort) nrLargeBlocksServer, (ushort) highestLargeBlockServer, (ushort) nrBigBlocksServer, (ushort) highestBigBlockServer, (bool) bAllocatedDynamicallyServer);
                constructed = true;
            }
            finally
            {
                // Frees the buffer only when imd threw; on success ownership passes to m_native.
                if (!constructed)
                {
                    Module1.delete(memory, 0x30L);
                }
            }
            this.m_native = instance;
            // Only plain values reached imd, so no argument wrapper has to be kept alive here.
            GC.KeepAlive(this);
        }

        ~OmneoNeighborDiscoveryProtocolMemoryStatistics()
        {
            // Finalization frees the native record.
            this.Dispose(false);
        }

        public unsafe OcaUint16 NrSmallBlocksClient
        {
            get
            {
                // Every getter follows this shape: one Module1 call on m_native, a cast to the Oca
                // wrapper type, then KeepAlive so the record outlives the read.
                ushort value = Module1.jrl(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 HighestSmallBlockClient
        {
            get
            {
                ushort value = Module1.jrm(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 NrMediumBlocksClient
        {
            get
            {
                ushort value = Module1.jrn(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 HighestMediumBlockClient
        {
            get
            {
                ushort value = Module1.jro(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 NrLargeBlocksClient
        {
            get
            {
                // Large-block client counter, read by jrp; like the other counters it feeds
                // GetHashCode.
                ushort value = Module1.jrp(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 HighestLargeBlockClient
        {
            get
            {
                ushort value = Module1.jrq(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 NrBigBlocksClient
        {
            get
            {
                ushort value = Module1.jrr(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 HighestBigBlockClient
        {
            get
            {
                ushort value = Module1.jrs(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaBoolean AllocatedDynamicallyClient
        {
            get
            {
                // Client flag, read by jrt as a bool; it is left out of GetHashCode.
                bool value = Module1.jrt(this.m_native);
                OcaBoolean result = (OcaBoolean) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 NrSmallBlocksServer
        {
            get
            {
                // Server counters start here and mirror the client eight, read by jru through jsb
                // in constructor parameter order.
                ushort value = Module1.jru(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 HighestSmallBlockServer
        {
            get
            {
                ushort value = Module1.jrv(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 NrMediumBlocksServer
        {
            get
            {
                ushort value = Module1.jrw(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 HighestMediumBlockServer
        {
            get
            {
                ushort value = Module1.jrx(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 NrLargeBlocksServer
        {
            get
            {
                ushort value = Module1.jry(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 HighestLargeBlockServer
        {
            get
            {
                ushort value = Module1.jrz(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 NrBigBlocksServer
        {
            get
            {
                // Big-block server count, read by jsa; it is the first value combined in
                // GetHashCode.
                ushort value = Module1.jsa(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaUint16 HighestBigBlockServer
        {
            get
            {
                ushort value = Module1.jsb(this.m_native);
                OcaUint16 result = (OcaUint16) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        public unsafe OcaBoolean AllocatedDynamicallyServer
        {
            get
            {
                // Server flag, read by jsc; like the client flag it does not enter the hash.
                bool value = Module1.jsc(this.m_native);
                OcaBoolean result = (OcaBoolean) value;
                GC.KeepAlive(this);
                return result;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            // Any object that is not this type becomes null through as and therefore compares
            // unequal.
            OmneoNeighborDiscoveryProtocolMemoryStatistics statistics = obj as OmneoNeighborDiscoveryProtocolMemoryStatistics;
            return this.Equals(statistics);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OmneoNeighborDiscoveryProtocolMemoryStatistics other)
        {
            int isNotNull;
            // A null other yields false without reaching ==, which would otherwise treat two nulls
            // as equal.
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
                // Delegates to ==, so two distinct wrappers with matching native records are
                // equal.
                result = this == other;
            }
            return result;
        }

        public sealed override int GetHashCode()
        {
            // Each counter is read through its getter, one native call apiece, before the values
            // are combined.
            OcaUint16 nrSmallBlocksClient = this.NrSmallBlocksClient;
            OcaUint16 highestSmallBlockClient = this.HighestSmallBlockClient;
            OcaUint16 nrMediumBlocksClient = this.NrMediumBlocksClient;
            OcaUint16 highestMediumBlockClient = this.HighestMediumBlockClient;
            OcaUint16 nrLargeBlocksClient = this.NrLargeBlocksClient;
            OcaUint16 highestLargeBlockClient = this.HighestLargeBlockClient;
            OcaUint16 nrBigBlocksClient = this.NrBigBlocksClient;
            OcaUint16 highestBigBlockClient = this.HighestBigBlockClient;
            OcaUint16 nrSmallBlocksServer = this.NrSmallBlocksServer;
            OcaUint16 highestSmallBlockServer = this.HighestSmallBlockServer;
            OcaUint16 nrMediumBlocksServer = this.NrMediumBlocksServer;
            OcaUint16 highestMediumBlockServer = this.HighestMediumBlockServer;
            OcaUint16 nrLargeBlocksServer = this.NrLargeBlocksServer;
            OcaUint16 highestLargeBlockServer = this.HighestLargeBlockServer;
            OcaUint16 nrBigBlocksServer = this.NrBigBlocksServer;
            OcaUint16 highestBigBlockServer = this.HighestBigBlockServer;
            // Only the sixteen counters are XORed, last field first; records differing only in the
            // two flags hash alike, and equal values cancel, e.g. codes 7 and 7 give 7 ^ 7 = 0.
            int hash = highestBigBlockServer.GetHashCode() ^ nrBigBlocksServer.GetHashCode();
            hash = highestLargeBlockServer.GetHashCode() ^ hash;
            hash = nrLargeBlocksServer.GetHashCode() ^ hash;
            hash = highestMediumBlockServer.GetHashCode() ^ hash;
            hash = nrMediumBlocksServer.GetHashCode() ^ hash;
            hash = highestSmallBlockServer.GetHashCode() ^ hash;
            hash = nrSmallBlocksServer.GetHashCode() ^ hash;
            hash = highestBigBlockClient.GetHashCode() ^ hash;
            hash = nrBigBlocksClient.GetHashCode() ^ hash;
            hash = highestLargeBlockClient.GetHashCode() ^ hash;
            hash = nrLargeBlocksClient.GetHashCode() ^ hash;
            hash = highestMediumBlockClient.GetHashCode() ^ hash;
            hash = nrMediumBlocksClient.GetHashCode() ^ hash;
            hash = highestSmallBlockClient.GetHashCode() ^ hash;
            // XOR ignores order, so swapping the values of any two counters leaves the result
            // unchanged.
            int result = nrSmallBlocksClient.GetHashCode() ^ hash;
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
                // jsf writes the native record into the writer; its buffer is stored under the key
                // byteStream as one value.
                Module1.jsf(this.m_native, SerializationWriter.Destination, (IOcaWriter*) writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
            }
            GC.KeepAlive(this);
        }

        [SpecialName]
        internal unsafe global::OmneoNeighborDiscoveryProtocolMemoryStatistics* op_Implicit()
        {
            // Returns the owned pointer without transferring ownership; the record is freed when
            // this wrapper is finalized.
            return this.m_native;
        }

        public static unsafe explicit operator OmneoNeighborDiscoveryProtocolMemoryStatistics(void* value)
        {
            // Wraps the given raw pointer in a new managed instance.
            return new OmneoNeighborDiscoveryProtocolMemoryStatistics((global::OmneoNeighborDiscoveryProtocolMemoryStatistics*)value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool operator ==(OmneoNeighborDiscoveryProtocolMemoryStatistics lhs, OmneoNeighborDiscoveryProtocolMemoryStatistics rhs)
        {
            bool result = false;
            if (null != (object) lhs)
            {
                if (null != (object) rhs)
                {
                    // Both sides non-null: jsd compares the native records, so equality is by
                    // content, not reference.
                    result = Module1.jsd(lhs.m_native, rhs.m_native);
                }
            }
            else
            {
                bool bothNull;
                if (null != (object) rhs)
                {
                    // Only rhs is non-null here, so result keeps its initial false.
                    bothNull = result;
                }
                else
                {
                    // Both sides null count as equal.
                    bothNull = true;
                }
                result = bothNull;
            }
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OmneoNeighborDiscoveryProtocolMemoryStatistics lhs, OmneoNeighborDiscoveryProtocolMemoryStatistics rhs)
        {
            // Negates ==, keeping its null handling.
            return (((byte) (!(lhs == rhs) ? 1 : 0)) != 0);
        }

        private unsafe void ReleaseNative()
        {
            global::OmneoNeighborDiscoveryProtocolMemoryStatistics* native = this.m_native;
            if (native != null)
            {
                // ime runs on the record before the buffer is deleted with the allocation size.
                Module1.ime(native);
                Module1.delete(native, 0x30L);
            }
            // Nulling the field stops a repeated release from freeing the same buffer twice.
            this.m_native = null;
        }

        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Releases whether or not disposing is true; the flag is not read.
            this.ReleaseNative();
        }
    }
}
