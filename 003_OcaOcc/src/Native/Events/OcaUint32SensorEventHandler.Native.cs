/*
 * Relays a uint32 sensor's native ReadingChanged callback to OcaEventRaise.Raise under that event
 * name. The constructor only chains its five arguments to the base class.
 */
using System;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    partial class OcaUint32SensorEventHandler
    {
        public OcaUint32SensorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The uint reading is passed by value; the context pointer is cast to IntPtr and forwarded
        /// unread.
        /// </summary>
        internal unsafe void OnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint reading, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ReadingChanged", sessionID, (global::System.IntPtr)context, emitterONo, reading, changeType);
    }
}
