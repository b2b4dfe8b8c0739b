
using System;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Event class that provides event arguments when OCA sensor includes reading state.
    /// </summary>
    public sealed class OcaSensorReadingStateChangedEventArgs : Proxies.Events.PropertyChangedEventArgs
    {
        #region Member Variables
        private DataTypes.Worker.OcaSensorReadingState m_readingState;
        #endregion

        #region Properties
        /// <summary>
        /// Provides access to the Reading State property.
        /// </summary>
        public DataTypes.Worker.OcaSensorReadingState ReadingState
        {
            get { return m_readingState; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only the event handler creates these arguments; the reading state is copied once and
        /// then read-only.
        /// </summary>
        internal OcaSensorReadingStateChangedEventArgs(DataTypes.Framework.OcaSessionID sessionID, DataTypes.OcaBlob context, DataTypes.Framework.OcaONo emitterONo, 
            DataTypes.Worker.OcaSensorReadingState readingState, DataTypes.EventSubscription.OcaPropertyChangeType changeType) : 
            base(sessionID, context, emitterONo, changeType)
        {
            m_readingState = readingState;
        }
        #endregion
    }

    /// <summary>
    /// Class that implements an OCA sensor event handler.
    /// </summary>
    public partial class OcaSensorEventHandler : Workers.Events.OcaWorkerEventHandler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected OcaSensorEventHandler() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objectNumber">Object number of this event handler.</param>
        /// <param name="lockable">Lockable flag of this event handler.</param>
        /// <param name="role">Role of this event handler.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaSensorEventHandler(DataTypes.Framework.OcaONo objectNumber,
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
        /// Event that is raised when the ReadingStateChanged event is received.
        /// </summary>
        public event EventHandler<OcaSensorReadingStateChangedEventArgs> ReadingStateChanged;

        /// <summary>
        /// The native reading state enum is forwarded unchanged; OnReadingStateChanged maps it to
        /// the managed type and raises ReadingStateChanged.
        /// </summary>
        internal unsafe void InternalOnReadingStateChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaSensorReadingState readingState, global::OcaPropertyChangeType changeType)
        {
            OnReadingStateChanged(sessionID, context, emitterONo, readingState, changeType);
        }
    }
}
