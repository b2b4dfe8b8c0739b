/*
 * Opaque 16-byte value whose only operation, Destroy, passes a pointer to it straight to the
 * native NativeHandle2_destroy function.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static Oca.Occ.Proxies.Methods;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[CLSCompliant(false)]
public unsafe struct NativeHandle2
{
	private long m_value;

	public static void Destroy(NativeHandle2* handle)
	{
		NativeHandle2_destroy(handle);
	}
}
