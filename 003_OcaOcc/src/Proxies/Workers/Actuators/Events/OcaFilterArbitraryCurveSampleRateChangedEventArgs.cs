/*
 * Carries the new sample rate reported by a remote arbitrary-curve filter when its sample-rate
 * property changes. The session, context, emitter number and change type go to the shared base
 * class, and this class adds only the frequency, which is fixed once built.
 */
using System.ComponentModel;


namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using OCA = Oca;
    using NO = Oca.Occ;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.EventSubscription;
    using OCPA = Oca.Occ.Proxies.Workers.Actuators;
    using OCPW = Oca.Occ.Proxies.Workers;
    using OCP = Oca.Occ.Proxies;
    /// <summary>
    /// Event data for the <see cref="Oca.Occ.Proxies.Workers.Actuators.Events.OcaFilterArbitraryCurveEventHandler.SampleRateChanged"/> event emitted by an instance of <see cref="OCA.Occ.ControlClasses.Workers.Actuators.OcaFilterArbitraryCurve"/>.
    /// </summary>
    public sealed class OcaFilterArbitraryCurveSampleRateChangedEventArgs : OCP.Events.PropertyChangedEventArgs
    {
        /// <summary>
        /// Written only by the constructor, and no setter exists, so the value cannot change
        /// afterwards.
        /// </summary>
        private OcaFrequency m_sampleRate;
        /// <summary>
        /// Gets the argument out of the event.
        /// </summary>
        public OcaFrequency SampleRate
        {
            get { return m_sampleRate; }
        }

        /// <summary>
        /// Internal, so only this assembly can create instances, while subscribers only read them.
        /// </summary>
        internal OcaFilterArbitraryCurveSampleRateChangedEventArgs(
            OcaSessionID sessionID,
            OCA.Occ.DataTypes.OcaBlob context,
            OcaONo emitterONo,
            OcaFrequency sampleRate,
            OCA.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType
            )
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_sampleRate = sampleRate;
        }
    }
}
