using System;

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Agents;

    /// <summary>
    /// Proxy providing access the OMNEO bridge agent object representation at the proxy host.
    /// </summary>
    /// <remarks>
    /// The %OmneoBridgeAgentProxy class provides access, via means of C# methods,  the OMNEO bridge agent object implemented at the device.
    /// </remarks>
    public partial class OmneoBridgeAgentProxy : OcaAgentProxy
    {
        #region Constructors
        /// <summary>
        /// Initializes a new proxy instance.
        /// </summary>
        /// <param name="controller">The command handler controller.</param>
        protected OmneoBridgeAgentProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller) { }

        /// <summary>
        /// Initializes a new proxy instance.
        /// </summary>
        /// <param name="sessionID">Session identifier that uniquely identifies the connection to the OCA device.</param>
        [System.ObsoleteAttribute("Use the constructor version that accepts a controller instance.")]
        public OmneoBridgeAgentProxy(OcaSessionID sessionID)
            : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID) { }
        #endregion

        #region Public Methods

        /// <summary>
        /// Completes an asynchronous SetRemoteBridges call.
        /// </summary>
        /// <param name="handle">Handle from the initial method call.</param>
        /// <returns>Status of the method call.</returns>
        public unsafe OcaStatus EndSetRemoteBridges(OcaUint32 handle)
        {
            // Completes the call whose handle was returned when SetRemoteBridges was started; the
            // handle is passed through as a uint.
            global::OcaStatus retVal = global::NativeMethods.BridgeAgentEndSetRemoteBridges((global::OmneoBridgeAgentProxy*)base.Native, (uint)handle);
            // Keeps this proxy reachable until the native call has returned.
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }
        #endregion

    }
}
