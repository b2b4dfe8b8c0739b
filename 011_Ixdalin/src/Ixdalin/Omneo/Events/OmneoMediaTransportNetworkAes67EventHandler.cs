using System;

namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Managers.Events;

    /// <summary>
    /// Represents an event handler for the manager class.  The event handler processes the events used
    /// by all classes that derive from the manager class.
    /// </summary>
    /// <remarks>
    /// This class serves as the base class for the OMNEO media transport network AES67 manager event handler.
    /// </remarks>
    public partial class OmneoMediaTransportNetworkAes67EventHandler : Oca.Aes67.Proxies.Events.OcaMediaTransportNetworkAes67EventHandler
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the OmneoMediaTransportNetworkAes67EventHandler class.
        /// This constructor is available for subclass use only.
        /// </summary>
        protected OmneoMediaTransportNetworkAes67EventHandler()
            : base() { }

        /// <summary>
        /// Initializes a new instance of the OmneoMediaTransportNetworkAes67EventHandler class.
        /// </summary>
        /// <param name="objectNumber">Object number of the object.</param>
        /// <param name="lockable">Determines whether the object (and its contained objects) are lockable.</param>
        /// <param name="role">Role of the object.</param>
        [System.ObsoleteAttribute("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoMediaTransportNetworkAes67EventHandler(OcaONo objectNumber, OcaBoolean lockable, OcaString role)
            : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role) { }
        #endregion

    }
}
