/*
 * Forwards the native reading-changed callback of a 16-bit integer sensor to OcaEventRaise.Raise
 * as "ReadingChanged".
 */
using System;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.ConstructionParameters;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using OcaBlob = Oca.Occ.DataTypes.OcaBlob;
    using OcaBoolean = Oca.Occ.DataTypes.OcaBoolean;
    using OcaString = Oca.Occ.DataTypes.OcaString;
    using OcaInt16 = Oca.Occ.DataTypes.OcaInt16;
    partial class OcaInt16SensorEventHandler
    {
        /// <summary>
        /// Uses the base constructor for all setup, passing its five arguments through.
        /// </summary>
        public OcaInt16SensorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// Unlike the Int16 actuator relay, this takes raw ushort, pointer and uint arguments, so
        /// the context is cast to an IntPtr address while the Int16 reading and change type pass by
        /// value.
        /// </summary>
        internal unsafe void OnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, Int16 reading, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ReadingChanged", sessionID, (global::System.IntPtr)context, emitterONo, reading, changeType);
    }
}
