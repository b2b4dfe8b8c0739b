/*
 * Internal attribute allowed only on assemblies, and more than once; the constructor's string
 * argument is accepted but not stored.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace vc.cppcli.attributes.at
{
    [AttributeUsage( AttributeTargets.Assembly, AllowMultiple = true )]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute( string arg ) { }
    }
}
