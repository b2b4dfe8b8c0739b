/*
 * Assembly-level attribute that may repeat; its constructor takes one string and keeps nothing.
 */
namespace vc.cppcli.attributes.cr {
	using global::System;

	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : Attribute {

		public CppInlineNamespaceAttribute(string A_0) {
		}
	}
}
