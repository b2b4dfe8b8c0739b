/*
 * Assembly-level attribute that may be applied several times; the constructor ignores its string
 * argument.
 */
namespace vc.cppcli.attributes.e
{
    [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : global::System.Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}
