/*
 * Assembly-level, multi-use attribute whose constructor receives a name string and leaves it
 * unused.
 */
namespace vc.cppcli.attributes.l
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
