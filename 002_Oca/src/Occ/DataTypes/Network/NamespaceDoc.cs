/*
 * Declares an empty namespace and two identical internal, repeatable assembly attributes, told
 * apart only by their enclosing namespaces.
 */
using System;

namespace Oca.Occ.DataTypes.Network
{
}

namespace vc.cppcli.attributes.al
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        /// <summary>
        /// The name argument is discarded, so nothing is stored.
        /// </summary>
        public CppInlineNamespaceAttribute(string name)
        {
        }
    }
}

namespace vc.cppcli.attributes.cs
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string name)
        {
        }
    }
}
