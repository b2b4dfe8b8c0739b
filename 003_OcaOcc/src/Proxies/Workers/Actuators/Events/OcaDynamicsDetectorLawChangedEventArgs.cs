
/*
 * Event payload for a change of a dynamics object's level-detection law. Session ID, context,
 * emitter object number and change type go to the PropertyChangedEventArgs base, and the law is
 * kept in a private field that only the DetectorLaw getter exposes.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsDetectorLawChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaLevelDetectionLaw m_detectorLaw;
        public OcaLevelDetectionLaw DetectorLaw
        {
            get { return this.m_detectorLaw; }
        }


        /// <summary>
        /// Only this assembly can construct these arguments; the detector law is stored exactly as
        /// passed.
        /// </summary>
        internal OcaDynamicsDetectorLawChangedEventArgs(    OcaSessionID sessionID,
                                                            OcaBlob context,
                                                            OcaONo emitterONo,
                                                            OcaLevelDetectionLaw detectorLaw,
                                                            OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_detectorLaw = detectorLaw;
        }
    }

}
