/*
 * Declares an assembly attribute that may be applied repeatedly; its constructor takes a name and
 * keeps none of it.
 */
namespace vc.cppcli.attributes.p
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
