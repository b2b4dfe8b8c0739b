/*
 * Attribute allowed several times on an assembly; the string passed to its constructor is not
 * stored.
 */
namespace vc.cppcli.attributes.k
{
    [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : global::System.Attribute
    {
        public CppInlineNamespaceAttribute(string A_0)
        {
        }
    }
}
