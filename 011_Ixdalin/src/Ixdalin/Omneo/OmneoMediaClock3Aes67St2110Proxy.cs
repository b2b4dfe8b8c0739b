using System;

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Agents;

    /// <summary>
    /// Proxy providing access the OMNEO media clock 3 AES67/ST2110 agent object representation at the proxy host.
    /// </summary>
    /// <remarks>
    /// The %OmneoMediaClock3Aes67St2110Proxy class provides access, via means of C# methods,  the OMNEO media clock 3 AES67/ST2110 agent object implemented at the device.
    /// </remarks>
    public partial class OmneoMediaClock3Aes67St2110Proxy : OcaMediaClock3Proxy
    {
        #region Constructors
        /// <summary>
        /// Initializes a new proxy instance.
        /// </summary>
        /// <param name="controller">The command handler controller.</param>
        protected OmneoMediaClock3Aes67St2110Proxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller) { }

        /// <summary>
        /// Initializes a new proxy instance.
        /// </summary>
        /// <param name="sessionID">Session identifier that uniquely identifies the connection to the OCA device.</param>
        /// <param name="targetONo">Object number of the object to be accessed.</param>
        [System.ObsoleteAttribute("Use the constructor version that accepts a controller instance.")]
        public OmneoMediaClock3Aes67St2110Proxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) { }
        #endregion

    }
}
