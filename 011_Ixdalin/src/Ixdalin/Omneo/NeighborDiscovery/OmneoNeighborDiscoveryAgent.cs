/*
 * Adds native initialize and shutdown calls for a neighbor discovery agent on top of OcaAgent,
 * passing the inherited Native handle and returning the native OcaBoolean result.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using static OccHelpers;

namespace Ixdalin.Omneo.NeighborDiscovery
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.ControlClasses.Agents;

    /// <summary>
    /// See class declaration.
    /// </summary>
    public class OmneoNeighborDiscoveryAgent : OcaAgent
    {
        /// <summary>
        /// The constructor is protected, so only derived classes can create an instance.
        /// </summary>
        protected OmneoNeighborDiscoveryAgent()
        {
        }

        #region Public Methods

        unsafe public OcaBoolean Initialize()
        {
            OcaBoolean value = OmneoNeighborDiscoveryAgent_Initialize(Native);
            // This keeps the agent reachable until the native call has returned.
            GC.KeepAlive(this);
            return value;
        }

        unsafe public OcaBoolean Shutdown()
        {
            OcaBoolean value = OmneoNeighborDiscoveryAgent_Shutdown(Native);
            GC.KeepAlive(this);
            return value;
        }

        #endregion Public Methods
    }
}
