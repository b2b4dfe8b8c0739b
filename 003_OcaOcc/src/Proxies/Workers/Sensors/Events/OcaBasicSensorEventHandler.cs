
using System;

namespace Oca.Occ.Proxies.Workers.Sensors.Events
{
    using Oca.Occ.Proxies.Events;
    /// <summary>
    /// Class that implements an OCA basic sensor event handler.
    /// </summary>
    public partial class OcaBasicSensorEventHandler : OcaSensorEventHandler
    {
        /// <summary>
        /// Constructor
        /// </summary>
        protected OcaBasicSensorEventHandler() { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objectNumber">Object number of this event handler.</param>
        /// <param name="lockable">Lockable flag of this event handler.</param>
        /// <param name="role">Role of this event handler.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaBasicSensorEventHandler(DataTypes.Framework.OcaONo objectNumber,
            DataTypes.OcaBoolean lockable,
            DataTypes.OcaString role)
            : this(HostInterface.Interfaces.OcfHostInterface.Instance,
                  Ocf.Interfaces.DirectorInstance.Director,
                  objectNumber,
                  lockable,
                  role)
        {
        }
    }
}
