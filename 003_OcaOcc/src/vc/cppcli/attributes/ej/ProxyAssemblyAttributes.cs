// //////////////////////////////////////
// C++ specific attributes
// //////////////////////////////////////

namespace vc.cppcli.attributes.ej
{
	/// <summary>
	/// Allowed only on an assembly, and any number of times, so one assembly can carry several of
	/// these with different names.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : System.Attribute
	{
		/// <summary>
		/// The name is taken but not stored, and no property exposes it, so it can be read back
		/// only from the constructor argument in metadata.
		/// </summary>
		public CppInlineNamespaceAttribute(string name)
		{
		}
	}
}

namespace vc.cppcli.attributes.fy
{
	/// <summary>
	/// Same shape as the ej class but a separate type, so a lookup for one type does not find uses
	/// of the other.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : System.Attribute
	{
		public CppInlineNamespaceAttribute(string name)
		{
		}
	}
}

namespace vc.cppcli.attributes.fb
{
	[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : System.Attribute
	{
		public CppInlineNamespaceAttribute(string name)
		{
		}
	}
}

namespace vc.cppcli.attributes.ge
{
	[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : System.Attribute
	{
		public CppInlineNamespaceAttribute(string name)
		{
		}
	}
}

namespace vc.cppcli.attributes.ai
{
	[System.AttributeUsage(System.AttributeTargets.Assembly, AllowMultiple = true)]
	internal class CppInlineNamespaceAttribute : System.Attribute
	{
		public CppInlineNamespaceAttribute(string name)
		{
		}
	}
}
