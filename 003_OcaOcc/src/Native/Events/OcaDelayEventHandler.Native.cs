/*
 * Passes delay-time changes from native callback arguments to OcaEventRaise.Raise under
 * "DelayTimeChanged". The constructor only hands its five arguments to the base class.
 */
using System;
using System.Runtime;
using System.Security;

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    using Oca.HostInterface.Interfaces;
    partial class OcaDelayEventHandler
    {
        public OcaDelayEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The delay time is a plain float passed unchanged. The context pointer reaches Raise as
        /// an IntPtr and is not read here.
        /// </summary>
        internal unsafe void OnDelayTimeChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float delayTime, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "DelayTimeChanged", sessionID, (global::System.IntPtr)context, emitterONo, delayTime, changeType);
    }
}
