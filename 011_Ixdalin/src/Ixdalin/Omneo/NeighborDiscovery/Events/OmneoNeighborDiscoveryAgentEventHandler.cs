/*
 * Exposes the neighbor discovery agent's three change notifications (local ports, neighbors,
 * overflow) as .NET events. Each public event keeps its subscribers in a private delegate field,
 * through add and remove accessors that lock the instance. A matching protected raise_ method
 * invokes whatever delegates are stored at that moment. The internal InternalOn* methods take raw
 * native arguments and pass them on unchanged to the corresponding On* methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



using m = OmneoNeighborDiscoveryLibraryManaged;

namespace Ixdalin.Omneo.NeighborDiscovery.Events
{
    using Oca.HostInterface;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    using Oca.Ocf.Interfaces;

    public partial class OmneoNeighborDiscoveryAgentEventHandler : Oca.Occ.Proxies.Agents.Events.OcaAgentEventHandler
    {
#region Member Variables
        /// <summary>
        /// Backing delegate for LocalPortsChanged, reached only through the accessors and
        /// raise_LocalPortsChanged below. It is null while nobody is subscribed, which is why each
        /// raise_ method checks for null; the two fields below follow the same rule.
        /// </summary>
        private event System.EventHandler<OmneoNeighborDiscoveryAgentLocalPortsChangedEventArgs> __LocalPortsChanged;
        private event System.EventHandler<OmneoNeighborDiscoveryAgentNeighborsChangedEventArgs> __NeighborsChanged;
        private event System.EventHandler<OmneoNeighborDiscoveryAgentIsOverflowChangedEventArgs> __IsOverflowChanged;
#endregion

#region Constructors & Destructors
        /// <summary>
        /// Constructor for a derived class.
        /// </summary>
        /// 
        protected OmneoNeighborDiscoveryAgentEventHandler() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the OmneoNeighborDiscoveryAgentEventHandler class.
        /// </summary>
        /// <param name="objectNumber">Specifies the object number of the Ocp.1 agent that is being defined by the new proxy class instance. Must be a non-reserved object number as defined by Ocp.1.</param>
        /// <param name="lockable">Specifies whether the Ocp.1 agent is lockable upon instantiation.</param>
        /// <param name="role">Specifies the role of the Ocp.1 agent.</param>
        /// 
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoNeighborDiscoveryAgentEventHandler(OcaONo objectNumber, Oca.Occ.DataTypes.OcaBoolean lockable, Oca.Occ.DataTypes.OcaString role) : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }
#endregion

#region Events
        public event EventHandler<OmneoNeighborDiscoveryAgentLocalPortsChangedEventArgs> LocalPortsChanged
        {
            // Synchronized on an instance accessor locks on this object, so concurrent add and
            // remove calls are serialized. Without it, two threads combining the delegate at once
            // could lose a subscription, because += reads, combines and writes back.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                __LocalPortsChanged += value;
                // Ensures this handler is not treated as unreachable before the subscription
                // change has been stored.
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                __LocalPortsChanged -= value;
                GC.KeepAlive(this);
            }
        }

        protected void raise_LocalPortsChanged(object value0, OmneoNeighborDiscoveryAgentLocalPortsChangedEventArgs value1)
        {
            // Copying the field to a local means a remove on another thread after the null check
            // cannot leave the call with null. Delegates are immutable, so the copy keeps the
            // subscriber list as it was here.
            System.EventHandler<OmneoNeighborDiscoveryAgentLocalPortsChangedEventArgs> v = __LocalPortsChanged;
            // With no subscribers the notification is dropped. Otherwise subscribers run on the
            // caller's thread in the order they were added, and an exception from one stops the
            // ones after it.
            if (v != null)
                v(value0, value1);
        }
        /// <summary>
        /// Same locking and snapshot pattern as LocalPortsChanged, for neighbor list changes.
        /// </summary>
        public event EventHandler<OmneoNeighborDiscoveryAgentNeighborsChangedEventArgs> NeighborsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                __NeighborsChanged += value;
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                __NeighborsChanged -= value;
                GC.KeepAlive(this);
            }
        }

        protected void raise_NeighborsChanged(object value0, OmneoNeighborDiscoveryAgentNeighborsChangedEventArgs value1)
        {
            System.EventHandler<OmneoNeighborDiscoveryAgentNeighborsChangedEventArgs> v = __NeighborsChanged;
            if (v != null)
                v(value0, value1);
        }
        /// <summary>
        /// Same locking and snapshot pattern as LocalPortsChanged, for the overflow flag.
        /// </summary>
        public event EventHandler<OmneoNeighborDiscoveryAgentIsOverflowChangedEventArgs> IsOverflowChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                __IsOverflowChanged += value;
                GC.KeepAlive(this);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                __IsOverflowChanged -= value;
                GC.KeepAlive(this);
            }
        }

        protected void raise_IsOverflowChanged(object value0, OmneoNeighborDiscoveryAgentIsOverflowChangedEventArgs value1)
        {
            System.EventHandler<OmneoNeighborDiscoveryAgentIsOverflowChangedEventArgs> v = __IsOverflowChanged;
            if (v != null)
                v(value0, value1);
        }
#endregion

#region Methods
        /// <summary>
        /// Hands the native callback arguments to OnLocalPortsChanged without converting or
        /// checking them; context and localPorts are raw pointers and are not null-checked here.
        /// </summary>
        internal unsafe void InternalOnLocalPortsChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, m.OmneoNeighborDiscoveryAgentProxy.OmneoNeighborDiscoveryLocalPortList* localPorts, OcaPropertyChangeType changeType)
        {
            OnLocalPortsChanged(sessionID, context, emitterONo, localPorts, changeType);
        }
        /// <summary>
        /// Same forwarding for neighbor changes; the neighbors pointer reaches OnNeighborsChanged
        /// unchanged.
        /// </summary>
        internal unsafe void InternalOnNeighborsChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, global::OmneoNeighborsChangedEventData_Native* neighbors, OcaPropertyChangeType changeType)
        {
            OnNeighborsChanged(sessionID, context, emitterONo, neighbors, changeType);
        }
        /// <summary>
        /// The MarshalAs attribute gives isOverflow a one-byte boolean as its unmanaged form; the
        /// value is forwarded unchanged.
        /// </summary>
        internal unsafe void InternalOnIsOverflowChanged(UInt16 sessionID, global::OcaBlob* context, UInt32 emitterONo, [MarshalAs(UnmanagedType.U1)] Boolean isOverflow, OcaPropertyChangeType changeType)
        {
            OnIsOverflowChanged(sessionID, context, emitterONo, isOverflow, changeType);
        }
#endregion
    }
}
