using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;




namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.EventSubscription;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies;
    using Oca.Occ.Proxies.Agents;
    using Oca.Occ.Proxies.Agents.Events;
    using Oca.Occ.Proxies.Events;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;

    public partial class OmneoServiceAgentProxy : OcaAgentProxy
    {
        ///
        /// <replaces_original_docs />
        ///
        [Obsolete("Use the constructor version that accepts a controller instance.")]
        public OmneoServiceAgentProxy(OcaSessionID sessionID, OcaONo targetONo)
            : this(DirectorInstance.Director.CommandHandlerController, sessionID, targetONo)
        {
        }

#region events
        ///
        /// <replaces_original_docs />
        ///
        protected OmneoServiceAgentProxy(IOcaCommandHandlerController controller)
            : base(controller)
        {
        }
#endregion
    }
}
