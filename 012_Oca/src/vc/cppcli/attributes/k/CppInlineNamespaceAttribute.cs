/*
 * Defines an assembly attribute usable multiple times; the name passed in is not stored or
 * checked.
 */
namespace vc.cppcli.attributes.k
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
