/*
 * Adds to the sensor event handler a base-forwarding constructor and a relay that raises
 * ReadingStateChanged through OcaEventRaise.Raise.
 */
using System;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.Proxies.Events;
    partial class OcaSensorEventHandler
    {
        public OcaSensorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The reading state is a type from the global namespace and is passed unchanged; only the
        /// context pointer is converted to an IntPtr.
        /// </summary>
        internal unsafe void OnReadingStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaSensorReadingState readingState, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ReadingStateChanged", sessionID, (global::System.IntPtr)context, emitterONo, readingState, changeType);
    }
}
