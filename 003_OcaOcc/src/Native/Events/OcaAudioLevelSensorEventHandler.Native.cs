/*
 * Adds a base-forwarding constructor and one native callback, for level meter law changes, to the
 * partial OcaAudioLevelSensorEventHandler.
 */
using System;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.Proxies.Events;
    partial class OcaAudioLevelSensorEventHandler
    {
        public OcaAudioLevelSensorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The law is a native enum passed by value, while context stays an IntPtr address; the
        /// event is tagged LawChanged.
        /// </summary>
        internal unsafe void OnLawChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaLevelMeterLaw law, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LawChanged", sessionID, (global::System.IntPtr)context, emitterONo, law, changeType);
    }
}
