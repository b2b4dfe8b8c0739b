
/*
 * Event data for a change of the audio line input mux. The base holds the session, context,
 * emitter object number and change type, and this class adds the new OmneoAudioLineInputMux value.
 */
namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.Proxies.Events;
    using Ixdalin.Omneo.DataTypes.Network;

    public sealed class OmneoNetworkIxlatoAudioLineInputMuxChangedEventArgs : PropertyChangedEventArgs
    {
        private OmneoAudioLineInputMux m_mux;

        public OmneoAudioLineInputMux Mux
        {
            get { return m_mux; }
        }

        /// <summary>
        /// Internal, so only this assembly creates these args. The mux value is stored as passed,
        /// after the base constructor runs.
        /// </summary>
        internal OmneoNetworkIxlatoAudioLineInputMuxChangedEventArgs(OcaSessionID sessionID, OcaBlob context, OcaONo emitterONo, OmneoAudioLineInputMux mux, OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            m_mux = mux;
        }
    }
}
