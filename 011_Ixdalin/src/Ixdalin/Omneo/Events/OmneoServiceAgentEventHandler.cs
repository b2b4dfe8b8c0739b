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

    public partial class OmneoServiceAgentEventHandler : OcaAgentEventHandler
    {
#region events
        ///
        /// <replaces_original_docs />
        ///
        protected OmneoServiceAgentEventHandler()
            : base()
        {
        }

        ///
        /// <replaces_original_docs />
        ///
        [Obsolete("Use the constructor version that accepts an OCF host interface and director instance.")]
        public OmneoServiceAgentEventHandler(OcaONo objectNumber,
                                             OcaBoolean lockable,
                                             OcaString role)
            : this(OcfHostInterface.Instance, DirectorInstance.Director, objectNumber, lockable, role)
        {
        }
#endregion
    }
}
