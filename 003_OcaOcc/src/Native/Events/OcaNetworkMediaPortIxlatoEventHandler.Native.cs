/*
 * Relays native callbacks of an Ixlato network media port to OcaEventRaise.Raise under fixed event
 * names. The encoding and label lists arrive as pointers and are forwarded as IntPtr addresses.
 * Mute state and sample rate arrive and leave as values. The argument order matches the other
 * property-change handlers: session ID, context, emitter, new value, change type.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;

namespace Oca.Occ.Proxies.Workers.Networking.Events
{
    using Oca.HostInterface.Interfaces;
    using Oca.Occ.DataTypes.Network.Media;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.Proxies.Workers.Networking.Events;
    using Oca.Occ.Proxies.Workers.Networking;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes;
    partial class OcaNetworkMediaPortIxlatoEventHandler
    {
        /// <summary>
        /// Forwards all arguments unchanged to the base constructor.
        /// </summary>
        public OcaNetworkMediaPortIxlatoEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// Only the address of the encoding list is forwarded; the list is not read here.
        /// </summary>
        internal unsafe void OnEncodingsChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkMediaPortIxlatoProxyOcaEncodingList* encodings, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "EncodingsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)encodings, changeType);

        /// <summary>
        /// Has the same shape as OnEncodingsChanged, but carries a string list pointer instead.
        /// </summary>
        internal unsafe void OnLabelsChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkMediaPortIxlatoProxyOcaStringList* labels, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "LabelsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)labels, changeType);

        /// <summary>
        /// muteState is an enum value and is passed without a cast.
        /// </summary>
        internal unsafe void OnMuteStateChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, OcaMuteState muteState, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "MuteStateChanged", sessionID, (global::System.IntPtr)context, emitterONo, muteState, changeType);

        /// <summary>
        /// sampleRate is a float passed by value, so only context is cast.
        /// </summary>
        internal unsafe void OnSampleRateChanged(UInt16 sessionID, global::OcaBlob* context, uint emitterONo, float sampleRate, OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SampleRateChanged", sessionID, (global::System.IntPtr)context, emitterONo, sampleRate, changeType);
    }
}
