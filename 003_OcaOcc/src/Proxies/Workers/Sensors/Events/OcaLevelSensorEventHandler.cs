
using System;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Event class that provides event arguments when reading on an OCA level sensor has changed.
    /// </summary>
    public sealed class OcaLevelSensorReadingChangedEventArgs : Proxies.Events.PropertyChangedEventArgs
    {
        #region Member Variables
        private DataTypes.Worker.OcaDB m_reading;
        #endregion

        #region Properties
        /// <summary>
        /// Provides access to the Reading property.
        /// </summary>
        public DataTypes.Worker.OcaDB Reading
        {
            get { return m_reading; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only the level sensor event handler constructs these arguments; the reading in dB is
        /// fixed at creation.
        /// </summary>
        internal OcaLevelSensorReadingChangedEventArgs(DataTypes.Framework.OcaSessionID sessionID, DataTypes.OcaBlob context, DataTypes.Framework.OcaONo emitterONo, 
            DataTypes.Worker.OcaDB reading, DataTypes.EventSubscription.OcaPropertyChangeType changeType) : 
            base(sessionID, context, emitterONo, changeType)
        {
            m_reading = reading;
        }
        #endregion
    }

    /// <summary>
    /// Class that implements an OCA level sensor event handler.
    /// </summary>
    public partial class OcaLevelSensorEventHandler : OcaSensorEventHandler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected OcaLevelSensorEventHandler() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objectNumber">Object number of this event handler.</param>
        /// <param name="lockable">Lockable flag of this event handler.</param>
        /// <param name="role">Role of this event handler.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaLevelSensorEventHandler(DataTypes.Framework.OcaONo objectNumber,
            DataTypes.OcaBoolean lockable,
            DataTypes.OcaString role)
            : this(HostInterface.Interfaces.OcfHostInterface.Instance,
                  Ocf.Interfaces.DirectorInstance.Director,
                  objectNumber,
                  lockable,
                  role)
        {
        }

        /// <summary>
        /// Event that is raised when the ReadingChanged event is received.
        /// </summary>
        public event EventHandler<OcaLevelSensorReadingChangedEventArgs> ReadingChanged;

        /// <summary>
        /// The reading arrives as a raw float and becomes an OcaDB inside OnReadingChanged.
        /// </summary>
        internal unsafe void InternalOnReadingChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, float reading, global::OcaPropertyChangeType changeType)
        {
            OnReadingChanged(sessionID, context, emitterONo, reading, changeType);
        }
    }
}
