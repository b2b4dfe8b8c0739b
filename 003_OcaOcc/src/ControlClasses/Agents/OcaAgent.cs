/*
 * Abstract agent base that only forwards construction to OcaRoot, either wrapping a native agent
 * pointer or not.
 */
namespace Oca.Occ.ControlClasses.Agents
{
    using Oca.Occ.ControlClasses.Workers.BlockMatrix;
    public abstract unsafe partial class OcaAgent : OcaRoot, IOcaBlockObject
    {
        private protected unsafe OcaAgent(global::OcaAgent* native) : base((global::OcaRoot*)native)
        {
        }

        protected OcaAgent()
        {
        }

    }
}
