/*
 * Converts raw ushort values to OcaUint16 one element at a time.
 */
namespace Oca.Occ.DataTypes.Helpers;

internal static partial class ArrayCasting
{
	private static OcaUint16 CastValue(ushort value)
	{
		return (OcaUint16)value;
	}
}
