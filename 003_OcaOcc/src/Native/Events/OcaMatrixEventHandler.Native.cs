
/*
 * Bridges the block matrix's native property-change callbacks to OcaEventRaise.Raise, one method
 * per property, each using the property name followed by "Changed" as the event name. Coordinates,
 * sizes and the member list arrive as native pointers and are forwarded only as IntPtr addresses,
 * while the proxy object number and the two ports-per counts travel by value. Every method passes
 * handler, name, session, context address, emitter, value and change type in that order.
 */
namespace Oca.Occ.Proxies.Workers.BlockMatrix.Events
{
    using DataTypes;
    using DataTypes.BlockMatrix;
    using DataTypes.EventSubscription;
    using DataTypes.Framework;
    using HostInterface.Interfaces;
    using Ocf.Interfaces;
    using Proxies.Events;
    using System;
    using Workers.Events;
    partial class OcaMatrixEventHandler
    {
        /// <summary>
        /// Passes the five construction arguments to the base constructor unchanged.
        /// </summary>
        public OcaMatrixEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// x is a ushort pointer, so Raise gets its address rather than the coordinate; this method
        /// never reads the ushort it points to.
        /// </summary>
        internal unsafe void OnXChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort* x, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "XChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)x, changeType);

        /// <summary>
        /// Same handling as the X relay: the y pointer becomes an IntPtr, with a null pointer
        /// arriving as IntPtr.Zero.
        /// </summary>
        internal unsafe void OnYChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort* y, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "YChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)y, changeType);

        /// <summary>
        /// The width is forwarded as an address, not a number, in the position where the scalar
        /// relays put their value.
        /// </summary>
        internal unsafe void OnXSizeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort* xSize, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "XSizeChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)xSize, changeType);

        /// <summary>
        /// Mirrors the width relay for the height pointer.
        /// </summary>
        internal unsafe void OnYSizeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort* ySize, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "YSizeChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)ySize, changeType);

        /// <summary>
        /// The OcaList of OcaBlockMatrixMember is passed only as an address, so its element count
        /// and contents are not read in this method.
        /// </summary>
        internal unsafe void OnMembersChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaList<global::OcaBlockMatrixMember>* members, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "MembersChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)members, changeType);

        /// <summary>
        /// Unlike the coordinate relays, proxy is a uint passed by value, so Raise receives the
        /// object number itself.
        /// </summary>
        internal unsafe void OnProxyChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint proxy, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ProxyChanged", sessionID, (global::System.IntPtr)context, emitterONo, proxy, changeType);

        /// <summary>
        /// portsPerRow is a single byte passed by value, so it can only range from 0 to 255.
        /// </summary>
        internal unsafe void OnPortsPerRowChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, byte portsPerRow, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "PortsPerRowChanged", sessionID, (global::System.IntPtr)context, emitterONo, portsPerRow, changeType);

        /// <summary>
        /// Counterpart of the row relay, likewise a byte passed by value.
        /// </summary>
        internal unsafe void OnPortsPerColumnChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, byte portsPerColumn, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "PortsPerColumnChanged", sessionID, (global::System.IntPtr)context, emitterONo, portsPerColumn, changeType);
    }
}
