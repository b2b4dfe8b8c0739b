/*
 * Defines a repeatable assembly attribute whose constructor ignores its string argument.
 */
namespace vc.cppcli.attributes.av
{
	[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : System.Attribute
	{
		public CppInlineNamespaceAttribute(string A_0)
		{
		}
	}
}
