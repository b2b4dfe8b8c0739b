/*
 * Forwards the native reading-changed callback of an 8-bit signed integer sensor to
 * OcaEventRaise.Raise as "ReadingChanged".
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Worker;
    partial class OcaInt8SensorEventHandler
    {
        /// <summary>
        /// Relies on the base constructor for all setup.
        /// </summary>
        public OcaInt8SensorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The sbyte reading goes through by value and the context pointer as its IntPtr address,
        /// in the same order as the other sensor relays.
        /// </summary>
        internal unsafe void OnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, sbyte reading, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ReadingChanged", sessionID, (global::System.IntPtr)context, emitterONo, reading, changeType);
    }
}
