/*
 * Relays native callbacks of an Ixlato network signal channel to OcaEventRaise.Raise. The encoding
 * list and the channel label arrive as pointers and are forwarded as IntPtr addresses, while
 * sample rate and channel number pass as values.
 */
using System;

namespace Oca.Occ.Proxies.Workers.Networking.Events
{
    using Oca.Occ.Proxies.Events;
    partial class OcaNetworkSignalChannelIxlatoEventHandler
    {
        /// <summary>
        /// Hands all five arguments to the base constructor unchanged.
        /// </summary>
        public OcaNetworkSignalChannelIxlatoEventHandler(global::Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, global::Oca.Ocf.Interfaces.IOcaDirector director, global::Oca.Occ.DataTypes.Framework.OcaONo objectNumber, global::Oca.Occ.DataTypes.OcaBoolean lockable, global::Oca.Occ.DataTypes.OcaString role)
            : base(ocfHostInterface, director, objectNumber, lockable, role) { }

        /// <summary>
        /// The encoding list pointer is forwarded by address and is not read here.
        /// </summary>
        internal unsafe void OnEncodingsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkSignalChannelIxlatoProxyOcaEncodingList* encodings, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "EncodingsChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)encodings, changeType);

        /// <summary>
        /// The label arrives as a pointer to a native OcaString rather than a managed string, so it
        /// too is cast to IntPtr.
        /// </summary>
        internal unsafe void OnChannelLabelChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* channelLabel, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ChannelLabelChanged", sessionID, (global::System.IntPtr)context, emitterONo, (global::System.IntPtr)channelLabel, changeType);

        /// <summary>
        /// sampleRate is a float passed unchanged.
        /// </summary>
        internal unsafe void OnSampleRateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float sampleRate, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "SampleRateChanged", sessionID, (global::System.IntPtr)context, emitterONo, sampleRate, changeType);

        /// <summary>
        /// channelNumber is a ushort passed unchanged.
        /// </summary>
        internal unsafe void OnChannelNumberChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort channelNumber, global::OcaPropertyChangeType changeType)
            => OcaEventRaise.Raise(this, "ChannelNumberChanged", sessionID, (global::System.IntPtr)context, emitterONo, channelNumber, changeType);
    }
}
