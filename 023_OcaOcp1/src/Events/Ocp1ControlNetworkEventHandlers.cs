using System;

namespace Oca.Ocp1.Events
{
    using Oca.Occ.Proxies.Networks.Events;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes;
    using Oca.Ocf.Interfaces;
    #region OCA 1 Control Network Event Handlers

    /// <summary>
    /// Event handler class for Ocp1TcpControlNetwork object.
    /// </summary>
    public partial class Ocp1TcpControlNetworkEventHandler
        : OcaControlNetworkEventHandler
    {
        #region Public Properties

        #endregion Properties

        /// <summary>
        /// Constructs the event handler base with the specified parameters.
        /// </summary>
        /// <param name="objectNumber">Object number</param>
        /// <param name="lockable">Lockable flag (reflecting the value of the Lockable property of the object's manager)</param>
        /// <param name="role">Role</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public Ocp1TcpControlNetworkEventHandler
        (
            OcaONo objectNumber,
            OcaBoolean lockable,
            OcaString role
        ) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
            //
        }
        #region Protected Constructor(s)
        /// <summary>
        /// Creates a new instance of <see cref="Ocp1TcpControlNetworkEventHandler"/>.
        /// </summary>
        protected Ocp1TcpControlNetworkEventHandler()
        {
            //
        }
        #endregion
    }

    /// <summary>
    /// Event handler class for Ocp1UdpControlNetwork object.
    /// </summary>
    public partial class Ocp1UdpControlNetworkEventHandler
        : OcaControlNetworkEventHandler
    {
        #region Public Properties

        #endregion Properties

        /// <summary>
        /// Constructs the event handler base with the specified parameters.
        /// </summary>
        /// <param name="objectNumber">Object number</param>
        /// <param name="lockable">Lockable flag (reflecting the value of the Lockable property of the object's manager)</param>
        /// <param name="role">Role</param>
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public Ocp1UdpControlNetworkEventHandler
        (
            OcaONo objectNumber,
            OcaBoolean lockable,
            OcaString role
        ) : this(Oca.HostInterface.Interfaces.OcfHostInterface.Instance, Oca.Ocf.Interfaces.DirectorInstance.Director, objectNumber, lockable, role)
        {
            //
        }
        #region Protected Constructor(s)
        /// <summary>
        /// Creates a new instance of <see cref="Ocp1UdpControlNetworkEventHandler"/>.
        /// </summary>
        protected Ocp1UdpControlNetworkEventHandler()
        {
            //
        }
        #endregion
    }

    #endregion OCA 1 Control Network Event Handlers
}
