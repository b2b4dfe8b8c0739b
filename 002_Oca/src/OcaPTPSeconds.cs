/*
 * Declares a 16-byte opaque layout for the native object that the managed Clocking.OcaPTPSeconds
 * class holds by pointer. Destroy runs Module1.fja on it, which is the routine that class's
 * ReleaseNative calls before it deletes the 16 bytes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using vc.cppcli.attributes.bu;
using Oca.Occ.DataTypes.Helpers;

[StructLayout(LayoutKind.Sequential, Size=16)]
[NativeCppClass]
[CLSCompliant(false)]
public struct OcaPTPSeconds
{
	[SpecialName]
	public unsafe static void Destroy(OcaPTPSeconds* native)
	{
		Module1.fja(native);
	}

	private long m_storage;
}

namespace vc.cppcli.attributes.bu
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
