/*
 * Three sealed event-argument types carry the new value of a FIR filter property to subscribers of
 * property-change events: its length, its coefficient list or its sample rate. Each constructor is
 * internal, so only code in the same assembly creates them. The constructor forwards the session,
 * context, emitter object number and change type to PropertyChangedEventArgs, and keeps the one
 * new value in a private field that a read-only property returns.
 */
#region Using directives

using System.Collections.ObjectModel;


#endregion Using directives

namespace Oca.Occ.Proxies.Workers.Actuators.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    #region Event handler argument classes

    /// <summary>
    /// Class to contain OcaFilterFIRLengthChangedEventArgs event arguments.
    /// </summary>
    public sealed class OcaFilterFIRLengthChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Set only by the constructor; the class is sealed and nothing else assigns it, so Length
        /// stays fixed for the life of the object.
        /// </summary>
        private OcaUint16 m_length;

        /// <summary>OcaFilterFIRLengthChangedEventArgs length parameter.</summary>
        public OcaUint16 Length { get { return this.m_length; } }

        internal OcaFilterFIRLengthChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaUint16 length, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            this.m_length = length;
        }
    }
    /// <summary>
    /// Class to contain OcaFilterFIRCoefficientsChangedEventArgs event arguments.
    /// </summary>
    public sealed class OcaFilterFIRCoefficientsChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Holds the collection exactly as passed, without a copy. A ReadOnlyCollection wraps a
        /// list, so changes that the list's owner makes later show through Coefficients.
        /// </summary>
        private ReadOnlyCollection<OcaFloat32> m_coefficients;

        /// <summary>OcaFilterFIRCoefficientsChangedEventArgs coefficients parameter.</summary>
        public ReadOnlyCollection<OcaFloat32> Coefficients { get { return this.m_coefficients; } }

        internal OcaFilterFIRCoefficientsChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, ReadOnlyCollection<OcaFloat32> coefficients, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // There is no null check, so a null coefficients argument gives a null Coefficients
            // property.
            this.m_coefficients = coefficients;
        }
    }
    /// <summary>
    /// Class to contain OcaFilterFIRSampleRateChangedEventArgs event arguments.
    /// </summary>
    public sealed class OcaFilterFIRSampleRateChangedEventArgs : PropertyChangedEventArgs
    {
        private OcaFrequency m_sampleRate;

        /// <summary>OcaFilterFIRSampleRateChangedEventArgs sampleRate parameter.</summary>
        public OcaFrequency SampleRate { get { return this.m_sampleRate; } }

        internal OcaFilterFIRSampleRateChangedEventArgs(OcaSessionID sessionID, Oca.Occ.DataTypes.OcaBlob context, OcaONo emitterONo, OcaFrequency sampleRate, Oca.Occ.DataTypes.EventSubscription.OcaPropertyChangeType changeType)
            : base(sessionID, context, emitterONo, changeType)
        {
            // Stored as given, with no range check on the frequency.
            this.m_sampleRate = sampleRate;
        }
    }
    #endregion // Event handler argument classes
}
