namespace Oca.Ocp1
{
    using System;
    using Oca.Occ.Proxies.Agents;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;

    #region OCA 1 UDP Network Proxies

    /// <summary>
    /// Proxy class for <see cref="Ocp1UdpNetwork"/>.
    /// </summary>
    public partial class Ocp1UdpNetworkProxy
        : OcaNetworkProxy
    {
        #region Surcharged Constructors
        /// <summary>
        /// Constructs a control abstraction with specified session ID number and a target object number.
        /// </summary>
        /// <param name="sessionID">Session ID number</param>
        /// <param name="targetONo">Target object number</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public Ocp1UdpNetworkProxy(OcaSessionID sessionID, OcaONo targetONo) 
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
            //
        }
        #endregion

        #region Protected Constructors
        /// <summary>
        /// Creates a new instance of <see cref="Ocp1UdpNetworkProxy"/>.
        /// </summary>
        /// <param name="controller">Controller instance</param>
        protected Ocp1UdpNetworkProxy(IOcaCommandHandlerController controller) : base(controller)
        {
            //
        }
        #endregion
    }

    #endregion OCA 1 UDP Network Proxies
}
