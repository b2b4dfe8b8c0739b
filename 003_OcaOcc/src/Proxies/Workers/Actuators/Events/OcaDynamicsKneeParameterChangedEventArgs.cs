
/*
 * Carries a new knee parameter, an OcaFloat32, for a dynamics object. Session, context, emitter
 * object number and change type are forwarded to PropertyChangedEventArgs; the knee parameter is
 * stored once and exposed read-only through KneeParameter.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsKneeParameterChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaFloat32 m_kneeParameter;
        public OcaFloat32 KneeParameter
        {
            get { return this.m_kneeParameter; }
        }


        /// <summary>
        /// Internal, so these arguments can only be created within this assembly; the knee
        /// parameter is stored unchanged.
        /// </summary>
        internal OcaDynamicsKneeParameterChangedEventArgs(  OcaSessionID sessionID,
                                                            OcaBlob context,
                                                            OcaONo emitterONo,
                                                            OcaFloat32 kneeParameter,
                                                            OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_kneeParameter = kneeParameter;
        }
    }

}
