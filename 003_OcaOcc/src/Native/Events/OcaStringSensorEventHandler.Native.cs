/*
 * Relays the string sensor's native changes to OcaEventRaise.Raise: the sensed string and its
 * maximum length, each with session ID, context address, emitter object number and change type.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
    partial class OcaStringSensorEventHandler
    {
        public OcaStringSensorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The string comes as a native OcaString pointer and is relayed as its bare address.
        /// </summary>
        internal unsafe void OnStringChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* stringData, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "StringChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)stringData, changeType);

        /// <summary>
        /// The maximum length is an unsigned 16-bit value, so it ranges from 0 to 65535 and reaches
        /// Raise unchanged.
        /// </summary>
        internal unsafe void OnMaxLengthChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort maxLength, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "MaxLengthChanged", sessionID, (global::System.IntPtr)context, emitterONo, maxLength, changeType);
    }
}
