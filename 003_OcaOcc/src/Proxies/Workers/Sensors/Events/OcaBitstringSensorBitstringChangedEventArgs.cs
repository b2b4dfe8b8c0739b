

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Event class that provides event arguments when bitstring is changd on OCA bitstring sensor.
    /// </summary>
    public sealed class OcaBitstringSensorBitstringChangedEventArgs : Proxies.Events.PropertyChangedEventArgs
    {
        #region Member Variables
        private DataTypes.OcaBitstring m_bitstring;
        #endregion

        #region Properties
        /// <summary>
        /// Provides access to the Bitstring property.
        /// </summary>
        public DataTypes.OcaBitstring Bitstring
        {
            get { return m_bitstring; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only the event handler creates these arguments; the bitstring is stored as given, with
        /// no copy.
        /// </summary>
        internal OcaBitstringSensorBitstringChangedEventArgs(DataTypes.Framework.OcaSessionID sessionID, DataTypes.OcaBlob context, DataTypes.Framework.OcaONo emitterONo, 
            DataTypes.OcaBitstring bitstring, DataTypes.EventSubscription.OcaPropertyChangeType changeType) : 
            base(sessionID, context, emitterONo, changeType)
        {
            m_bitstring = bitstring;
        }
        #endregion
    }
}
