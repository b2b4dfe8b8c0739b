
/*
 * Passes a uint32 actuator's native SettingChanged callback to OcaEventRaise.Raise under that
 * event name string. The constructor does nothing but hand its five arguments to the base class.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using System;
    using System.Runtime.CompilerServices;
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies;
    using Oca.Ocf.Interfaces;
    partial class OcaUint32ActuatorEventHandler
    {
        public OcaUint32ActuatorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The uint setting travels by value, while the context pointer is passed on as an IntPtr
        /// without being read here.
        /// </summary>
        internal unsafe void OnSettingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint setting, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SettingChanged", sessionID, (global::System.IntPtr)context, emitterONo, setting, changeType);
    }
}
