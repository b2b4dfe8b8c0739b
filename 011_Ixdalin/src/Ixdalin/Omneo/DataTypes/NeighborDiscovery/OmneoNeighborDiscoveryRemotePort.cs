/*
 * Wraps a neighbor-discovery remote-port record that lives in native memory behind a managed class
 * that can be serialized and compared. The constructors get the native object in one of two ways:
 * by copying another wrapper's object, or by building one from eight field values. The pointer is
 * kept in m_native, and every getter, comparison and serialization call passes it to the matching
 * native function. The finalizer calls Dispose, which calls ReleaseNative to delete the native
 * object and clear the pointer. Equality is decided by a native equals function, while the hash
 * combines the managed property values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using static OccHelpers;

namespace Ixdalin.Omneo.DataTypes.NeighborDiscovery
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Helpers;

    /// <summary>
    /// Omneo NDP remote port.
    /// </summary>
    [Serializable]
    public sealed partial class OmneoNeighborDiscoveryRemotePort : ISerializable, IEquatable<OmneoNeighborDiscoveryRemotePort>
    {
        /// <summary>
        /// A copy constructor.
        /// </summary>
        /// <param name="source">Reference to the object to copy from.</param>
        unsafe public OmneoNeighborDiscoveryRemotePort([In] OmneoNeighborDiscoveryRemotePort source)
        {
            // Casting to object makes this a plain reference test, so the class's own overloaded
            // == operator is not called here.
            if (null == (object)source)
            {
                throw new ArgumentNullException("source");
            }
            // The source's pointer goes to the native copy function, and the returned pointer
            // becomes this wrapper's m_native, which ReleaseNative later deletes.
            m_native = OmneoNeighborDiscoveryRemotePort_copy(source.m_native);
            // Keeping source reachable until here stops its finalizer from deleting
            // source.m_native while the native copy is still reading it.
            GC.KeepAlive(source);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// A convenience constructor.
        /// </summary>
        /// <param name="secondsKnown">Seconds since PTP lock.</param>
        /// <param name="protocolType">Double byte protocol type</param>
        /// <param name="localPortId">Neighbor discovery port identifier</param>
        /// <param name="remoteChassisId">Neighbor discovery remote chassis identifier</param>
        /// <param name="remotePortId">Neighbor discovery port identifier</param>
        /// <param name="remoteSystemName">System name</param>
        /// <param name="remoteSystemDescription">System description</param>
        /// <param name="remoteSystemManagementIP">System management IP address</param>
        unsafe public OmneoNeighborDiscoveryRemotePort([In] OcaUint64 secondsKnown, OmneoNeighborDiscoveryProtocolType protocolType, [In] OmneoNeighborDiscoveryPortId localPortId, [In] OmneoNeighborDiscoveryChassisId remoteChassisId, [In] OmneoNeighborDiscoveryPortId remotePortId, [In] OcaString remoteSystemName, [In] OcaString remoteSystemDescription, [In] OcaString remoteSystemManagementIP)
        {
            // Only the six object arguments are null-checked; secondsKnown and protocolType are
            // passed on without a check.
            if (null == (object)localPortId)
            {
                throw new ArgumentNullException("localPortId");
            }
            if (null == (object)remoteChassisId)
            {
                throw new ArgumentNullException("remoteChassisId");
            }
            if (null == (object)remotePortId)
            {
                throw new ArgumentNullException("remotePortId");
            }
            if (null == (object)remoteSystemName)
            {
                throw new ArgumentNullException("remoteSystemName");
            }
            if (null == (object)remoteSystemDescription)
            {
                throw new ArgumentNullException("remoteSystemDescription");
            }
            if (null == (object)remoteSystemManagementIP)
            {
                throw new ArgumentNullException("remoteSystemManagementIP");
            }
            // The eight values reach the native constructor in parameter order, and only after
            // every null check above has passed.
            m_native = OmneoNeighborDiscoveryRemotePort_new(secondsKnown, protocolType, localPortId, remoteChassisId, remotePortId, remoteSystemName, remoteSystemDescription, remoteSystemManagementIP);
            // Each argument stays reachable until the native constructor has returned, so none of
            // them can be finalized while native code still reads it.
            GC.KeepAlive(localPortId);
            GC.KeepAlive(remoteChassisId);
            GC.KeepAlive(remotePortId);
            GC.KeepAlive(remoteSystemName);
            GC.KeepAlive(remoteSystemDescription);
            GC.KeepAlive(remoteSystemManagementIP);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Finalizer.
        /// </summary>
        ~OmneoNeighborDiscoveryRemotePort()
        {
            // The finalizer path frees the native object.
            Dispose(false);
        }

        /// <summary>
        /// Seconds since PTP lock.
        /// </summary>
        unsafe public OcaUint64 SecondsKnown
        {
            get 
            { 
                // Every read asks the native object; no managed field caches the value.
                OcaUint64 value = OmneoNeighborDiscoveryRemotePort_get_SecondsKnown(m_native);
                // Without this, the wrapper could be finalized and m_native deleted while the
                // native getter is still running.
                GC.KeepAlive(this);
                return value;
            }
        }

        /// <summary>
        /// This is read from the native object on each access, like SecondsKnown, and has no
        /// managed backing field.
        /// </summary>
        unsafe public OmneoNeighborDiscoveryProtocolType ProtocolType
        {
            get
            {
                OmneoNeighborDiscoveryProtocolType value = OmneoNeighborDiscoveryRemotePort_get_ProtocolType(m_native);
                GC.KeepAlive(this);
                return value;
            }
        }

        unsafe public OmneoNeighborDiscoveryPortId LocalPortId
        {
            get
            { 
                // Each read wraps the native result in a new OmneoNeighborDiscoveryPortId, so two
                // reads give two distinct managed objects.
                OmneoNeighborDiscoveryPortId value = new OmneoNeighborDiscoveryPortId(OmneoNeighborDiscoveryRemotePort_get_LocalPortId(m_native));
                GC.KeepAlive(this);
                return value; 
            }
        }

        /// <summary>
        /// Remote chassis ID
        /// </summary>
        unsafe public OmneoNeighborDiscoveryChassisId RemoteChassisId
        {
            get 
            { 
                // This also builds a fresh wrapper around the native result on every access.
                OmneoNeighborDiscoveryChassisId value = new OmneoNeighborDiscoveryChassisId(OmneoNeighborDiscoveryRemotePort_get_RemoteChassisId(m_native));
                GC.KeepAlive(this);
                return value; 
            }
        }

        /// <summary>
        /// Remote port ID
        /// </summary>
        unsafe public OmneoNeighborDiscoveryPortId RemotePortId
        {
            get 
            {
                // This is read the same way as LocalPortId, but from the remote-port field of the
                // native record.
                OmneoNeighborDiscoveryPortId value = new OmneoNeighborDiscoveryPortId(OmneoNeighborDiscoveryRemotePort_get_RemotePortId(m_native)); 
                GC.KeepAlive(this);
                return value; 
            }
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(Object obj)
        {
            // The as cast turns a null obj, or one of another type, into null, which the typed
            // Equals reports as unequal.
            return this.Equals(obj as OmneoNeighborDiscoveryRemotePort);
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Equals(OmneoNeighborDiscoveryRemotePort other)
        {
            bool check;

            // A null other is always unequal here, because this instance is never null inside an
            // instance method.
            if (((object)other) == ((object)null))
            {
                check = false;
            }
            else
            {
                check = true;
            }

            bool value = check;
            if (value)
            {
                // Both sides are non-null at this point, so == goes straight to the native equals
                // function.
                value = (this == other);
            }

            return value;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        public sealed override int GetHashCode()
        {
            // Every property read here is a native call, and the ID getters also allocate new
            // wrappers, so hashing costs several native calls and allocations.
            OcaUint64 n0 = SecondsKnown;
            int n1 = ProtocolType.GetHashCode();
            n1 = n1 ^ LocalPortId.GetHashCode();
            n1 = n1 ^ RemoteChassisId.GetHashCode();
            n1 = n1 ^ RemotePortId.GetHashCode();
            n1 = n1 ^ RemoteSystemName.GetHashCode();
            n1 = n1 ^ RemoteSystemDescription.GetHashCode();
            n1 = n1 ^ RemoteSystemManagementIP.GetHashCode();
            // XOR does not depend on order, so reordering the combined properties leaves the hash
            // unchanged.
            int hashCode = n0.GetHashCode() ^ n1;
            GC.KeepAlive(this);
            return hashCode;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [SecurityCritical]
        unsafe public void GetObjectData([In] SerializationInfo info, [In] StreamingContext context)
        {
            // A null info throws before any native work is done; context is not used at all.
            if (null == info)
            {
                throw new ArgumentNullException("info");
            }
            using (SerializationWriter writer = new SerializationWriter())
            {
                // Native code serializes the whole record through writer.Writer, and the resulting
                // bytes become the single entry byteStream added to info.
                OmneoNeighborDiscoveryRemotePort_GetObjectData(m_native, SerializationWriter.Destination, writer.Writer);
                info.AddValue("byteStream", writer.GetBuffer());
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        unsafe protected void Dispose([In, MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The disposing flag is ignored, so the finalizer and direct calls release the native
            // object in the same way.
            ReleaseNative();
        }

        unsafe private void ReleaseNative()
        {
            // The pointer is copied to a local, deleted, and the field is then nulled, so a second
            // call finds null and deletes nothing.
            OmneoNeighborDiscoveryRemotePort_* native = m_native;
            if (native != null)
            {
                OmneoNeighborDiscoveryRemotePort_delete(native);
            }
            m_native = null;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        unsafe public static implicit operator void*(OmneoNeighborDiscoveryRemotePort self)
        {
            // Returns the raw pointer while the wrapper keeps ownership, so the pointer is only
            // valid while the wrapper is alive and not yet released; a null self throws
            // NullReferenceException.
            return self.m_native;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        unsafe public static explicit operator OmneoNeighborDiscoveryRemotePort(void* value)
        {
            // Builds a new wrapper around an existing native pointer, using the constructor that
            // takes the native type.
            return new OmneoNeighborDiscoveryRemotePort((OmneoNeighborDiscoveryRemotePort_*)value);
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public static bool operator ==(OmneoNeighborDiscoveryRemotePort lhs, OmneoNeighborDiscoveryRemotePort rhs)
        {
            // Both null gives true, exactly one null gives false, and two non-null operands ask
            // the native equals function. Example: with lhs null and rhs set, check takes the
            // initial false.
            bool value = false;
            if (null != (object)lhs)
            {
                if (null != (object)rhs)
                {
                    value = OmneoNeighborDiscoveryRemotePort_equals(lhs.m_native, rhs.m_native);
                }
            }
            else
            {
                bool check;
                if (null != (object)rhs)
                {
                    check = value;
                }
                else
                {
                    check = true;
                }
                value = check;
            }
            // Both operands stay reachable until the native comparison has finished.
            GC.KeepAlive(lhs);
            GC.KeepAlive(rhs);
            return value;
        }

        /// <summary>
        /// See class declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(OmneoNeighborDiscoveryRemotePort lhs, OmneoNeighborDiscoveryRemotePort rhs)
        {
            // It is defined as the negation of ==, so the two operators always agree, including in
            // the null cases.
            return (!(lhs == rhs));
        }

        /// <summary>
        /// Pointer to the native record, used by every member; it becomes null only after
        /// ReleaseNative has deleted the record.
        /// </summary>
        [SecurityCritical]
        unsafe private OmneoNeighborDiscoveryRemotePort_* m_native;
    }
}
