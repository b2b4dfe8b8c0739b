using System;
using System.Runtime.Serialization;

namespace Oca.Occ.ConstructionParameters.Agents
{
    /// <summary>Base of the agents' construction parameters; adds no fields of its own.</summary>
    [Serializable]
    public abstract class OcaAgentConstructionParameters : OcaRootConstructionParameters
    {
        protected OcaAgentConstructionParameters()
        {
        }

        protected OcaAgentConstructionParameters(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
