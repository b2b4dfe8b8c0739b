internal partial class Module1
{
	/// <summary>
	/// Returns the first pointer unchanged and never reads the second, so the result is null
	/// exactly when first is null. The SpecialName attribute only adds a metadata flag and does not
	/// change this behaviour.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static NativeLayouts.wo* ReturnFirstWo(NativeLayouts.wo* first, NativeLayouts.wo* second)
	{
		return first;
	}

	/// <summary>
	/// Same as ReturnFirstWo, but typed for wq: the second argument is ignored and first comes back
	/// as is.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static NativeLayouts.wq* ReturnFirstWq(NativeLayouts.wq* first, NativeLayouts.wq* second)
	{
		return first;
	}

	/// <summary>
	/// Same pattern for ws: the second pointer is ignored and the first is returned without being
	/// dereferenced.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static NativeLayouts.ws* ReturnFirstWs(NativeLayouts.ws* first, NativeLayouts.ws* second)
	{
		return first;
	}

	/// <summary>
	/// Same pattern for wu: neither pointer is dereferenced and the first is handed back.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static NativeLayouts.wu* ReturnFirstWu(NativeLayouts.wu* first, NativeLayouts.wu* second)
	{
		return first;
	}

	/// <summary>
	/// Same pattern for ww: the second argument is ignored and nothing is read through either
	/// pointer.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static NativeLayouts.ww* ReturnFirstWw(NativeLayouts.ww* first, NativeLayouts.ww* second)
	{
		return first;
	}

	/// <summary>
	/// Same pattern for wy: the first pointer is returned as is and the second is unused.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	internal unsafe static NativeLayouts.wy* ReturnFirstWy(NativeLayouts.wy* first, NativeLayouts.wy* second)
	{
		return first;
	}

	/// <summary>
	/// Reinterprets the same address as a vk pointer. Nothing is copied or checked, so a null
	/// source gives a null result, and the caller must know the memory really has the vk layout.
	/// </summary>
	internal unsafe static NativeLayouts.vk* CastXoToVk(NativeLayouts.xo* source)
	{
		return (NativeLayouts.vk*)((void*)source);
	}

	/// <summary>
	/// Empty body: neither block is read or written, so calling it with any pointers, including
	/// null, has no effect.
	/// </summary>
	internal unsafe static void NoOpMe(NativeLayouts.NativeBlock8Bytes54* _Left, NativeLayouts.NativeBlock8Bytes54* _Right)
	{
	}

	/// <summary>
	/// Reinterprets the xt address as vq with no copy and no check, so the result aliases the
	/// source memory.
	/// </summary>
	internal unsafe static NativeLayouts.vq* CastXtToVq(NativeLayouts.xt* source)
	{
		return (NativeLayouts.vq*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastXtToVq, so either can be used and both give the same address.
	/// </summary>
	internal unsafe static NativeLayouts.vq* CastXtToVqAlt(NativeLayouts.xt* source)
	{
		return (NativeLayouts.vq*)((void*)source);
	}

	/// <summary>
	/// The allocator argument is never read. The constant is 2^60 - 1, which is
	/// floor(18446744073709551615 / 16): the largest element count whose byte size fits in a ulong
	/// at 16 bytes per element. That matches the 16-byte step in AdvanceStdIteratorDbr and the vq
	/// allocator taken by DestroyDbr.
	/// </summary>
	internal unsafe static ulong MaxCountVq(NativeLayouts.vq* allocator)
	{
		return 1152921504606846975UL;
	}

	/// <summary>
	/// Empty body: both pointers are ignored, so this is a no-op for any input.
	/// </summary>
	internal unsafe static void NoOpMc(NativeLayouts.NativeBlock8Bytes79* _Left, NativeLayouts.NativeBlock8Bytes79* _Right)
	{
	}

	/// <summary>
	/// Reinterprets the xu address as vs. The pointer value is unchanged, so null stays null.
	/// </summary>
	internal unsafe static NativeLayouts.vs* CastXuToVs(NativeLayouts.xu* source)
	{
		return (NativeLayouts.vs*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastXuToVs.
	/// </summary>
	internal unsafe static NativeLayouts.vs* CastXuToVsAlt(NativeLayouts.xu* source)
	{
		return (NativeLayouts.vs*)((void*)source);
	}

	/// <summary>
	/// The allocator is not read. 4611686018427387903 is 2^62 - 1, which is
	/// floor(18446744073709551615 / 4). That matches the 4-byte OcaEncoding step in
	/// AdvanceStdIteratorEncoding and the vs allocator taken by DestroyEncoding.
	/// </summary>
	internal unsafe static ulong MaxCountVs(NativeLayouts.vs* allocator)
	{
		return 4611686018427387903UL;
	}

	/// <summary>
	/// Empty body: a no-op whatever the arguments.
	/// </summary>
	internal unsafe static void NoOpMa(NativeLayouts.NativeBlock8Bytes55* _Left, NativeLayouts.NativeBlock8Bytes55* _Right)
	{
	}

	/// <summary>
	/// Reinterprets the xv address as vu without copying.
	/// </summary>
	internal unsafe static NativeLayouts.vu* CastXvToVu(NativeLayouts.xv* source)
	{
		return (NativeLayouts.vu*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastXvToVu.
	/// </summary>
	internal unsafe static NativeLayouts.vu* CastXvToVuAlt(NativeLayouts.xv* source)
	{
		return (NativeLayouts.vu*)((void*)source);
	}

	/// <summary>
	/// The allocator is not read. 18446744073709551615 / 72 = 256204778801521550.2, and integer
	/// truncation gives this constant. It matches the 72-byte OcaGrouperCitizen step and the vu
	/// allocator taken by DestroyGrouperCitizen.
	/// </summary>
	internal unsafe static ulong MaxCountVu(NativeLayouts.vu* allocator)
	{
		return 256204778801521550UL;
	}

	/// <summary>
	/// Empty body: neither block is touched.
	/// </summary>
	internal unsafe static void NoOpLy(NativeLayouts.NativeBlock8Bytes57* _Left, NativeLayouts.NativeBlock8Bytes57* _Right)
	{
	}

	/// <summary>
	/// Reinterprets the xw address as vw, so the result aliases the source.
	/// </summary>
	internal unsafe static NativeLayouts.vw* CastXwToVw(NativeLayouts.xw* source)
	{
		return (NativeLayouts.vw*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastXwToVw.
	/// </summary>
	internal unsafe static NativeLayouts.vw* CastXwToVwAlt(NativeLayouts.xw* source)
	{
		return (NativeLayouts.vw*)((void*)source);
	}

	/// <summary>
	/// The allocator is not read. 18446744073709551615 / 56 = 329406144173384850.27, truncated to
	/// this value. It matches the 56-byte OcaGrouperGroup step and the vw allocator taken by
	/// DestroyGrouperGroup.
	/// </summary>
	internal unsafe static ulong MaxCountVw(NativeLayouts.vw* allocator)
	{
		return 329406144173384850UL;
	}

	/// <summary>
	/// Empty body: the arguments are ignored.
	/// </summary>
	internal unsafe static void NoOpLw(NativeLayouts.NativeBlock8Bytes63* _Left, NativeLayouts.NativeBlock8Bytes63* _Right)
	{
	}

	/// <summary>
	/// Reinterprets the xx address as vy without copying.
	/// </summary>
	internal unsafe static NativeLayouts.vy* CastXxToVy(NativeLayouts.xx* source)
	{
		return (NativeLayouts.vy*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastXxToVy.
	/// </summary>
	internal unsafe static NativeLayouts.vy* CastXxToVyAlt(NativeLayouts.xx* source)
	{
		return (NativeLayouts.vy*)((void*)source);
	}

	/// <summary>
	/// The allocator is not read. 18446744073709551615 / 24 = 768614336404564650.6, truncated to
	/// this value. It matches the 24-byte OcaMediaConnectorStatus step and the vy allocator taken
	/// by DestroyConnectorStatus.
	/// </summary>
	internal unsafe static ulong MaxCountVy(NativeLayouts.vy* allocator)
	{
		return 768614336404564650UL;
	}

	/// <summary>
	/// Empty body: a no-op for any pointers.
	/// </summary>
	internal unsafe static void NoOpLu(NativeLayouts.NativeBlock8Bytes74* _Left, NativeLayouts.NativeBlock8Bytes74* _Right)
	{
	}

	/// <summary>
	/// Reinterprets the xy address as wa.
	/// </summary>
	internal unsafe static NativeLayouts.wa* CastXyToWa(NativeLayouts.xy* source)
	{
		return (NativeLayouts.wa*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastXyToWa.
	/// </summary>
	internal unsafe static NativeLayouts.wa* CastXyToWaAlt(NativeLayouts.xy* source)
	{
		return (NativeLayouts.wa*)((void*)source);
	}

	/// <summary>
	/// The allocator is not read. 288230376151711743 is 2^58 - 1, which is
	/// floor(18446744073709551615 / 64). It matches the 64-byte OcaProtoPort step and the wa
	/// allocator taken by DestroyProtoPort.
	/// </summary>
	internal unsafe static ulong MaxCountWa(NativeLayouts.wa* allocator)
	{
		return 288230376151711743UL;
	}

	/// <summary>
	/// Reinterprets the xz address as wc, the type that whv is handed in StoreWcHandle.
	/// </summary>
	internal unsafe static NativeLayouts.wc* CastXzToWc(NativeLayouts.xz* source)
	{
		return (NativeLayouts.wc*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastXzToWc.
	/// </summary>
	internal unsafe static NativeLayouts.wc* CastXzToWcAlt(NativeLayouts.xz* source)
	{
		return (NativeLayouts.wc*)((void*)source);
	}

	/// <summary>
	/// Views an sz block as wd. The same sz type is the target of StoreWcHandle and of the range
	/// cast in FillStdRange.
	/// </summary>
	internal unsafe static NativeLayouts.wd* CastSzToWd(NativeLayouts.sz* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastSzToWd.
	/// </summary>
	internal unsafe static NativeLayouts.wd* CastSzToWdAlt(NativeLayouts.sz* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	/// <summary>
	/// The order matters here. whv is called first on the same address viewed as wc, so it sees the
	/// original first eight bytes. Only then is its long result written over those eight bytes.
	/// Bytes beyond the first eight are left alone, and source must point to at least eight
	/// writable bytes.
	/// </summary>
	internal unsafe static void StoreWcHandle(NativeLayouts.sz* source)
	{
		long* ptr = (long*)source;
		// The cast changes only the static type; whv receives the very address that is about to be
		// overwritten.
		long num = whv((NativeLayouts.wc*)source);
		*ptr = num;
	}

	/// <summary>
	/// Reinterprets the ya address as wf, the type whw receives in StoreWfHandle.
	/// </summary>
	internal unsafe static NativeLayouts.wf* CastYaToWf(NativeLayouts.ya* source)
	{
		return (NativeLayouts.wf*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastYaToWf.
	/// </summary>
	internal unsafe static NativeLayouts.wf* CastYaToWfAlt(NativeLayouts.ya* source)
	{
		return (NativeLayouts.wf*)((void*)source);
	}

	/// <summary>
	/// Views a ta block as wd, matching the layout FillStdRangeYx passes on to wua.
	/// </summary>
	internal unsafe static NativeLayouts.wd* CastTaToWd(NativeLayouts.ta* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastTaToWd.
	/// </summary>
	internal unsafe static NativeLayouts.wd* CastTaToWdAlt(NativeLayouts.ta* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	/// <summary>
	/// Same two-step pattern as StoreWcHandle: whw reads the block viewed as wf, then its result
	/// replaces the first eight bytes of source.
	/// </summary>
	internal unsafe static void StoreWfHandle(NativeLayouts.ta* source)
	{
		long* ptr = (long*)source;
		long num = whw((NativeLayouts.wf*)source);
		*ptr = num;
	}

	/// <summary>
	/// Reinterprets the yb address as wh.
	/// </summary>
	internal unsafe static NativeLayouts.wh* CastYbToWh(NativeLayouts.yb* source)
	{
		return (NativeLayouts.wh*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastYbToWh.
	/// </summary>
	internal unsafe static NativeLayouts.wh* CastYbToWhAlt(NativeLayouts.yb* source)
	{
		return (NativeLayouts.wh*)((void*)source);
	}

	/// <summary>
	/// Views a tb block as wd, the layout FillStdRangeYy hands to wue.
	/// </summary>
	internal unsafe static NativeLayouts.wd* CastTbToWd(NativeLayouts.tb* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastTbToWd.
	/// </summary>
	internal unsafe static NativeLayouts.wd* CastTbToWdAlt(NativeLayouts.tb* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	/// <summary>
	/// whx reads the block viewed as wh before the store, and its long result then overwrites the
	/// first eight bytes.
	/// </summary>
	internal unsafe static void StoreWhHandle(NativeLayouts.tb* source)
	{
		long* ptr = (long*)source;
		long num = whx((NativeLayouts.wh*)source);
		*ptr = num;
	}

	/// <summary>
	/// Reinterprets the yc address as wj.
	/// </summary>
	internal unsafe static NativeLayouts.wj* CastYcToWj(NativeLayouts.yc* source)
	{
		return (NativeLayouts.wj*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastYcToWj.
	/// </summary>
	internal unsafe static NativeLayouts.wj* CastYcToWjAlt(NativeLayouts.yc* source)
	{
		return (NativeLayouts.wj*)((void*)source);
	}

	/// <summary>
	/// Views a tc block as wk, the layout FillStdRangeYz hands to wuh.
	/// </summary>
	internal unsafe static NativeLayouts.wk* CastTcToWk(NativeLayouts.tc* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastTcToWk.
	/// </summary>
	internal unsafe static NativeLayouts.wk* CastTcToWkAlt(NativeLayouts.tc* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	/// <summary>
	/// why reads the tc block as wj first, and the result is then stored in its first eight bytes.
	/// </summary>
	internal unsafe static void StoreWjHandle(NativeLayouts.tc* source)
	{
		long* ptr = (long*)source;
		long num = why((NativeLayouts.wj*)source);
		*ptr = num;
	}

	/// <summary>
	/// Reinterprets the yd address as wm.
	/// </summary>
	internal unsafe static NativeLayouts.wm* CastYdToWm(NativeLayouts.yd* source)
	{
		return (NativeLayouts.wm*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastYdToWm.
	/// </summary>
	internal unsafe static NativeLayouts.wm* CastYdToWmAlt(NativeLayouts.yd* source)
	{
		return (NativeLayouts.wm*)((void*)source);
	}

	/// <summary>
	/// Views a td block as wk.
	/// </summary>
	internal unsafe static NativeLayouts.wk* CastTdToWk(NativeLayouts.td* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastTdToWk.
	/// </summary>
	internal unsafe static NativeLayouts.wk* CastTdToWkAlt(NativeLayouts.td* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	/// <summary>
	/// whz is evaluated on the original contents, then its result overwrites the leading eight
	/// bytes of the td block.
	/// </summary>
	internal unsafe static void StoreWmHandle(NativeLayouts.td* source)
	{
		long* ptr = (long*)source;
		long num = whz((NativeLayouts.wm*)source);
		*ptr = num;
	}

	/// <summary>
	/// Reinterprets the ye address as wo.
	/// </summary>
	internal unsafe static NativeLayouts.wo* CastYeToWo(NativeLayouts.ye* source)
	{
		return (NativeLayouts.wo*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastYeToWo.
	/// </summary>
	internal unsafe static NativeLayouts.wo* CastYeToWoAlt(NativeLayouts.ye* source)
	{
		return (NativeLayouts.wo*)((void*)source);
	}

	/// <summary>
	/// Views a te block as wd.
	/// </summary>
	internal unsafe static NativeLayouts.wd* CastTeToWd(NativeLayouts.te* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastTeToWd.
	/// </summary>
	internal unsafe static NativeLayouts.wd* CastTeToWdAlt(NativeLayouts.te* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	/// <summary>
	/// wia runs on the te block viewed as wo before its long result is written back over the first
	/// eight bytes.
	/// </summary>
	internal unsafe static void StoreWoHandle(NativeLayouts.te* source)
	{
		long* ptr = (long*)source;
		long num = wia((NativeLayouts.wo*)source);
		*ptr = num;
	}

	/// <summary>
	/// Reinterprets the yf address as wq.
	/// </summary>
	internal unsafe static NativeLayouts.wq* CastYfToWq(NativeLayouts.yf* source)
	{
		return (NativeLayouts.wq*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastYfToWq.
	/// </summary>
	internal unsafe static NativeLayouts.wq* CastYfToWqAlt(NativeLayouts.yf* source)
	{
		return (NativeLayouts.wq*)((void*)source);
	}

	/// <summary>
	/// Views a tf block as wk.
	/// </summary>
	internal unsafe static NativeLayouts.wk* CastTfToWk(NativeLayouts.tf* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastTfToWk.
	/// </summary>
	internal unsafe static NativeLayouts.wk* CastTfToWkAlt(NativeLayouts.tf* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	/// <summary>
	/// wib reads the block as wq first, and the result then replaces the first eight bytes of the
	/// tf block.
	/// </summary>
	internal unsafe static void StoreWqHandle(NativeLayouts.tf* source)
	{
		long* ptr = (long*)source;
		long num = wib((NativeLayouts.wq*)source);
		*ptr = num;
	}

	/// <summary>
	/// Reinterprets the yg address as ws.
	/// </summary>
	internal unsafe static NativeLayouts.ws* CastYgToWs(NativeLayouts.yg* source)
	{
		return (NativeLayouts.ws*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastYgToWs.
	/// </summary>
	internal unsafe static NativeLayouts.ws* CastYgToWsAlt(NativeLayouts.yg* source)
	{
		return (NativeLayouts.ws*)((void*)source);
	}

	/// <summary>
	/// Views a tg block as wk.
	/// </summary>
	internal unsafe static NativeLayouts.wk* CastTgToWk(NativeLayouts.tg* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastTgToWk.
	/// </summary>
	internal unsafe static NativeLayouts.wk* CastTgToWkAlt(NativeLayouts.tg* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	/// <summary>
	/// wic runs on the original tg contents viewed as ws before the store overwrites the leading
	/// eight bytes.
	/// </summary>
	internal unsafe static void StoreWsHandle(NativeLayouts.tg* source)
	{
		long* ptr = (long*)source;
		long num = wic((NativeLayouts.ws*)source);
		*ptr = num;
	}

	/// <summary>
	/// Reinterprets the yh address as wu.
	/// </summary>
	internal unsafe static NativeLayouts.wu* CastYhToWu(NativeLayouts.yh* source)
	{
		return (NativeLayouts.wu*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastYhToWu.
	/// </summary>
	internal unsafe static NativeLayouts.wu* CastYhToWuAlt(NativeLayouts.yh* source)
	{
		return (NativeLayouts.wu*)((void*)source);
	}

	/// <summary>
	/// Views a th block as wk.
	/// </summary>
	internal unsafe static NativeLayouts.wk* CastThToWk(NativeLayouts.th* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastThToWk.
	/// </summary>
	internal unsafe static NativeLayouts.wk* CastThToWkAlt(NativeLayouts.th* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	/// <summary>
	/// wid reads the th block as wu first, and its long result then overwrites the block's first
	/// eight bytes.
	/// </summary>
	internal unsafe static void StoreWuHandle(NativeLayouts.th* source)
	{
		long* ptr = (long*)source;
		long num = wid((NativeLayouts.wu*)source);
		*ptr = num;
	}

	/// <summary>
	/// Empty body: both pointers are ignored.
	/// </summary>
	internal unsafe static void NoOpTi(NativeLayouts.NativeBlock8Bytes82* _Left, NativeLayouts.NativeBlock8Bytes82* _Right)
	{
	}

	/// <summary>
	/// Reinterprets the yi address as ww.
	/// </summary>
	internal unsafe static NativeLayouts.ww* CastYiToWw(NativeLayouts.yi* source)
	{
		return (NativeLayouts.ww*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastYiToWw.
	/// </summary>
	internal unsafe static NativeLayouts.ww* CastYiToWwAlt(NativeLayouts.yi* source)
	{
		return (NativeLayouts.ww*)((void*)source);
	}

	/// <summary>
	/// The allocator is not read. 4611686018427387903 is 2^62 - 1, which is
	/// floor(18446744073709551615 / 4), matching 4-byte uint elements; ww is also the allocator
	/// type in NoOpUintRange.
	/// </summary>
	internal unsafe static ulong MaxCountWw(NativeLayouts.ww* allocator)
	{
		return 4611686018427387903UL;
	}

	/// <summary>
	/// Empty body: a no-op for any input.
	/// </summary>
	internal unsafe static void NoOpLs(NativeLayouts.NativeBlock8Bytes83* _Left, NativeLayouts.NativeBlock8Bytes83* _Right)
	{
	}

	/// <summary>
	/// Reinterprets the yj address as wy.
	/// </summary>
	internal unsafe static NativeLayouts.wy* CastYjToWy(NativeLayouts.yj* source)
	{
		return (NativeLayouts.wy*)((void*)source);
	}

	/// <summary>
	/// Body is identical to CastYjToWy.
	/// </summary>
	internal unsafe static NativeLayouts.wy* CastYjToWyAlt(NativeLayouts.yj* source)
	{
		return (NativeLayouts.wy*)((void*)source);
	}

	/// <summary>
	/// The allocator is not read. 9223372036854775807 is 2^63 - 1, which is
	/// floor(18446744073709551615 / 2), matching the 2-byte ushort step in AdvanceStdIteratorUshort
	/// and the wy allocator taken by DestroyUshort.
	/// </summary>
	internal unsafe static ulong MaxCountWy(NativeLayouts.wy* allocator)
	{
		return 9223372036854775807UL;
	}

	/// <summary>
	/// Pointer reinterpretation only. The yk, yl, ym and yp casts below all yield wd, and yn, yo,
	/// yq, yr and ys all yield wk.
	/// </summary>
	internal unsafe static NativeLayouts.wd* CastYkToWd(NativeLayouts.yk* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	internal unsafe static NativeLayouts.wd* CastYkToWdAlt(NativeLayouts.yk* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	internal unsafe static NativeLayouts.wd* CastYlToWd(NativeLayouts.yl* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	internal unsafe static NativeLayouts.wd* CastYlToWdAlt(NativeLayouts.yl* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	internal unsafe static NativeLayouts.wd* CastYmToWd(NativeLayouts.ym* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	internal unsafe static NativeLayouts.wd* CastYmToWdAlt(NativeLayouts.ym* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	internal unsafe static NativeLayouts.wk* CastYnToWk(NativeLayouts.yn* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	internal unsafe static NativeLayouts.wk* CastYnToWkAlt(NativeLayouts.yn* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	internal unsafe static NativeLayouts.wk* CastYoToWk(NativeLayouts.yo* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	internal unsafe static NativeLayouts.wk* CastYoToWkAlt(NativeLayouts.yo* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	internal unsafe static NativeLayouts.wd* CastYpToWd(NativeLayouts.yp* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	internal unsafe static NativeLayouts.wd* CastYpToWdAlt(NativeLayouts.yp* source)
	{
		return (NativeLayouts.wd*)((void*)source);
	}

	internal unsafe static NativeLayouts.wk* CastYqToWk(NativeLayouts.yq* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	internal unsafe static NativeLayouts.wk* CastYqToWkAlt(NativeLayouts.yq* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	internal unsafe static NativeLayouts.wk* CastYrToWk(NativeLayouts.yr* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	internal unsafe static NativeLayouts.wk* CastYrToWkAlt(NativeLayouts.yr* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	internal unsafe static NativeLayouts.wk* CastYsToWk(NativeLayouts.ys* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	internal unsafe static NativeLayouts.wk* CastYsToWkAlt(NativeLayouts.ys* source)
	{
		return (NativeLayouts.wk*)((void*)source);
	}

	/// <summary>
	/// Swaps through a temporary. If both pointers name the same bool, the value ends unchanged;
	/// both pointers must be non-null and writable.
	/// </summary>
	internal unsafe static void SwapBools(bool* _Left, bool* _Right)
	{
		bool flag = *_Left;
		*_Left = *_Right;
		*_Right = flag;
	}

	/// <summary>
	/// Same temporary-based swap for ushort values; passing one address twice is harmless.
	/// </summary>
	internal unsafe static void SwapUshorts(ushort* _Left, ushort* _Right)
	{
		ushort num = *_Left;
		*_Left = *_Right;
		*_Right = num;
	}

	/// <summary>
	/// Only the two stored pointers are exchanged; the OcaNetworkMediaPortIxlato objects they point
	/// to are neither moved nor copied.
	/// </summary>
	internal unsafe static void SwapMediaPortIxlatoPointers(OcaNetworkMediaPortIxlato** _Left, OcaNetworkMediaPortIxlato** _Right)
	{
		OcaNetworkMediaPortIxlato* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	/// <summary>
	/// Exchanges the pointer values held in the two slots, leaving the pointed-to flows where they
	/// are.
	/// </summary>
	internal unsafe static void SwapIxlatoFlowPointers(OcaNetworkIxlatoFlow** _Left, OcaNetworkIxlatoFlow** _Right)
	{
		OcaNetworkIxlatoFlow* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	/// <summary>
	/// Swaps two uint values in place through a temporary.
	/// </summary>
	internal unsafe static void SwapUints(uint* _Left, uint* _Right)
	{
		uint num = *_Left;
		*_Left = *_Right;
		*_Right = num;
	}

	/// <summary>
	/// Swaps the stream network pointers held in the two slots, not the networks themselves.
	/// </summary>
	internal unsafe static void SwapStreamNetworkPointers(OcaStreamNetwork** _Left, OcaStreamNetwork** _Right)
	{
		OcaStreamNetwork* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	/// <summary>
	/// Pointer-slot swap: each slot ends up holding what the other held.
	/// </summary>
	internal unsafe static void SwapPowerSupplyPointers(OcaPowerSupply** _Left, OcaPowerSupply** _Right)
	{
		OcaPowerSupply* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	/// <summary>
	/// Same pointer-slot swap for OcaNetwork.
	/// </summary>
	internal unsafe static void SwapNetworkPointers(OcaNetwork** _Left, OcaNetwork** _Right)
	{
		OcaNetwork* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	/// <summary>
	/// Same pointer-slot swap for OcaMediaTransportNetwork.
	/// </summary>
	internal unsafe static void SwapMediaTransportNetworkPointers(OcaMediaTransportNetwork** _Left, OcaMediaTransportNetwork** _Right)
	{
		OcaMediaTransportNetwork* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	/// <summary>
	/// Same pointer-slot swap for OcaManager.
	/// </summary>
	internal unsafe static void SwapManagerPointers(OcaManager** _Left, OcaManager** _Right)
	{
		OcaManager* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	/// <summary>
	/// Same pointer-slot swap for OcaControlNetwork.
	/// </summary>
	internal unsafe static void SwapControlNetworkPointers(OcaControlNetwork** _Left, OcaControlNetwork** _Right)
	{
		OcaControlNetwork* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	/// <summary>
	/// Swaps the IOcaBlockObject pointers stored in the two slots.
	/// </summary>
	internal unsafe static void SwapBlockObjectPointers(IOcaBlockObject** _Left, IOcaBlockObject** _Right)
	{
		IOcaBlockObject* ptr = *_Left;
		*_Left = *_Right;
		*_Right = ptr;
	}

	/// <summary>
	/// Unlike the pointer swaps above, this copies whole OcaMediaClockType values through the
	/// temporary.
	/// </summary>
	internal unsafe static void SwapMediaClockTypes(OcaMediaClockType* _Left, OcaMediaClockType* _Right)
	{
		OcaMediaClockType ocaMediaClockType = *_Left;
		*_Left = *_Right;
		*_Right = ocaMediaClockType;
	}

	/// <summary>
	/// Swaps two int values in place through a temporary.
	/// </summary>
	internal unsafe static void SwapInts(int* _Left, int* _Right)
	{
		int num = *_Left;
		*_Left = *_Right;
		*_Right = num;
	}

	/// <summary>
	/// Forwards to afjw and returns its uint unchanged; no bytes are written by this wrapper
	/// itself.
	/// </summary>
	internal unsafe static uint WriteProtoSignalPathSize(OcaProtoSignalPath* value, IOcaWriter* writer)
	{
		return afjw(value, writer);
	}

	/// <summary>
	/// The bool crosses the native boundary as a single byte (U1). bytesLeft and source are passed
	/// through by pointer, so any change afjv makes to the remaining count or read position is seen
	/// by the caller.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadProtoSignalPath(OcaProtoSignalPath* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return afjv(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// The range block is viewed as sz, the layout also written by StoreWcHandle, and passed to wtw
	/// together with destination and _Val. destination itself is returned so the caller can use the
	/// result directly.
	/// </summary>
	internal unsafe static NativeLayouts.yv* FillStdRange(NativeLayouts.py* range, NativeLayouts.yv* destination, NativeLayouts.px* _Val)
	{
		wtw((NativeLayouts.sz*)range, destination, _Val);
		return destination;
	}

	/// <summary>
	/// destination is a pointer to the write position; because it is passed as byte**, afju can
	/// move it and the caller sees the new position.
	/// </summary>
	internal unsafe static void WriteProtoSignalPath(OcaProtoSignalPath* value, byte** destination, IOcaWriter* writer)
	{
		afju(value, destination, writer);
	}

	/// <summary>
	/// Same pattern as FillStdRange: range is viewed as ta, wua is called, and destination is
	/// returned.
	/// </summary>
	internal unsafe static NativeLayouts.yx* FillStdRangeYx(NativeLayouts.pz* range, NativeLayouts.yx* destination, NativeLayouts.yw* _Val)
	{
		wua((NativeLayouts.ta*)range, destination, _Val);
		return destination;
	}

	/// <summary>
	/// Returns afgv's uint result for the stream as is.
	/// </summary>
	internal unsafe static uint WriteStreamSize(OcaStream* value, IOcaWriter* writer)
	{
		return afgv(value, writer);
	}

	/// <summary>
	/// Forwards to afgu with the byte count and read position passed by pointer; the result is
	/// marshalled as a one-byte bool.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadStream(OcaStream* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return afgu(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// range is viewed as tb and given to wue; destination is returned unchanged.
	/// </summary>
	internal unsafe static NativeLayouts.yy* FillStdRangeYy(NativeLayouts.qb* range, NativeLayouts.yy* destination, NativeLayouts.qa* _Val)
	{
		wue((NativeLayouts.tb*)range, destination, _Val);
		return destination;
	}

	/// <summary>
	/// Forwards to afgt, which receives the write position by pointer.
	/// </summary>
	internal unsafe static void WriteStream(OcaStream* value, byte** destination, IOcaWriter* writer)
	{
		afgt(value, destination, writer);
	}

	/// <summary>
	/// range is viewed as tc and given to wuh; destination is returned.
	/// </summary>
	internal unsafe static NativeLayouts.yz* FillStdRangeYz(NativeLayouts.qc* range, NativeLayouts.yz* destination, NativeLayouts.oy* _Val)
	{
		wuh((NativeLayouts.tc*)range, destination, _Val);
		return destination;
	}

	/// <summary>
	/// range is viewed as td and given to wuk; destination is returned.
	/// </summary>
	internal unsafe static NativeLayouts.zb* FillStdRangeZb(NativeLayouts.qd* range, NativeLayouts.zb* destination, NativeLayouts.za* _Val)
	{
		wuk((NativeLayouts.td*)range, destination, _Val);
		return destination;
	}

	/// <summary>
	/// Returns afky's uint result for the media connection as is.
	/// </summary>
	internal unsafe static uint WriteMediaConnectionSize(OcaNetworkMediaConnection* value, IOcaWriter* writer)
	{
		return afky(value, writer);
	}

	/// <summary>
	/// Forwards to afkx; the bool travels as one byte and the read state travels by pointer.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadMediaConnection(OcaNetworkMediaConnection* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return afkx(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// range is viewed as te and given to wuo; destination is returned.
	/// </summary>
	internal unsafe static NativeLayouts.zc* FillStdRangeZc(NativeLayouts.qf* range, NativeLayouts.zc* destination, NativeLayouts.qe* _Val)
	{
		wuo((NativeLayouts.te*)range, destination, _Val);
		return destination;
	}

	/// <summary>
	/// Forwards to afkw with the write position passed by pointer.
	/// </summary>
	internal unsafe static void WriteMediaConnection(OcaNetworkMediaConnection* value, byte** destination, IOcaWriter* writer)
	{
		afkw(value, destination, writer);
	}

	/// <summary>
	/// Forwards to uva with the same reader contract as the other Read wrappers.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadJo(jo* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return uva(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// range is viewed as tf and given to wus; destination is returned.
	/// </summary>
	internal unsafe static NativeLayouts.zd* FillStdRangeZd(NativeLayouts.qh* range, NativeLayouts.zd* destination, NativeLayouts.qg* _Val)
	{
		wus((NativeLayouts.tf*)range, destination, _Val);
		return destination;
	}

	/// <summary>
	/// Forwards to uvl; the bool is marshalled as U1.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadJn(jn* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return uvl(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// range is viewed as tg and given to wuw; destination is returned.
	/// </summary>
	internal unsafe static NativeLayouts.ze* FillStdRangeZe(NativeLayouts.qj* range, NativeLayouts.ze* destination, NativeLayouts.qi* _Val)
	{
		wuw((NativeLayouts.tg*)range, destination, _Val);
		return destination;
	}

	/// <summary>
	/// Forwards to uvw; the bool is marshalled as U1.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadJm(jm* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return uvw(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// range is viewed as th and given to wva; destination is returned.
	/// </summary>
	internal unsafe static NativeLayouts.zf* FillStdRangeZf(NativeLayouts.ql* range, NativeLayouts.zf* destination, NativeLayouts.qk* _Val)
	{
		wva((NativeLayouts.th*)range, destination, _Val);
		return destination;
	}

	/// <summary>
	/// The iterator block stores a raw element pointer in its first eight bytes, and this reads
	/// that pointer back without any range check.
	/// </summary>
	internal unsafe static ushort* DerefStdIteratorUshort(NativeLayouts.NativeBlock8Bytes114* _It)
	{
		return *(ushort**)_It;
	}

	/// <summary>
	/// Body is identical to DerefStdIteratorUshort.
	/// </summary>
	internal unsafe static ushort* DerefStdIteratorUshortAlt(NativeLayouts.NativeBlock8Bytes114* _It)
	{
		return *(ushort**)_It;
	}

	/// <summary>
	/// Moves the stored pointer forward by 2 bytes per step, the size of a ushort. Example: a
	/// stored address of 0x1000 with _Off = 3 becomes 0x1006. Because _Off is a ushort, the move is
	/// never backward, and at most 65535 * 2 bytes. No bound is checked, so the caller must stay
	/// inside the buffer.
	/// </summary>
	internal unsafe static void AdvanceStdIteratorUshort(NativeLayouts.NativeBlock8Bytes114* _Where, ushort _Off)
	{
		*(long*)_Where = *(long*)_Where + 2L * (long)_Off;
	}

	/// <summary>
	/// Returns afgd's uint result for the port as is.
	/// </summary>
	internal unsafe static uint WriteProtoPortSize(OcaProtoPort* value, IOcaWriter* writer)
	{
		return afgd(value, writer);
	}

	/// <summary>
	/// Forwards to afgc; the read state is passed by pointer and the bool is marshalled as one
	/// byte.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadProtoPort(OcaProtoPort* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return afgc(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// Forwards to afgb with the write position passed by pointer.
	/// </summary>
	internal unsafe static void WriteProtoPort(OcaProtoPort* value, byte** destination, IOcaWriter* writer)
	{
		afgb(value, destination, writer);
	}

	/// <summary>
	/// Reads the OcaProtoPort pointer kept in the first eight bytes of the iterator block.
	/// </summary>
	internal unsafe static OcaProtoPort* DerefStdIteratorProtoPort(NativeLayouts.NativeBlock8Bytes105* _It)
	{
		return *(OcaProtoPort**)_It;
	}

	/// <summary>
	/// Body is identical to DerefStdIteratorProtoPort.
	/// </summary>
	internal unsafe static OcaProtoPort* DerefStdIteratorProtoPortAlt(NativeLayouts.NativeBlock8Bytes105* _It)
	{
		return *(OcaProtoPort**)_It;
	}

	/// <summary>
	/// Steps 64 bytes per element. Example: _Off = 2 adds 128 to the stored address. Only forward
	/// moves are possible, and the caller must keep the result inside the buffer.
	/// </summary>
	internal unsafe static void AdvanceStdIteratorProtoPort(NativeLayouts.NativeBlock8Bytes105* _Where, ushort _Off)
	{
		*(long*)_Where = *(long*)_Where + 64L * (long)_Off;
	}

	/// <summary>
	/// Returns afhi's uint result as is.
	/// </summary>
	internal unsafe static uint WriteConnectorStatusSize(OcaMediaConnectorStatus* value, IOcaWriter* writer)
	{
		return afhi(value, writer);
	}

	/// <summary>
	/// Forwards to afhh with the shared reader contract.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadConnectorStatus(OcaMediaConnectorStatus* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return afhh(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// Forwards to afhg with the write position passed by pointer.
	/// </summary>
	internal unsafe static void WriteConnectorStatus(OcaMediaConnectorStatus* value, byte** destination, IOcaWriter* writer)
	{
		afhg(value, destination, writer);
	}

	/// <summary>
	/// Reads the element pointer stored at the start of the iterator block.
	/// </summary>
	internal unsafe static OcaMediaConnectorStatus* DerefStdIteratorConnectorStatus(NativeLayouts.NativeBlock8Bytes94* _It)
	{
		return *(OcaMediaConnectorStatus**)_It;
	}

	/// <summary>
	/// Body is identical to DerefStdIteratorConnectorStatus.
	/// </summary>
	internal unsafe static OcaMediaConnectorStatus* DerefStdIteratorConnectorStatusAlt(NativeLayouts.NativeBlock8Bytes94* _It)
	{
		return *(OcaMediaConnectorStatus**)_It;
	}

	/// <summary>
	/// Steps 24 bytes per element. Example: _Off = 5 adds 120 to the stored address. No bound is
	/// checked.
	/// </summary>
	internal unsafe static void AdvanceStdIteratorConnectorStatus(NativeLayouts.NativeBlock8Bytes94* _Where, ushort _Off)
	{
		*(long*)_Where = *(long*)_Where + 24L * (long)_Off;
	}

	/// <summary>
	/// Returns afig's uint result as is.
	/// </summary>
	internal unsafe static uint WriteGrouperGroupSize(OcaGrouperGroup* value, IOcaWriter* writer)
	{
		return afig(value, writer);
	}

	/// <summary>
	/// Forwards to afif; the bool is marshalled as U1.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadGrouperGroup(OcaGrouperGroup* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return afif(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// Forwards to afie with the write position passed by pointer.
	/// </summary>
	internal unsafe static void WriteGrouperGroup(OcaGrouperGroup* value, byte** destination, IOcaWriter* writer)
	{
		afie(value, destination, writer);
	}

	/// <summary>
	/// Reads the OcaGrouperGroup pointer held in the iterator block.
	/// </summary>
	internal unsafe static OcaGrouperGroup* DerefStdIteratorGrouperGroup(NativeLayouts.NativeBlock8Bytes88* _It)
	{
		return *(OcaGrouperGroup**)_It;
	}

	/// <summary>
	/// Body is identical to DerefStdIteratorGrouperGroup.
	/// </summary>
	internal unsafe static OcaGrouperGroup* DerefStdIteratorGrouperGroupAlt(NativeLayouts.NativeBlock8Bytes88* _It)
	{
		return *(OcaGrouperGroup**)_It;
	}

	/// <summary>
	/// Steps 56 bytes per element. Example: _Off = 2 adds 112. The largest move, 65535 * 56 =
	/// 3669960 bytes, cannot overflow a long.
	/// </summary>
	internal unsafe static void AdvanceStdIteratorGrouperGroup(NativeLayouts.NativeBlock8Bytes88* _Where, ushort _Off)
	{
		*(long*)_Where = *(long*)_Where + 56L * (long)_Off;
	}

	/// <summary>
	/// Returns afkf's uint result as is.
	/// </summary>
	internal unsafe static uint WriteGrouperCitizenSize(OcaGrouperCitizen* value, IOcaWriter* writer)
	{
		return afkf(value, writer);
	}

	/// <summary>
	/// Forwards to afke; the read state is passed by pointer.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadGrouperCitizen(OcaGrouperCitizen* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return afke(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// Forwards to afkd with the write position passed by pointer.
	/// </summary>
	internal unsafe static void WriteGrouperCitizen(OcaGrouperCitizen* value, byte** destination, IOcaWriter* writer)
	{
		afkd(value, destination, writer);
	}

	/// <summary>
	/// Reads the element pointer held in the first eight bytes of the iterator block.
	/// </summary>
	internal unsafe static OcaGrouperCitizen* DerefStdIteratorGrouperCitizen(NativeLayouts.NativeBlock8Bytes86* _It)
	{
		return *(OcaGrouperCitizen**)_It;
	}

	/// <summary>
	/// Body is identical to DerefStdIteratorGrouperCitizen.
	/// </summary>
	internal unsafe static OcaGrouperCitizen* DerefStdIteratorGrouperCitizenAlt(NativeLayouts.NativeBlock8Bytes86* _It)
	{
		return *(OcaGrouperCitizen**)_It;
	}

	/// <summary>
	/// Steps 72 bytes per element, the widest stride in this class. Example: _Off = 3 adds 216 to
	/// the stored address.
	/// </summary>
	internal unsafe static void AdvanceStdIteratorGrouperCitizen(NativeLayouts.NativeBlock8Bytes86* _Where, ushort _Off)
	{
		*(long*)_Where = *(long*)_Where + 72L * (long)_Off;
	}

	/// <summary>
	/// Reads the OcaEncoding pointer held in the iterator block.
	/// </summary>
	internal unsafe static OcaEncoding* DerefStdIteratorEncoding(NativeLayouts.NativeBlock8Bytes110* _It)
	{
		return *(OcaEncoding**)_It;
	}

	/// <summary>
	/// Body is identical to DerefStdIteratorEncoding.
	/// </summary>
	internal unsafe static OcaEncoding* DerefStdIteratorEncodingAlt(NativeLayouts.NativeBlock8Bytes110* _It)
	{
		return *(OcaEncoding**)_It;
	}

	/// <summary>
	/// Steps 4 bytes per element. Example: _Off = 10 adds 40.
	/// </summary>
	internal unsafe static void AdvanceStdIteratorEncoding(NativeLayouts.NativeBlock8Bytes110* _Where, ushort _Off)
	{
		*(long*)_Where = *(long*)_Where + 4L * (long)_Off;
	}

	/// <summary>
	/// Returns afiw's uint result as is.
	/// </summary>
	internal unsafe static uint WriteDbrSize(OcaDBr* value, IOcaWriter* writer)
	{
		return afiw(value, writer);
	}

	/// <summary>
	/// Forwards to afiv; the bool is marshalled as one byte.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadDbr(OcaDBr* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return afiv(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// Forwards to afiu with the write position passed by pointer.
	/// </summary>
	internal unsafe static void WriteDbr(OcaDBr* value, byte** destination, IOcaWriter* writer)
	{
		afiu(value, destination, writer);
	}

	/// <summary>
	/// Reads the OcaDBr pointer held in the iterator block.
	/// </summary>
	internal unsafe static OcaDBr* DerefStdIteratorDbr(NativeLayouts.NativeBlock8Bytes85* _It)
	{
		return *(OcaDBr**)_It;
	}

	/// <summary>
	/// Body is identical to DerefStdIteratorDbr.
	/// </summary>
	internal unsafe static OcaDBr* DerefStdIteratorDbrAlt(NativeLayouts.NativeBlock8Bytes85* _It)
	{
		return *(OcaDBr**)_It;
	}

	/// <summary>
	/// Steps 16 bytes per element. Example: _Off = 4 adds 64.
	/// </summary>
	internal unsafe static void AdvanceStdIteratorDbr(NativeLayouts.NativeBlock8Bytes85* _Where, ushort _Off)
	{
		*(long*)_Where = *(long*)_Where + 16L * (long)_Off;
	}

	/// <summary>
	/// Returns aflu's uint result as is.
	/// </summary>
	internal unsafe static uint WriteProgramSize(OcaLibVolData_Program* value, IOcaWriter* writer)
	{
		return aflu(value, writer);
	}

	/// <summary>
	/// Forwards to aflt with the shared reader contract.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadProgram(OcaLibVolData_Program* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return aflt(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// Forwards to afls with the write position passed by pointer.
	/// </summary>
	internal unsafe static void WriteProgram(OcaLibVolData_Program* value, byte** destination, IOcaWriter* writer)
	{
		afls(value, destination, writer);
	}

	/// <summary>
	/// Returns afmo's uint result as is.
	/// </summary>
	internal unsafe static uint WritePatchSize(OcaLibVolData_Patch* value, IOcaWriter* writer)
	{
		return afmo(value, writer);
	}

	/// <summary>
	/// Forwards to afmn; the bool is marshalled as U1.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadPatch(OcaLibVolData_Patch* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return afmn(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// Forwards to afmm with the write position passed by pointer.
	/// </summary>
	internal unsafe static void WritePatch(OcaLibVolData_Patch* value, byte** destination, IOcaWriter* writer)
	{
		afmm(value, destination, writer);
	}

	/// <summary>
	/// Returns afkr's uint result as is.
	/// </summary>
	internal unsafe static uint WriteParamSetSize(OcaLibVolData_ParamSet* value, IOcaWriter* writer)
	{
		return afkr(value, writer);
	}

	/// <summary>
	/// Forwards to afkq; the read state is passed by pointer.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool ReadParamSet(OcaLibVolData_ParamSet* value, uint* bytesLeft, byte** source, IOcaReader* reader)
	{
		return afkq(value, bytesLeft, source, reader);
	}

	/// <summary>
	/// Forwards to afkp with the write position passed by pointer.
	/// </summary>
	internal unsafe static void WriteParamSet(OcaLibVolData_ParamSet* value, byte** destination, IOcaWriter* writer)
	{
		afkp(value, destination, writer);
	}

	/// <summary>
	/// Identity function: the pointer comes back untouched, so null stays null.
	/// </summary>
	internal unsafe static NativeLayouts.NativeBlock24Bytes116* ReturnFirstZr(NativeLayouts.NativeBlock24Bytes116* _Val)
	{
		return _Val;
	}

	internal unsafe static OcaDBr* ReturnFirstDbr(OcaDBr* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// The allocator is ignored; only afir is run on the element. This wrapper releases no memory
	/// itself.
	/// </summary>
	internal unsafe static void DestroyDbr(NativeLayouts.vq* allocator, OcaDBr* _Ptr)
	{
		afir(_Ptr);
	}

	internal unsafe static NativeLayouts.qt* ReturnFirstQt(NativeLayouts.qt* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Empty body: neither allocator is read.
	/// </summary>
	internal unsafe static void NoOpVq(NativeLayouts.vq* _Left, NativeLayouts.vq* _Right)
	{
	}

	internal unsafe static NativeLayouts.zs* ReturnFirstZs(NativeLayouts.zs* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Empty body: the range and allocator are ignored, so no per-element work happens for
	/// OcaEncoding ranges here.
	/// </summary>
	internal unsafe static void NoOpEncodingRange(OcaEncoding* _First, OcaEncoding* _Last, NativeLayouts.vs* _Al)
	{
	}

	/// <summary>
	/// Forwards the first, last and destination pointers to wwy and returns whatever pointer it
	/// gives back.
	/// </summary>
	internal unsafe static OcaEncoding* CopyEncodingRange(OcaEncoding* _First, OcaEncoding* _Last, OcaEncoding* _Dest)
	{
		return wwy(_First, _Last, _Dest);
	}

	internal unsafe static OcaEncoding* ReturnFirstEncoding(OcaEncoding* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Empty body: unlike DestroyDbr, no per-element routine is called for OcaEncoding.
	/// </summary>
	internal unsafe static void DestroyEncoding(NativeLayouts.vs* allocator, OcaEncoding* _Ptr)
	{
	}

	internal unsafe static NativeLayouts.qs* ReturnFirstQs(NativeLayouts.qs* _Val)
	{
		return _Val;
	}

	internal unsafe static void NoOpVs(NativeLayouts.vs* _Left, NativeLayouts.vs* _Right)
	{
	}

	internal unsafe static NativeLayouts.NativeBlock24Bytes117* ReturnFirstZt(NativeLayouts.NativeBlock24Bytes117* _Val)
	{
		return _Val;
	}

	internal unsafe static OcaGrouperCitizen* ReturnFirstGrouperCitizen(OcaGrouperCitizen* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// The allocator is ignored and afka is applied to the element only.
	/// </summary>
	internal unsafe static void DestroyGrouperCitizen(NativeLayouts.vu* allocator, OcaGrouperCitizen* _Ptr)
	{
		afka(_Ptr);
	}

	internal unsafe static NativeLayouts.qr* ReturnFirstQr(NativeLayouts.qr* _Val)
	{
		return _Val;
	}

	internal unsafe static void NoOpVu(NativeLayouts.vu* _Left, NativeLayouts.vu* _Right)
	{
	}

	internal unsafe static NativeLayouts.NativeBlock24Bytes119* ReturnFirstZu(NativeLayouts.NativeBlock24Bytes119* _Val)
	{
		return _Val;
	}

	internal unsafe static OcaGrouperGroup* ReturnFirstGrouperGroup(OcaGrouperGroup* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// The allocator is ignored and afib is applied to the element only.
	/// </summary>
	internal unsafe static void DestroyGrouperGroup(NativeLayouts.vw* allocator, OcaGrouperGroup* _Ptr)
	{
		afib(_Ptr);
	}

	internal unsafe static NativeLayouts.qq* ReturnFirstQq(NativeLayouts.qq* _Val)
	{
		return _Val;
	}

	internal unsafe static void NoOpVw(NativeLayouts.vw* _Left, NativeLayouts.vw* _Right)
	{
	}

	internal unsafe static NativeLayouts.NativeBlock24Bytes125* ReturnFirstZv(NativeLayouts.NativeBlock24Bytes125* _Val)
	{
		return _Val;
	}

	internal unsafe static OcaMediaConnectorStatus* ReturnFirstConnectorStatus(OcaMediaConnectorStatus* _Ptr)
	{
		return _Ptr;
	}

	internal unsafe static void DestroyConnectorStatus(NativeLayouts.vy* allocator, OcaMediaConnectorStatus* _Ptr)
	{
		// The allocator is ignored and afhd is applied to the element only.
		afhd(_Ptr);
	}

	internal unsafe static NativeLayouts.qp* ReturnFirstQp(NativeLayouts.qp* _Val)
	{
		return _Val;
	}

	internal unsafe static void NoOpVy(NativeLayouts.vy* _Left, NativeLayouts.vy* _Right)
	{
	}

	internal unsafe static NativeLayouts.zw* ReturnFirstZw(NativeLayouts.zw* _Val)
	{
		return _Val;
	}

	internal unsafe static OcaProtoPort* ReturnFirstProtoPort(OcaProtoPort* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// The allocator is ignored and affy is applied to the element only.
	/// </summary>
	internal unsafe static void DestroyProtoPort(NativeLayouts.wa* allocator, OcaProtoPort* _Ptr)
	{
		affy(_Ptr);
	}

	internal unsafe static NativeLayouts.qo* ReturnFirstQo(NativeLayouts.qo* _Val)
	{
		return _Val;
	}

	internal unsafe static void NoOpWa(NativeLayouts.wa* _Left, NativeLayouts.wa* _Right)
	{
	}

	internal unsafe static NativeLayouts.zx* ReturnFirstZx(NativeLayouts.zx* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Empty body: uint ranges get no per-element work.
	/// </summary>
	internal unsafe static void NoOpUintRange(uint* _First, uint* _Last, NativeLayouts.ww* _Al)
	{
	}

	internal unsafe static NativeLayouts.qm* ReturnFirstQm(NativeLayouts.qm* _Val)
	{
		return _Val;
	}

	internal unsafe static void NoOpWw(NativeLayouts.ww* _Left, NativeLayouts.ww* _Right)
	{
	}

	internal unsafe static NativeLayouts.zy* ReturnFirstZy(NativeLayouts.zy* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Empty body, matching DestroyUshort, which also does nothing per element.
	/// </summary>
	internal unsafe static void NoOpUshortRange(ushort* _First, ushort* _Last, NativeLayouts.wy* _Al)
	{
	}

	/// <summary>
	/// Forwards the three pointers to xdf and returns its result unchanged.
	/// </summary>
	internal unsafe static ushort* CopyUshortRange(ushort* _First, ushort* _Last, ushort* _Dest)
	{
		return xdf(_First, _Last, _Dest);
	}

	internal unsafe static ushort* ReturnFirstUshort(ushort* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Empty body: no per-element cleanup runs for ushort.
	/// </summary>
	internal unsafe static void DestroyUshort(NativeLayouts.wy* allocator, ushort* _Ptr)
	{
	}

	internal unsafe static NativeLayouts.qn* ReturnFirstQn(NativeLayouts.qn* _Val)
	{
		return _Val;
	}

	internal unsafe static void NoOpWy(NativeLayouts.wy* _Left, NativeLayouts.wy* _Right)
	{
	}

	/// <summary>
	/// Identity functions follow for sq through sy; each Alt version has the same body as its
	/// partner.
	/// </summary>
	internal unsafe static NativeLayouts.sq* ReturnFirstSq(NativeLayouts.sq* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.sr* ReturnFirstSr(NativeLayouts.sr* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.ss* ReturnFirstSs(NativeLayouts.ss* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.st* ReturnFirstSt(NativeLayouts.st* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.su* ReturnFirstSu(NativeLayouts.su* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.sy* ReturnFirstSy(NativeLayouts.sy* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.sv* ReturnFirstSv(NativeLayouts.sv* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.sw* ReturnFirstSw(NativeLayouts.sw* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.sx* ReturnFirstSx(NativeLayouts.sx* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.sy* ReturnFirstSyAlt(NativeLayouts.sy* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.sx* ReturnFirstSxAlt(NativeLayouts.sx* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.sw* ReturnFirstSwAlt(NativeLayouts.sw* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.sv* ReturnFirstSvAlt(NativeLayouts.sv* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.su* ReturnFirstSuAlt(NativeLayouts.su* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.st* ReturnFirstStAlt(NativeLayouts.st* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.ss* ReturnFirstSsAlt(NativeLayouts.ss* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.sr* ReturnFirstSrAlt(NativeLayouts.sr* _Val)
	{
		return _Val;
	}

	internal unsafe static NativeLayouts.sq* ReturnFirstSqAlt(NativeLayouts.sq* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Same value as long.MaxValue, 2^63 - 1.
	/// </summary>
	internal static long LongMaxValue()
	{
		return 9223372036854775807L;
	}

	/// <summary>
	/// Despite the name, returns the pointer to the smaller of the two values. Example: *_Left = 5
	/// and *_Right = 3 gives _Right; *_Left = 3 and *_Right = 5 gives _Left. Both pointers are
	/// dereferenced, so neither may be null.
	/// </summary>
	internal unsafe static ulong* LargerUlongPointer(ulong* _Left, ulong* _Right)
	{
		ulong* result;
		// Because the test uses >=, equal values pick _Left.
		if (*_Right >= *_Left)
		{
			result = _Left;
		}
		else
		{
			result = _Right;
		}
		return result;
	}

	/// <summary>
	/// Identity function for the 16-byte block.
	/// </summary>
	internal unsafe static NativeLayouts.NativeBlock16Bytes01* ReturnFirstTr(NativeLayouts.NativeBlock16Bytes01* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Body is identical to ReturnFirstTr.
	/// </summary>
	internal unsafe static NativeLayouts.NativeBlock16Bytes01* ReturnFirstTrAlt(NativeLayouts.NativeBlock16Bytes01* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Returns the sz pointer unchanged.
	/// </summary>
	internal unsafe static NativeLayouts.sz* ReturnFirstSz(NativeLayouts.sz* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Empty body: neither wc pointer is used.
	/// </summary>
	internal unsafe static void NoOpWc(NativeLayouts.wc* _Left, NativeLayouts.wc* _Right)
	{
	}

	/// <summary>
	/// Identity function for the 16-byte block.
	/// </summary>
	internal unsafe static NativeLayouts.NativeBlock16Bytes05* ReturnFirstTt(NativeLayouts.NativeBlock16Bytes05* _Val)
	{
		return _Val;
	}
}
