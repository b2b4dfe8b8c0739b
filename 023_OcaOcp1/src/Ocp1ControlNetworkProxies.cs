using System;

namespace Oca.Ocp1
{
    using Oca.Occ.Proxies.Networks;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies;
    using Oca.Ocf.Interfaces;
    #region OCA 1 Control Network Proxies

    /// <summary>
    /// Proxy class for <see cref="Oca.Occ.ControlClasses.Networks.OcaControlNetwork"/>.
    /// </summary>
    public partial class Ocp1TcpControlNetworkProxy
        : OcaControlNetworkProxy
    {
        #region Surcharged Constructors
        /// <summary>
        /// Constructs a control abstraction with specified session ID number and a target object number.
        /// </summary>
        /// <param name="sessionID">Session ID number</param>
        /// <param name="targetONo">Target object number</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public Ocp1TcpControlNetworkProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
            //
        }
        #endregion

        #region Protected Constructors
        /// <summary>
        /// Creates a new instance of <see cref="Ocp1TcpControlNetworkProxy"/>.
        /// </summary>
        /// <param name="controller">Controller instance</param>
        protected Ocp1TcpControlNetworkProxy(IOcaCommandHandlerController controller) : base(controller)
        {
            //
        }
        #endregion
    }

    /// <summary>
    /// Proxy class for <see cref="Ocp1UdpControlNetwork"/>.
    /// </summary>
    public partial class Ocp1UdpControlNetworkProxy
        : OcaControlNetworkProxy
    {
        #region Public Properties

        #endregion Public Properties

        #region Surcharged Constructors
        /// <summary>
        /// Constructs a control abstraction with specified session ID number and a target object number.
        /// </summary>
        /// <param name="sessionID">Session ID number</param>
        /// <param name="targetONo">Target object number</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public Ocp1UdpControlNetworkProxy(OcaSessionID sessionID, OcaONo targetONo) 
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
            //
        }
        #endregion

        #region Protected Constructors
        /// <summary>
        /// Creates a new instance of <see cref="Ocp1UdpControlNetworkProxy"/>.
        /// </summary>
        /// <param name="controller">Controller instance</param>
        protected Ocp1UdpControlNetworkProxy(IOcaCommandHandlerController controller) : base(controller)
        {
            //
        }
        #endregion
    }

    #endregion OCA 1 Control Network Proxies
}
