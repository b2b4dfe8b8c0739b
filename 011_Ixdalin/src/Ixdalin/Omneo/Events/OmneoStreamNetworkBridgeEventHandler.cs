using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;




namespace Ixdalin.Omneo.Events
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Agents.Events;
    using Oca.Occ.Proxies.Events;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;

    public partial class OmneoStreamNetworkBridgeEventHandler : OcaStreamNetworkEventHandler
    {
#region events
        ///
        /// <replaces_original_docs />
        ///
        protected OmneoStreamNetworkBridgeEventHandler()
            : base()
        {
        }

        ///
        /// <replaces_original_docs />
        ///
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoStreamNetworkBridgeEventHandler(OcaONo objectNumber,
                                                    OcaBoolean lockable,
                                                    OcaString role)
            : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }
#endregion
    }
}
