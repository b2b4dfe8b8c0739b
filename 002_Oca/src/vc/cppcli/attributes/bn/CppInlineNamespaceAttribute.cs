/*
 * Defines an internal assembly-level attribute that AllowMultiple lets appear more than once.
 */
#pragma warning disable 1591

#region vc.cppcli.attributes.bn

namespace vc.cppcli.attributes.bn
{
    using System;

    [global::System.AttributeUsage(global::System.AttributeTargets.Assembly, AllowMultiple = true)]
    internal class CppInlineNamespaceAttribute : global::System.Attribute
    {
        /// <summary>
        /// The string argument is accepted but not kept.
        /// </summary>
        public CppInlineNamespaceAttribute(string arg0) { }
    }
}

#endregion

#pragma warning restore 1591
