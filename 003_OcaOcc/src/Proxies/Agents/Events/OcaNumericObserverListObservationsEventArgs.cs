using System.Collections.ObjectModel;
using System.Linq;
namespace Oca.Occ.Proxies.Agents.Events
{
    using Oca.Occ.DataTypes.Agent;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;
    using Oca.Occ.Proxies.Events;
    using Oca.Occ.DataTypes;
    /// <summary>
    /// This event occurs whenever there is observation data available. This data contains all observations since the most recently received observations event. As such, new processing setpoints are guaranteed to take effect on subsequent observation data, i.e. already existing observations are never re-reported. No historical data is reported - only data collected from the time of observation collection and beyond. Severely spammy, especially if the period is set to some low value (e.g. 10ms).
    /// </summary>
    /// <see cref="Oca.Occ.DataTypes.Framework.OcaEventDescriptorDefines.OcaED_observations">OcaED_observations::OcaED_observations</see>
    public sealed class OcaNumericObserverListObservationsEventArgs : OcaEventArgs
    {
        /// <summary>
        /// Derives from OcaEventArgs rather than PropertyChangedEventArgs, so observation events
        /// carry no change type.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.OcaFloat64> m_readings;

        /// <summary>
        /// Observation data. This is the extraction of properties listed in ObservedProperties (&gt; 0 of them), in bound sequence index order.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.OcaFloat64> Readings { get { return m_readings; } }

        /// <summary>
        /// Initialize Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListObservationsEventArgs instance.
        /// </summary>
        /// <param name="sessionID">the ID of the session associated with the event.</param>
        /// <param name="context">Context associated with event subscription. Set in Subscribe method.</param>
        /// <param name="emitterONo">ONo of the object which emitted the event.</param>
        /// <param name="readings">See <see cref="Oca.Occ.Proxies.Agents.Events.OcaNumericObserverListObservationsEventArgs.Readings">Readings property</see></param>
        internal OcaNumericObserverListObservationsEventArgs(
            Oca.Occ.DataTypes.Framework.OcaSessionID  sessionID,
            Oca.Occ.DataTypes.OcaBlob context,
            Oca.Occ.DataTypes.Framework.OcaONo  emitterONo,
            System.Collections.ObjectModel.ReadOnlyCollection<Oca.Occ.DataTypes.OcaFloat64>  readings) :  base(sessionID, context, emitterONo)
        {
            // Stored as given; with one reading per observed property in bound order, two observed
            // properties give Readings[0] for the first and Readings[1] for the second.
            m_readings = readings;

        }
    }
}
