using System;

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Agents;

    /// <summary>
    /// Proxy providing access the OMNEO Ixlato media clock agent object representation at the proxy host.
    /// </summary>
    /// <remarks>
    /// The %OmneoIxlatoMediaClockProxy class provides access, via means of C# methods,  the OMNEO Ixlato media clock agent object implemented at the device.
    /// </remarks>
    public partial class OmneoIxlatoMediaClockProxy : OcaMediaClockProxy
    {
        #region Constructors
        /// <summary>
        /// Initializes a new proxy instance.
        /// </summary>
        /// <param name="controller">The command handler controller.</param>
        protected OmneoIxlatoMediaClockProxy(Oca.Ocf.Interfaces.IOcaCommandHandlerController controller)
            : base(controller) { }

        /// <summary>
        /// Initializes a new proxy instance.
        /// </summary>
        /// <param name="sessionID">Session identifier that uniquely identifies the connection to the OCA device.</param>
        /// <param name="targetONo">Object number of the object to be accessed.</param>
        [System.ObsoleteAttribute("Use the constructor version that accepts a controller instance.")]
        public OmneoIxlatoMediaClockProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(Oca.Ocf.Interfaces.DirectorInstance.Director.CommandHandlerController, sessionID, targetONo) { }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sets the subdomainName property
        /// </summary>
        public unsafe OcaStatus SetSubdomainName(OcaString subdomainName)
        {
            // A null name is rejected before any native pointer is taken from it.
            if (null == subdomainName) { throw new System.ArgumentNullException("subdomainName"); }  
            // The native pointer refers to memory owned by the managed OcaString wrapper.
            global::OcaStatus retVal = global::NativeMethods.IxlatoMediaClockSetSubdomainName((global::OmneoIxlatoMediaClockProxy*)base.Native, (global::OcaString*)subdomainName.op_Implicit());
            // Keeps the wrapper alive for the whole native call, so the string memory cannot be
            // released while it is being read.
            GC.KeepAlive(subdomainName);
            // Keeps this proxy reachable while the native object is in use.
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }

        /// <summary>
        /// Completes an asynchronous SetSubdomainName call.
        /// </summary>
        /// <param name="handle">Handle from the initial method call.</param>
        /// <returns>Status of the method call.</returns>
        public unsafe OcaStatus EndSetSubdomainName(OcaUint32 handle)
        {
            // Completes the call whose handle was returned when the subdomain name set was
            // started.
            global::OcaStatus retVal = global::NativeMethods.IxlatoMediaClockEndSetSubdomainName((global::OmneoIxlatoMediaClockProxy*)base.Native, (uint)handle);
            GC.KeepAlive(this);
            return (OcaStatus)retVal;
        }
        #endregion

    }
}
