/*
 * Relays native property-change callbacks of an RSTP agent as events through OcaEventRaise.Raise,
 * each under a fixed event name. Scalar values go through the private Raise helper together with
 * their change type. PortStateChanged instead passes the native port-state pointer as an IntPtr to
 * a Raise overload that takes no change type. The constructor calls OmneoMethodIDs.Ensure first.
 */
using System;

namespace Ixdalin.Omneo.Events
{
    using Ixdalin.Omneo.DataTypes;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoRstpAgentEventHandler
    {
        public OmneoRstpAgentEventHandler(OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role)
        {
            OmneoMethodIDs.Ensure();
        }

        /// <summary>
        /// Unlike the PTP handler, the change type here is the global native OcaPropertyChangeType.
        /// </summary>
        private unsafe void Raise(string name, ushort sessionID, global::OcaBlob* context, uint emitterONo, object value, global::OcaPropertyChangeType changeType)
        {
            OcaEventRaise.Raise(this, name, sessionID, (IntPtr)context, emitterONo, value, changeType);
        }

        /// <summary>
        /// The short parameters map by position onto Raise's sessionID, context, emitterONo and
        /// changeType; the enum value is boxed as object.
        /// </summary>
        internal unsafe void OnBridgePriorityChanged(ushort s, global::OcaBlob* c, uint e, OmneoRstpBridgePriority bridgePriority, global::OcaPropertyChangeType t) { Raise("BridgePriorityChanged", s, c, e, bridgePriority, t); }
        internal unsafe void OnMaximumAgeChanged(ushort s, global::OcaBlob* c, uint e, ushort maximumAge, global::OcaPropertyChangeType t) { Raise("MaximumAgeChanged", s, c, e, maximumAge, t); }
        internal unsafe void OnHelloTimeChanged(ushort s, global::OcaBlob* c, uint e, ushort helloTime, global::OcaPropertyChangeType t) { Raise("HelloTimeChanged", s, c, e, helloTime, t); }
        internal unsafe void OnForwardDelayChanged(ushort s, global::OcaBlob* c, uint e, ushort forwardDelay, global::OcaPropertyChangeType t) { Raise("ForwardDelayChanged", s, c, e, forwardDelay, t); }
        /// <summary>
        /// Root path cost and topology-change count are uint, unlike the ushort timing values
        /// above.
        /// </summary>
        internal unsafe void OnRootPathCostChanged(ushort s, global::OcaBlob* c, uint e, uint rootPathCost, global::OcaPropertyChangeType t) { Raise("RootPathCostChanged", s, c, e, rootPathCost, t); }
        internal unsafe void OnTopologyChangesChanged(ushort s, global::OcaBlob* c, uint e, uint topologyChanges, global::OcaPropertyChangeType t) { Raise("TopologyChangesChanged", s, c, e, topologyChanges, t); }

        internal unsafe void OnPortStateChanged(ushort s, global::OcaBlob* c, uint e, global::OmneoRstpPortStateInformationEx* portState)
        {
            // The port-state record is not read here; its address is forwarded as an IntPtr.
            OcaEventRaise.Raise(this, "PortStateChanged", s, (IntPtr)c, e, (IntPtr)portState);
        }
    }
}
