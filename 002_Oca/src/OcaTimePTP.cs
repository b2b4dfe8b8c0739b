/*
 * Fixed 40-byte struct that holds a native PTP time value inline, with Destroy passing its pointer
 * to native teardown code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[CLSCompliant(false)]
public struct OcaTimePTP
{
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe void Destroy(OcaTimePTP* native) => NativeMethods.DestroyTimePTP(native);

	private long m_storage;
}
