/*
 * Declares a repeatable assembly attribute taking a name string; the empty constructor stores
 * nothing from it.
 */
namespace vc.cppcli.attributes.h
{
    using AttributeUsageAttribute = global::System.AttributeUsageAttribute;
    using AttributeTargets = global::System.AttributeTargets;
    
    [AttributeUsageAttribute(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : global::System.Attribute
    {
        public CppInlineNamespaceAttribute(string name)
        {
        }
    }
}
