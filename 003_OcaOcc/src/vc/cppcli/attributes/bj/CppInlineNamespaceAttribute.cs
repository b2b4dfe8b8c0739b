namespace vc.cppcli.attributes.bj {
	using System;

	/// <summary>
	///   indicate namespace that needs to be exposed inline to C++/CLI .h files.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : Attribute {
		/// <summary>
		/// The name is accepted but not stored; the attribute serves only as a marker read by
		/// tools.
		/// </summary>
		public CppInlineNamespaceAttribute(String name) {
		}
	}
}
