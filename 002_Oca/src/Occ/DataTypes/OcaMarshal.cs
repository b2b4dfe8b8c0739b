/*
 * Abstract base implementing IOcaMarshal with no members of its own.
 */
namespace Oca.Occ.DataTypes
{
	public abstract class OcaMarshal : IOcaMarshal
	{
		protected OcaMarshal() { }
	}
}
