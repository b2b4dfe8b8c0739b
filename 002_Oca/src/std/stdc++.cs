/*
 * Declares a 16-byte opaque layout for a native std::exception_ptr. Its only behaviour is a
 * Destroy hook that passes the address to Module1.__ExceptionPtrDestroy.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using vc.cppcli.attributes.bw;
using Oca.Occ.DataTypes.Helpers;

namespace std
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size=16)]
	internal struct exception_ptr
	{
		[SpecialName]
		public unsafe static void Destroy(exception_ptr* pointer)
		{
			Module1.__ExceptionPtrDestroy((void*)pointer);
		}

		/// <summary>
		/// Gives the struct its 16-byte storage. No managed member reads or writes this field.
		/// </summary>
		private long m_storage;
	}
}

namespace vc.cppcli.attributes.bw
{
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
	internal class CppInlineNamespaceAttribute : Attribute
	{
		public CppInlineNamespaceAttribute(string name)
			: base()
		{
		}
	}
}
