/*
 * Gives the string actuator event handler a base-forwarding constructor and a relay that raises
 * SettingChanged through OcaEventRaise.Raise.
 */
using System;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies;
    using Oca.Ocf.Interfaces;
    partial class OcaStringActuatorEventHandler
    {
        public OcaStringActuatorEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The new setting arrives as a pointer to a native OcaString, not a managed string, and
        /// only its address is passed on, so no characters are read or copied here.
        /// </summary>
        internal unsafe void OnSettingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* setting, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SettingChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)setting, changeType);
    }
}
