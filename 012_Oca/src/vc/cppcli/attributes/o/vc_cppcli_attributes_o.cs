/*
 * Declares a repeatable assembly attribute that discards its name argument. It also declares two
 * empty classes, IsChar16_t and IsChar32_t, in vc.cppcli.modopts, with no fields and no-op
 * constructors.
 */
namespace vc.cppcli.attributes.o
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

namespace vc.cppcli.modopts
{
    internal class IsChar16_t
    {
        public IsChar16_t()
        {
        }
    }
    internal class IsChar32_t
    {
        public IsChar32_t()
        {
        }
    }
}
