namespace Oca.Ocp1
{
    using Oca.Occ.Proxies;
    using Oca.Occ.Proxies.Agents;
    using Oca.Occ.DataTypes.Framework;
    using System;
    using Oca.Ocf.Interfaces;

    #region OCA 1 Network Proxies

    /// <summary>
    /// Proxy class for <see cref="Oca.Occ.ControlClasses.Agents.OcaNetwork"/>.
    /// </summary>
    public partial class Ocp1NetworkProxy
        : OcaNetworkProxy
    {
        #region Surcharged Constructors
        /// <summary>
        /// Constructs a control abstraction with specified session ID number and a target object number.
        /// </summary>
        /// <param name="sessionID">Session ID number</param>
        /// <param name="targetONo">Target object number</param>
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public Ocp1NetworkProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
            //
        }
        #endregion Surcharged Constructors

        #region Protected Constructors
        /// <summary>
        /// Protected constructor that can be invoked from derived classes.
        /// </summary>
        /// <param name="controller">Controller instance</param>
        protected Ocp1NetworkProxy
        (
            IOcaCommandHandlerController controller
        )
            : base(controller)
        {
            //
        }
        #endregion Protected Constructors

    }

    #endregion OCA 1 Network Proxies
}
