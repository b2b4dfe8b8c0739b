
/*
 * Carries the new slope of a dynamics object as an OcaFloat32. Session, context, emitter object
 * number and change type go to PropertyChangedEventArgs; the slope is set once and read through
 * the Slope getter.
 */
namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Events;
    public sealed class OcaDynamicsSlopeChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaFloat32 m_slope;
        public OcaFloat32 Slope
        {
            get { return this.m_slope; }
        }


        /// <summary>
        /// Only this assembly can construct it; the slope is stored unchanged.
        /// </summary>
        internal OcaDynamicsSlopeChangedEventArgs(  OcaSessionID sessionID,
                                                    OcaBlob context,
                                                    OcaONo emitterONo,
                                                    OcaFloat32 slope,
                                                    OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_slope = slope;
        }
    }

}
