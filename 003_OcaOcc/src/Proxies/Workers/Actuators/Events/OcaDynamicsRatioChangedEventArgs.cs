
/*
 * Event arguments holding a dynamics object's new ratio as an OcaFloat32. The base
 * PropertyChangedEventArgs takes the session, context, emitter object number and change type;
 * Ratio simply returns the value fixed at construction.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsRatioChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaFloat32 m_ratio;
        public OcaFloat32 Ratio
        {
            get { return this.m_ratio; }
        }


        /// <summary>
        /// Only this assembly can create these; the ratio is stored as passed.
        /// </summary>
        internal OcaDynamicsRatioChangedEventArgs(  OcaSessionID sessionID,
                                                    OcaBlob context,
                                                    OcaONo emitterONo,
                                                    OcaFloat32 ratio,
                                                    OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_ratio = ratio;
        }
    }

}
