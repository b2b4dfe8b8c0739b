/*
 * Declares an empty namespace and an internal assembly attribute that can be applied repeatedly.
 */
using System;

namespace Oca.Occ.DataTypes.Network
{
}

namespace vc.cppcli.attributes.ck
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
