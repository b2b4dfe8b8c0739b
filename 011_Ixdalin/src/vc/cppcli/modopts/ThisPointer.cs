/*
 * Declares an internal class holding nothing but an empty constructor.
 */
namespace vc.cppcli.modopts
{
	internal class ThisPointer
	{
		public ThisPointer()
		{
		}
	}
}
