
/*
 * Reports a change of the presentation units used for a dynamics object's threshold. The
 * PropertyChangedEventArgs base keeps the session ID, context, emitter object number and change
 * type, and this class adds only the OcaPresentationUnit value, which is fixed at construction and
 * readable through ThresholdPresentationUnits.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsThresholdPresentationUnitsChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaPresentationUnit m_thresholdPresentationUnits;
        public OcaPresentationUnit ThresholdPresentationUnits
        {
            get { return this.m_thresholdPresentationUnits; }
        }


        /// <summary>
        /// Internal, so only this assembly can create these arguments; the units value is stored
        /// unchanged and never altered afterwards, since there is no setter.
        /// </summary>
        internal OcaDynamicsThresholdPresentationUnitsChangedEventArgs(
                                                                    OcaSessionID sessionID,
                                                                    OcaBlob context,
                                                                    OcaONo emitterONo,
                                                                    OcaPresentationUnit thresholdPresentationUnits,
                                                                    OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_thresholdPresentationUnits = thresholdPresentationUnits;
        }
    }

}
