
/*
 * Abstract service agent with only a protected constructor. An internal concrete subclass wraps an
 * existing native pointer, since the abstract type cannot be instantiated.
 */
namespace Ixdalin.Omneo
{
	using Oca;
	using Oca.Occ.ControlClasses.Agents;
	using Oca.Occ.DataTypes;

	public abstract partial class OmneoServiceAgent : OcaAgent
	{
		#region Constructors, destructors, and API service calls

		protected OmneoServiceAgent()
			: base()
		{
		}

		#endregion
	}

	internal class OmneoServiceAgentCastHelper : OmneoServiceAgent
	{
		internal unsafe OmneoServiceAgentCastHelper(OmneoServiceAgent_Native* native)
			: base(native)
		{
		}
	}
}
