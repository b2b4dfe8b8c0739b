using System;

namespace Ixdalin.Omneo.DataTypes.NeighborDiscovery
{
    /// <summary>
    /// Neighbor discovery port identifier, LLDP-like: a subtype and the identifier bytes
    /// (OCP.1: subtype uint8, identifier OcaBlob). Owns its native record.
    /// </summary>
    public sealed class OmneoNeighborDiscoveryPortId
    {
        [System.Security.SecurityCritical]
        private unsafe global::OmneoNeighborDiscoveryPortId_Native* m_native;

        internal unsafe OmneoNeighborDiscoveryPortId(global::OmneoNeighborDiscoveryPortId_Native* native)
        {
            m_native = native;
        }

        unsafe ~OmneoNeighborDiscoveryPortId()
        {
            NativeHeap.Delete(m_native);
            m_native = null;
        }

        public static unsafe explicit operator OmneoNeighborDiscoveryPortId(void* value)
        {
            return new OmneoNeighborDiscoveryPortId((global::OmneoNeighborDiscoveryPortId_Native*)value);
        }

        internal unsafe global::OmneoNeighborDiscoveryPortId_Native* op_Implicit()
        {
            return m_native;
        }

        /// <summary>Hashes the identifier's value, so equal records hash alike.</summary>
        public override unsafe int GetHashCode()
        {
            int hash = NativeHeap.Get(m_native).GetHashCode();
            GC.KeepAlive(this);
            return hash;
        }
    }
}
