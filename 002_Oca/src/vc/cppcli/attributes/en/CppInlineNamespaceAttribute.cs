/*
 * Internal assembly-only attribute; AllowMultiple lets one assembly carry several copies.
 */
#pragma warning disable 1591

#region vc.cppcli.attributes.en

namespace vc.cppcli.attributes.en
{
    using System;

    [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : global::System.Attribute
    {
        /// <summary>
        /// Nothing is stored from the string argument.
        /// </summary>
        public CppInlineNamespaceAttribute(string arg0) { }
    }
}

#endregion

#pragma warning restore 1591
