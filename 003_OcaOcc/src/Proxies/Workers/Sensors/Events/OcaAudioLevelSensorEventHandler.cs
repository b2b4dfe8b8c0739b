
using System;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Event class that provides event arguments when law is changed on OCA audio level sensor.
    /// </summary>
    public sealed class OcaAudioLevelSensorLawChangedEventArgs : Proxies.Events.PropertyChangedEventArgs
    {
        #region Member Variables
        private DataTypes.Worker.OcaLevelMeterLaw m_law;
        #endregion

        #region Properties
        /// <summary>
        /// Provides access to the Law property.
        /// </summary>
        public DataTypes.Worker.OcaLevelMeterLaw Law
        {
            get { return m_law; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only the audio level sensor event handler creates these arguments; the law is copied
        /// once and then read-only.
        /// </summary>
        internal OcaAudioLevelSensorLawChangedEventArgs(DataTypes.Framework.OcaSessionID sessionID, DataTypes.OcaBlob context, DataTypes.Framework.OcaONo emitterONo, 
            DataTypes.Worker.OcaLevelMeterLaw law, DataTypes.EventSubscription.OcaPropertyChangeType changeType) : 
            base(sessionID, context, emitterONo, changeType)
        {
            m_law = law;
        }
        #endregion
    }

    /// <summary>
    /// Class that implements an OCA audio level sensor event handler.
    /// </summary>
    public partial class OcaAudioLevelSensorEventHandler : OcaLevelSensorEventHandler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected OcaAudioLevelSensorEventHandler() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objectNumber">Object number of this event handler.</param>
        /// <param name="lockable">Lockable flag of this event handler.</param>
        /// <param name="role">Role of this event handler.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaAudioLevelSensorEventHandler(DataTypes.Framework.OcaONo objectNumber,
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
        /// Event that is raised when the LawChanged event is received.
        /// </summary>
        public event EventHandler<OcaAudioLevelSensorLawChangedEventArgs> LawChanged;

        /// <summary>
        /// The native law enum is forwarded; OnLawChanged converts it and raises LawChanged.
        /// </summary>
        internal unsafe void InternalOnLawChanged(ushort sessionID, global::OcaBlob* context, uint emitterONo, global::OcaLevelMeterLaw law, global::OcaPropertyChangeType changeType)
        {
            OnLawChanged(sessionID, context, emitterONo, law, changeType);
        }
    }
}
