/*
 * Declares a repeatable assembly attribute whose constructor ignores its name argument. It also
 * declares three empty marker classes, IsChar8_t, IsChar16_t and IsChar32_t, in
 * vc.cppcli.modopts.n. None of these types holds any state, and every constructor does nothing.
 */
namespace vc.cppcli.attributes.n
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

namespace vc.cppcli.modopts.n
{
    internal class IsChar8_t
    {
        public IsChar8_t()
        {
        }
    }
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
