/*
 * Passes device-time-manager changes from native callback arguments to OcaEventRaise.Raise. There
 * are two events: the time source list, which arrives by pointer, and the current source, which
 * arrives as a uint. The constructor only forwards its arguments to the base class.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;

namespace Oca.Occ.Proxies.Managers.Events
{
    partial class OcaDeviceTimeManagerEventHandler
    {
        public OcaDeviceTimeManagerEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// Only the address of the time source list reaches Raise, after being cast to IntPtr. The
        /// list is not read here.
        /// </summary>
        internal unsafe void OnTimeSourcesChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaDeviceTimeManagerProxyOcaONoList* timeSources, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "TimeSourcesChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)timeSources, changeType);

        /// <summary>
        /// The current time source is a uint passed by value, so unlike the list event no pointer
        /// payload is involved.
        /// </summary>
        internal unsafe void OnCurrentDeviceTimeSourceChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, uint timeSource, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "CurrentDeviceTimeSourceChanged", sessionID, (global::System.IntPtr)context, emitterONo, timeSource, changeType);
    }
}
