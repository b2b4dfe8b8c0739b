/*
 * Connects the neighbor-discovery agent to native code on both sides. Device-side helpers start or
 * stop the agent through its OmneoRunnableAgentModel. The event handler's constructor registers
 * the OMNEO IDs and event readers before any callback can fire. Each callback forwards the
 * session, context pointer, emitter object number, payload and change type to OcaEventRaise under
 * a fixed event name.
 */
using System;

/// <summary>The native types of the neighbor-discovery agent's events.</summary>
internal static class OmneoNeighborDiscoveryLibraryManaged
{
    /// <summary>
    /// The nesting matches the type path that OmneoMethodIDs uses to register the LocalPorts event
    /// reader.
    /// </summary>
    internal static class OmneoNeighborDiscoveryAgentProxy
    {
        /// <summary>The LocalPorts property (OCP.1: list of local ports; model: object[] of OmneoNeighborDiscoveryLocalPortModel).</summary>
        internal struct OmneoNeighborDiscoveryLocalPortList { internal IntPtr Model; }
    }
}

/// <summary>OmneoNeighborDiscoveryAgent (device side): Initialize/Shutdown start and stop the agent on its model.</summary>
internal static unsafe partial class OccHelpers
{
    /// <summary>
    /// Run(true) starts the agent and Run(false) below stops it; the result becomes the OcaBoolean
    /// reply.
    /// </summary>
    internal static Oca.Occ.DataTypes.OcaBoolean OmneoNeighborDiscoveryAgent_Initialize(global::OcaRoot* native) { return (Oca.Occ.DataTypes.OcaBoolean)NativeHeap.Get<OmneoRunnableAgentModel>(native).Run(true); }
    internal static Oca.Occ.DataTypes.OcaBoolean OmneoNeighborDiscoveryAgent_Shutdown(global::OcaRoot* native) { return (Oca.Occ.DataTypes.OcaBoolean)NativeHeap.Get<OmneoRunnableAgentModel>(native).Run(false); }
}

namespace Ixdalin.Omneo.NeighborDiscovery.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using m = global::OmneoNeighborDiscoveryLibraryManaged;

    public partial class OmneoNeighborDiscoveryAgentEventHandler
    {
        public OmneoNeighborDiscoveryAgentEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
            // Running the static constructor here registers the event models that decode
            // LocalPorts and Neighbors payloads; without it, an event could arrive before they
            // exist.
            OmneoMethodIDs.Ensure();
        }

        /// <summary>
        /// Pointers travel as IntPtr, and the event name string must match the event the handler
        /// exposes.
        /// </summary>
        private unsafe void OnLocalPortsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, m.OmneoNeighborDiscoveryAgentProxy.OmneoNeighborDiscoveryLocalPortList* localPorts, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LocalPortsChanged", sessionID, (IntPtr)context, emitterONo, (IntPtr)localPorts, changeType);
        private unsafe void OnNeighborsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OmneoNeighborsChangedEventData_Native* neighbors, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "NeighborsChanged", sessionID, (IntPtr)context, emitterONo, (IntPtr)neighbors, changeType);
        /// <summary>
        /// The overflow flag is passed by value rather than as a pointer to a native record.
        /// </summary>
        private unsafe void OnIsOverflowChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, bool isOverflow, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "IsOverflowChanged", sessionID, (IntPtr)context, emitterONo, isOverflow, changeType);
    }
}
