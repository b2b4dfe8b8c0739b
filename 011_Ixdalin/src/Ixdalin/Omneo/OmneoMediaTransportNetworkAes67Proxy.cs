using System;

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Managers;

    /// <summary>
    /// Proxy providing access the OMNEO media transport network AES67 manager object representation at the proxy host.
    /// </summary>
    /// <remarks>
    /// The %OmneoMediaTransportNetworkAes67Proxy class provides access, via means of C# methods,  the OMNEO media transport network AES67 manager object implemented at the device.
    /// </remarks>
    public partial class OmneoMediaTransportNetworkAes67Proxy : Oca.Aes67.Proxies.OcaMediaTransportNetworkAes67Proxy
    {
        #region Constructors
        /// <summary>
        /// Initializes a new proxy instance.
        /// </summary>
        /// <param name="controller">The command handler controller.</param>
        protected OmneoMediaTransportNetworkAes67Proxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller) { }

        /// <summary>
        /// Initializes a new proxy instance.
        /// </summary>
        /// <param name="sessionID">Session identifier that uniquely identifies the connection to the OCA device.</param>
        /// <param name="targetONo">Object number of the object to be accessed.</param>
        [System.ObsoleteAttribute("Use the constructor version that accepts a controller instance.")]
        public OmneoMediaTransportNetworkAes67Proxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) { }
        #endregion

    }
}
