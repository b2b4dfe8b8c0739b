/*
 * Holds an OcaString response as read-only event data, together with the session, context and
 * emitter object number kept by OcaEventArgs. It derives from OcaEventArgs rather than
 * PropertyChangedEventArgs, so it carries no change type.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;




namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Agents.Events;
    using Oca.Occ.Proxies.Events;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;

    public sealed class OmneoTerminalAgentCommandResponseEventArgs : OcaEventArgs
    {
        private OcaString m_response;

        ///
        /// <replaces_original_docs />
        /// 
        public OcaString Response
        {
            get
            {
                return m_response;
            }
        }

        internal OmneoTerminalAgentCommandResponseEventArgs(OcaSessionID sessionID,
                                                                OcaBlob context,
                                                                OcaONo emitterONo,
                                                                OcaString response)
            : base(sessionID,
                    context,
                    emitterONo)
        {
            // Only code in this assembly can construct it, and the response is stored exactly as
            // passed, including null.
            m_response = response;
        }
    }
}
