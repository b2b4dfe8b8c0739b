
using System;

namespace Oca.Occ.Proxies.Workers.Networking.Events
{
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Class that implements an OCA network signal channel (Ixlato) event handler.
    /// </summary>
    public partial class OcaNetworkSignalChannelIxlatoEventHandler : OcaNetworkSignalChannelEventHandler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected OcaNetworkSignalChannelIxlatoEventHandler() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objectNumber">Object number of this event handler.</param>
        /// <param name="lockable">Lockable flag of this event handler.</param>
        /// <param name="role">Role of this event handler.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaNetworkSignalChannelIxlatoEventHandler(DataTypes.Framework.OcaONo objectNumber,
            DataTypes.OcaBoolean lockable,
            DataTypes.OcaString role)
            : this(HostInterface.Interfaces.OcfHostInterface.Instance,
                  Ocf.Interfaces.DirectorInstance.Director,
                  objectNumber,
                  lockable,
                  role)
        {
        }


        /// <summary>
        /// Event that is raised when the EncodingsChanged event is received.
        /// </summary>
        public event EventHandler<OcaNetworkSignalChannelIxlatoEncodingsChangedEventArgs> EncodingsChanged;

        /// <summary>
        /// Event that is raised when the ChannelLabelChanged event is received.
        /// </summary>
        public event EventHandler<OcaNetworkSignalChannelIxlatoChannelLabelChangedEventArgs> ChannelLabelChanged;

        /// <summary>
        /// Event that is raised when the SampleRateChanged event is received.
        /// </summary>
        public event EventHandler<OcaNetworkSignalChannelIxlatoSampleRateChangedEventArgs> SampleRateChanged;

        /// <summary>
        /// Event that is raised when the ChannelNumberChanged event is received.
        /// </summary>
        public event EventHandler<OcaNetworkSignalChannelIxlatoChannelNumberChangedEventArgs> ChannelNumberChanged;

        /// <summary>
        /// Entry point for the native layer: the raw encoding list pointer is handed unchanged to
        /// OnEncodingsChanged, which turns it into managed event arguments.
        /// </summary>
        internal unsafe void InternalOnEncodingsChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaNetworkSignalChannelIxlatoProxyOcaEncodingList* encodings, global::OcaPropertyChangeType changeType)
        {
            // The pointer arguments are only valid for this call, so any conversion has to finish
            // before this method returns.
            OnEncodingsChanged(sessionID, context, emitterONo, encodings, changeType);
        }

        /// <summary>
        /// The channel label comes in as a native string pointer and is passed on untouched; the
        /// conversion happens in OnChannelLabelChanged.
        /// </summary>
        internal unsafe void InternalOnChannelLabelChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaString* channelLabel, global::OcaPropertyChangeType changeType)
        {
            OnChannelLabelChanged(sessionID, context, emitterONo, channelLabel, changeType);
        }

        /// <summary>
        /// The sample rate arrives as a plain float, so no pointer has to outlive this call.
        /// </summary>
        internal unsafe void InternalOnSampleRateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float sampleRate, global::OcaPropertyChangeType changeType)
        {
            OnSampleRateChanged(sessionID, context, emitterONo, sampleRate, changeType);
        }

        /// <summary>
        /// The channel number is a 16-bit value; it is forwarded as is, with no range check.
        /// </summary>
        internal unsafe void InternalOnChannelNumberChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, ushort channelNumber, global::OcaPropertyChangeType changeType)
        {
            OnChannelNumberChanged(sessionID, context, emitterONo, channelNumber, changeType);
        }
    }
}
