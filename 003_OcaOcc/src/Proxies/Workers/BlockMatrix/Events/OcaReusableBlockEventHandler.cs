namespace Oca.Occ.Proxies.Workers.BlockMatrix.Events {
    using DataTypes;
    using DataTypes.BlockMatrix;
    using DataTypes.EventSubscription;
    using DataTypes.Framework;
    using HostInterface.Interfaces;
    using Ocf.Interfaces;
    using Proxies.Events;
    using Workers.Events;
    using System;

    /// <summary>
    /// Encapsulates the event handler for OcaReusableBlock specific events.
    /// </summary>
    public partial class OcaReusableBlockEventHandler :
        Workers.BlockMatrix.Events.OcaBlockEventHandler {
        /// <summary>
        /// Constructor to prevent direct construction of this class.
        /// </summary>
        protected OcaReusableBlockEventHandler() { }

        /// <summary>
        /// Create an OCA static subscriber on the controller and bind the callbacks.
        /// </summary>
        /// <param name="objectNumber">The object number of the event handler.</param>
        /// <param name="lockable">Indicates whether the event handler is lockable.</param>
        /// <param name="role">The role of the event handler.</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OcaReusableBlockEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role) :
            this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role) {
        }
    }
}
