/*
 * Fixed 16-byte struct that holds a native object-number path inline, with Destroy handing its
 * pointer to native teardown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[CLSCompliant(false)]
internal struct NativeONoPath
{
	private long m_storage;

	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe void Destroy(NativeONoPath* native) => NativeMethods.DestroyONoPath(native);
}
