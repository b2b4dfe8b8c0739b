using System;

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Managers;

    /// <summary>
    /// Proxy providing access the OMNEO firmware manager object representation at the proxy host.
    /// </summary>
    /// <remarks>
    /// The %OmneoFirmwareManagerProxy class provides access, via means of C# methods,  the OMNEO firmware manager object implemented at the device.
    /// </remarks>
    public partial class OmneoFirmwareManagerProxy : OcaFirmwareManagerProxy
    {
        #region Constructors
        /// <summary>
        /// Initializes a new proxy instance.
        /// </summary>
        /// <param name="controller">The command handler controller.</param>
        protected OmneoFirmwareManagerProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller) { }

        /// <summary>
        /// Initializes a new proxy instance.
        /// </summary>
        /// <param name="sessionID">Session identifier that uniquely identifies the connection to the OCA device.</param>
        [System.ObsoleteAttribute("Use the constructor version that accepts a controller instance.")]
        public OmneoFirmwareManagerProxy(OcaSessionID sessionID)
            : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID) { }
        #endregion

    }
}
