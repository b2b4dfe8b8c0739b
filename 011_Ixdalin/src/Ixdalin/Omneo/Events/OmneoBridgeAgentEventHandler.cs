using System;

namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Agents.Events;

    /// <summary>
    /// Represents an event handler for the agent class.  The event handler processes the events used
    /// by all classes that derive from the agent class.
    /// </summary>
    /// <remarks>
    /// This class serves as the base class for the OMNEO bridge agent event handler.
    /// </remarks>
    public partial class OmneoBridgeAgentEventHandler : OcaAgentEventHandler
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the OmneoBridgeAgentEventHandler class.
        /// This constructor is available for subclass use only.
        /// </summary>
        protected OmneoBridgeAgentEventHandler()
            : base() { }

        /// <summary>
        /// Initializes a new instance of the OmneoBridgeAgentEventHandler class.
        /// </summary>
        /// <param name="objectNumber">Object number of the object.</param>
        /// <param name="lockable">Determines whether the object (and its contained objects) is lockable.</param>
        /// <param name="role">Role of the object.</param>
        [System.ObsoleteAttribute("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoBridgeAgentEventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role) { }
        #endregion

    }
}
