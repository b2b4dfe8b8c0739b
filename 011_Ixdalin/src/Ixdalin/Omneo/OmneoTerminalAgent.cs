
/*
 * Abstract terminal agent with only a protected constructor. An internal concrete subclass wraps
 * an existing native pointer, since the abstract type cannot be instantiated.
 */
namespace Ixdalin.Omneo
{
	using Oca;
	using Oca.Occ.ControlClasses.Agents;
	using Oca.Occ.DataTypes;

	public abstract partial class OmneoTerminalAgent : OcaAgent
	{
		#region Constructors, destructors, and API service calls

		protected OmneoTerminalAgent()
			: base()
		{
		}

		#endregion
	}

	internal class OmneoTerminalAgentCastHelper : OmneoTerminalAgent
	{
		internal unsafe OmneoTerminalAgentCastHelper(OmneoTerminalAgent_Native* native)
			: base(native)
		{
		}
	}
}
