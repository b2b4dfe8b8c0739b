/*
 * Keeps managed event-handler delegates reachable from native-layout memory by storing a GCHandle,
 * as a 64-bit integer, in the first eight bytes of each handle-ref struct. Each handler kind has
 * four methods: Alloc creates the handle and writes it into the slot, Get and Set read the slot to
 * fetch or replace the delegate, and Free releases the handle and zeroes the slot. Call them in
 * that order: Alloc, then any number of Get and Set calls, then one Free. If the slot holds zero,
 * GCHandle.FromIntPtr throws. The PlacementAllocate overloads return the caller's memory
 * unchanged, and the list helpers copy or tear down float and dB lists, optionally releasing their
 * storage.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using Oca.Occ.Proxies.Workers.Actuators.Events;

internal unsafe partial class Module1
{
    /// <summary>
    /// Returns the delegate held by the handle stored in the slot. Only the first eight bytes of
    /// the struct are read.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaDelayExtendedEventHandler GetDelayExtendedHandler(DelayExtendedHandleRef* handleRef)
    {
        // The slot is read as a long, then turned into an IntPtr and then a GCHandle. If Set last
        // stored null, the cast yields null. If the slot is zero, FromIntPtr throws
        // InvalidOperationException.
        return ((OcaDelayExtendedEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }


    /// <summary>
    /// Replaces the delegate behind the existing handle instead of allocating a new one. The slot's
    /// integer stays the same, so any other code holding that value sees the new delegate too.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe DelayExtendedHandleRef* SetDelayExtendedHandler(DelayExtendedHandleRef* handleRef, OcaDelayExtendedEventHandler t)
    {
        // GCHandle is a struct, but this copy refers to the same runtime handle-table entry.
        // Assigning Target through the local is therefore enough, and nothing has to be written
        // back to the slot.
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        // Returns the same pointer it received, so the caller can chain calls on the struct.
        return handleRef;
    }
    /// <summary>
    /// Releases the handle and clears the slot. After this, the delegate is no longer kept alive by
    /// this struct.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeDelayExtendedHandle(DelayExtendedHandleRef* handleRef)
    {
        // Free must run before the slot is zeroed, because zeroing first would lose the only value
        // that identifies the handle. Once the slot is zero, a second Free or any Get or Set on
        // this struct throws from FromIntPtr instead of touching a released handle.
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    /// <summary>
    /// Creates a Normal-type GCHandle for t, which keeps the delegate from being collected while
    /// only native-layout memory refers to it. The slot is overwritten without checking its old
    /// contents, so an earlier handle in the same struct must be freed first. Otherwise that handle
    /// stays allocated with nothing pointing at it.
    /// </summary>
    internal static unsafe DelayExtendedHandleRef* AllocDelayExtendedHandle(DelayExtendedHandleRef* handleRef, OcaDelayExtendedEventHandler t)
    {
        // The handle becomes an IntPtr and then a long, so it fills the eight-byte slot the same
        // way in 32-bit and 64-bit processes. The next line reads num's bytes as a long, which is
        // just num itself.
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    /// <summary>
    /// Placement form of allocation. Size and placement are ignored, and the where pointer is
    /// returned as is, so the object is built in memory the caller already owns. The placement
    /// parameter's type only selects this overload among those with the same name.
    /// </summary>
    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, DelayExtendedPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Reads the slot the same way as the other getters, for the delay handler type. The cast
    /// throws InvalidCastException if the handle holds a delegate of a different type.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaDelayEventHandler GetDelayHandler(DelayHandleRef* handleRef)
    {
        return ((OcaDelayEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe DelayHandleRef* SetDelayHandler(DelayHandleRef* handleRef, OcaDelayEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }
    /// <summary>
    /// Used once at the end of the struct's life, after the last Get or Set on it.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeDelayHandle(DelayHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    /// <summary>
    /// Because an allocated handle's IntPtr is never zero, a nonzero slot after this call tells the
    /// other three delay methods that a live handle is present.
    /// </summary>
    internal static unsafe DelayHandleRef* AllocDelayHandle(DelayHandleRef* handleRef, OcaDelayEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    /// <summary>
    /// Returns where unchanged, like the delay-extended overload. No memory is reserved here, so
    /// the size argument has no effect.
    /// </summary>
    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, DelayPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Matching release for the placement form. Its body is empty, so nothing is freed, which fits
    /// where pointing at memory the caller still owns.
    /// </summary>
    internal static unsafe void delete(void* pointer, void* where, DelayPlacement.__clr_placement_new_t placement)
    {
    }

    /// <summary>
    /// Runs aiqe on the list, then passes the list and the constant 16 to the two-argument delete
    /// overload, but only when bit 0 of flags is set. The list pointer is returned in both cases,
    /// so the result says nothing about which path ran.
    /// </summary>
    internal static unsafe void* DisposeCurveDBrList(OcaDynamicsCurveProxyOcaDBrList* list, uint flags)
    {
        aiqe(list);
        // Only bit 0 matters. Flags of 1 or 3 take the branch, while 0 or 2 skip it and leave the
        // memory in place after aiqe has run.
        if ((flags & 1u) != 0u)
        {
            delete((void*)list, 16ul);
        }

        return (void*)list;
    }

    /// <summary>
    /// Both pointers are cast to NativeList* and passed to aiqc, with list as the destination and
    /// source second. The list is returned for chaining. The Float32 list assign helpers for the
    /// FIR and polynomial proxies call aiqc the same way.
    /// </summary>
    internal static unsafe OcaDynamicsCurveProxyOcaFloat32List* AssignCurveFloat32List(OcaDynamicsCurveProxyOcaFloat32List* list, OcaDynamicsCurveProxyOcaFloat32List* source)
    {
        aiqc((NativeList*)list, (NativeList*)source);
        return list;
    }

    /// <summary>
    /// Has the same shape as the dB-list disposer, but the first step calls aiqd. The FIR and
    /// polynomial Float32 disposers call aizc and ajbf instead, so the cleanup call differs per
    /// list type even though the assign step is shared.
    /// </summary>
    internal static unsafe void* DisposeCurveFloat32List(OcaDynamicsCurveProxyOcaFloat32List* list, uint flags)
    {
        aiqd(list);
        if ((flags & 1u) != 0u)
        {
            delete((void*)list, 16ul);
        }

        return (void*)list;
    }

    /// <summary>
    /// Returns the dynamics-curve handler. A null result means Set last stored null, not that the
    /// slot is empty, because an empty slot throws instead.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaDynamicsCurveEventHandler GetDynamicsCurveHandler(DynamicsCurveHandleRef* handleRef)
    {
        return ((OcaDynamicsCurveEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }
    /// <summary>
    /// Throws before changing anything if the slot was never allocated or was already freed.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe DynamicsCurveHandleRef* SetDynamicsCurveHandler(DynamicsCurveHandleRef* handleRef, OcaDynamicsCurveEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeDynamicsCurveHandle(DynamicsCurveHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    /// <summary>
    /// Pair each call with exactly one FreeDynamicsCurveHandle on the same struct. Calling this
    /// twice on one struct without a Free in between leaves the first handle allocated.
    /// </summary>
    internal static unsafe DynamicsCurveHandleRef* AllocDynamicsCurveHandle(DynamicsCurveHandleRef* handleRef, OcaDynamicsCurveEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }
    /// <summary>
    /// No storage is reserved for the dynamics-curve object. It is constructed at where.
    /// </summary>
    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, DynamicsCurvePlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Returns the detector handler stored by AllocDynamicsDetectorHandle or replaced later by
    /// SetDynamicsDetectorHandler.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaDynamicsDetectorEventHandler GetDynamicsDetectorHandler(DynamicsDetectorHandleRef* handleRef)
    {
        return ((OcaDynamicsDetectorEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    /// <summary>
    /// Changing the target does not reallocate the handle. The integer in the slot and the later
    /// Free call are unaffected.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe DynamicsDetectorHandleRef* SetDynamicsDetectorHandler(DynamicsDetectorHandleRef* handleRef, OcaDynamicsDetectorEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeDynamicsDetectorHandle(DynamicsDetectorHandleRef* handleRef)
    {
        // Zeroing after Free returns the struct to the state it had before Alloc, so
        // AllocDynamicsDetectorHandle can be called on it again.
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    internal static unsafe DynamicsDetectorHandleRef* AllocDynamicsDetectorHandle(DynamicsDetectorHandleRef* handleRef, OcaDynamicsDetectorEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, DynamicsDetectorPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Reads the dynamics handler from the slot. If the handle holds null, this returns null rather
    /// than throwing.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaDynamicsEventHandler GetDynamicsHandler(DynamicsHandleRef* handleRef)
    {
        return ((OcaDynamicsEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe DynamicsHandleRef* SetDynamicsHandler(DynamicsHandleRef* handleRef, OcaDynamicsEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeDynamicsHandle(DynamicsHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    /// <summary>
    /// Afterward, GetDynamicsHandler on the same struct returns t until SetDynamicsHandler or
    /// FreeDynamicsHandle is called.
    /// </summary>
    internal static unsafe DynamicsHandleRef* AllocDynamicsHandle(DynamicsHandleRef* handleRef, OcaDynamicsEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    /// <summary>
    /// Ignores its size and placement arguments. They exist only so overload resolution reaches
    /// this version.
    /// </summary>
    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, DynamicsPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Returns the arbitrary-curve filter handler held by the slot's handle.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaFilterArbitraryCurveEventHandler GetFilterArbitraryCurveHandler(FilterArbitraryCurveHandleRef* handleRef)
    {
        return ((OcaFilterArbitraryCurveEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe FilterArbitraryCurveHandleRef* SetFilterArbitraryCurveHandler(FilterArbitraryCurveHandleRef* handleRef, OcaFilterArbitraryCurveEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    /// <summary>
    /// DebuggerStepThrough makes the debugger step over this method. The order of the two
    /// attributes differs between methods and has no effect.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeFilterArbitraryCurveHandle(FilterArbitraryCurveHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    /// <summary>
    /// The handle keeps t alive for as long as the slot owns it. Once
    /// FreeFilterArbitraryCurveHandle runs, the delegate can be collected if nothing else refers to
    /// it.
    /// </summary>
    internal static unsafe FilterArbitraryCurveHandleRef* AllocFilterArbitraryCurveHandle(FilterArbitraryCurveHandleRef* handleRef, OcaFilterArbitraryCurveEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, FilterArbitraryCurvePlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Getters are marked SecuritySafeCritical while Set and Free are marked SecurityCritical.
    /// Under the security transparency model, only the getter may be called directly from
    /// transparent code.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaFilterClassicalEventHandler GetFilterClassicalHandler(FilterClassicalHandleRef* handleRef)
    {
        return ((OcaFilterClassicalEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe FilterClassicalHandleRef* SetFilterClassicalHandler(FilterClassicalHandleRef* handleRef, OcaFilterClassicalEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeFilterClassicalHandle(FilterClassicalHandleRef* handleRef)
    {
        // Releasing the handle does not run or dispose the delegate. It only stops this struct
        // from keeping the delegate alive.
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    internal static unsafe FilterClassicalHandleRef* AllocFilterClassicalHandle(FilterClassicalHandleRef* handleRef, OcaFilterClassicalEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    /// <summary>
    /// Returns the caller's where pointer for the classical-filter object.
    /// </summary>
    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, FilterClassicalPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Copies source into list through aiqc after casting both to NativeList*. Returns list.
    /// </summary>
    internal static unsafe OcaFilterFIRProxyOcaFloat32List* AssignFirFloat32List(OcaFilterFIRProxyOcaFloat32List* list, OcaFilterFIRProxyOcaFloat32List* source)
    {
        aiqc((NativeList*)list, (NativeList*)source);
        return list;
    }

    /// <summary>
    /// Calls aizc on the list, then releases the storage only when bit 0 of flags is set. For
    /// example, flags 1 frees the storage and flags 0 keeps it, and the list pointer is returned in
    /// both cases.
    /// </summary>
    internal static unsafe void* DisposeFirFloat32List(OcaFilterFIRProxyOcaFloat32List* list, uint flags)
    {
        aizc(list);
        if ((flags & 1u) != 0u)
        {
            delete((void*)list, 16ul);
        }

        return (void*)list;
    }

    /// <summary>
    /// Returns the FIR filter handler. The cast needs the stored delegate to be an
    /// OcaFilterFIREventHandler.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaFilterFIREventHandler GetFilterFirHandler(FilterFirHandleRef* handleRef)
    {
        return ((OcaFilterFIREventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe FilterFirHandleRef* SetFilterFirHandler(FilterFirHandleRef* handleRef, OcaFilterFIREventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeFilterFirHandle(FilterFirHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    /// <summary>
    /// Writes the new handle's value into the first eight bytes of the FIR handle-ref struct. Any
    /// earlier value there is discarded.
    /// </summary>
    internal static unsafe FilterFirHandleRef* AllocFilterFirHandle(FilterFirHandleRef* handleRef, OcaFilterFIREventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, FilterFirPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Returns the parametric-filter handler from the handle in the slot.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaFilterParametricEventHandler GetFilterParametricHandler(FilterParametricHandleRef* handleRef)
    {
        return ((OcaFilterParametricEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    /// <summary>
    /// Keeps the existing handle and only changes its target. Free is still needed exactly once
    /// afterward.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe FilterParametricHandleRef* SetFilterParametricHandler(FilterParametricHandleRef* handleRef, OcaFilterParametricEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeFilterParametricHandle(FilterParametricHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    /// <summary>
    /// Allocation must come before any Get, Set or Free on this struct, because those three all
    /// start by turning the slot back into a GCHandle.
    /// </summary>
    internal static unsafe FilterParametricHandleRef* AllocFilterParametricHandle(FilterParametricHandleRef* handleRef, OcaFilterParametricEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, FilterParametricPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Same copy path as the curve and FIR Float32 lists: both pointers are cast to NativeList* and
    /// passed to aiqc.
    /// </summary>
    internal static unsafe OcaFilterPolynomialProxyOcaFloat32List* AssignPolynomialFloat32List(OcaFilterPolynomialProxyOcaFloat32List* list, OcaFilterPolynomialProxyOcaFloat32List* source)
    {
        aiqc((NativeList*)list, (NativeList*)source);
        return list;
    }

    /// <summary>
    /// The teardown step here is ajbf, while the delete call depends on bit 0 of flags as in the
    /// other list disposers.
    /// </summary>
    internal static unsafe void* DisposePolynomialFloat32List(OcaFilterPolynomialProxyOcaFloat32List* list, uint flags)
    {
        ajbf(list);
        if ((flags & 1u) != 0u)
        {
            delete((void*)list, 16ul);
        }

        return (void*)list;
    }

    /// <summary>
    /// Returns the polynomial-filter handler.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaFilterPolynomialEventHandler GetFilterPolynomialHandler(FilterPolynomialHandleRef* handleRef)
    {
        return ((OcaFilterPolynomialEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe FilterPolynomialHandleRef* SetFilterPolynomialHandler(FilterPolynomialHandleRef* handleRef, OcaFilterPolynomialEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    /// <summary>
    /// Clears the slot after freeing, so a repeated Free fails in FromIntPtr instead of freeing a
    /// handle twice.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeFilterPolynomialHandle(FilterPolynomialHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    internal static unsafe FilterPolynomialHandleRef* AllocFilterPolynomialHandle(FilterPolynomialHandleRef* handleRef, OcaFilterPolynomialEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, FilterPolynomialPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Returns the Float32 actuator handler stored in the slot.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaFloat32ActuatorEventHandler GetFloat32ActuatorHandler(Float32ActuatorHandleRef* handleRef)
    {
        return ((OcaFloat32ActuatorEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe Float32ActuatorHandleRef* SetFloat32ActuatorHandler(Float32ActuatorHandleRef* handleRef, OcaFloat32ActuatorEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeFloat32ActuatorHandle(Float32ActuatorHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    /// <summary>
    /// Creates a handle that stays valid until FreeFloat32ActuatorHandle is called on the same
    /// struct.
    /// </summary>
    internal static unsafe Float32ActuatorHandleRef* AllocFloat32ActuatorHandle(Float32ActuatorHandleRef* handleRef, OcaFloat32ActuatorEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, Float32ActuatorPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Returns the Float64 actuator handler. It throws InvalidOperationException if the slot is
    /// zero.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaFloat64ActuatorEventHandler GetFloat64ActuatorHandler(Float64ActuatorHandleRef* handleRef)
    {
        return ((OcaFloat64ActuatorEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe Float64ActuatorHandleRef* SetFloat64ActuatorHandler(Float64ActuatorHandleRef* handleRef, OcaFloat64ActuatorEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeFloat64ActuatorHandle(Float64ActuatorHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    /// <summary>
    /// Stores the new handle in the slot. The returned pointer is handleRef itself.
    /// </summary>
    internal static unsafe Float64ActuatorHandleRef* AllocFloat64ActuatorHandle(Float64ActuatorHandleRef* handleRef, OcaFloat64ActuatorEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, Float64ActuatorPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Returns the frequency-actuator handler from the slot.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaFrequencyActuatorEventHandler GetFrequencyActuatorHandler(FrequencyActuatorHandleRef* handleRef)
    {
        return ((OcaFrequencyActuatorEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe FrequencyActuatorHandleRef* SetFrequencyActuatorHandler(FrequencyActuatorHandleRef* handleRef, OcaFrequencyActuatorEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    /// <summary>
    /// Releases the frequency-actuator handle and zeroes the slot. Get, Set and Free on this struct
    /// throw until it is allocated again.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeFrequencyActuatorHandle(FrequencyActuatorHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    internal static unsafe FrequencyActuatorHandleRef* AllocFrequencyActuatorHandle(FrequencyActuatorHandleRef* handleRef, OcaFrequencyActuatorEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, FrequencyActuatorPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Returns the gain handler referenced by the slot.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaGainEventHandler GetGainHandler(GainHandleRef* handleRef)
    {
        return ((OcaGainEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe GainHandleRef* SetGainHandler(GainHandleRef* handleRef, OcaGainEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeGainHandle(GainHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    /// <summary>
    /// The slot takes the handle's full 64-bit value, so the struct must have at least eight
    /// writable bytes at handleRef.
    /// </summary>
    internal static unsafe GainHandleRef* AllocGainHandle(GainHandleRef* handleRef, OcaGainEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, GainPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Reads the same 64-bit slot as the other getters.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaIdentificationActuatorEventHandler GetIdentificationActuatorHandler(IdentificationActuatorHandleRef* handleRef)
    {
        // Unlike the other getters, this builds the IntPtr directly from the long instead of going
        // through a void* cast. On a 32-bit process, the IntPtr(long) constructor throws
        // OverflowException for values outside the Int32 range.
        return ((OcaIdentificationActuatorEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr(*(long*)handleRef)).Target);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe IdentificationActuatorHandleRef* SetIdentificationActuatorHandler(IdentificationActuatorHandleRef* handleRef, OcaIdentificationActuatorEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeIdentificationActuatorHandle(IdentificationActuatorHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    /// <summary>
    /// Allocates the identification-actuator handle in the same way as the other Alloc methods.
    /// </summary>
    internal static unsafe IdentificationActuatorHandleRef* AllocIdentificationActuatorHandle(IdentificationActuatorHandleRef* handleRef, OcaIdentificationActuatorEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, IdentificationActuatorPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Returns the Int16 actuator handler.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaInt16ActuatorEventHandler GetInt16ActuatorHandler(Int16ActuatorHandleRef* handleRef)
    {
        return ((OcaInt16ActuatorEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe Int16ActuatorHandleRef* SetInt16ActuatorHandler(Int16ActuatorHandleRef* handleRef, OcaInt16ActuatorEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeInt16ActuatorHandle(Int16ActuatorHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    /// <summary>
    /// Any handle already in the slot is overwritten without being freed.
    /// </summary>
    internal static unsafe Int16ActuatorHandleRef* AllocInt16ActuatorHandle(Int16ActuatorHandleRef* handleRef, OcaInt16ActuatorEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, Int16ActuatorPlacement.__clr_placement_new_t placement)
    {
        return where;
    }

    /// <summary>
    /// Returns the Int32 actuator handler, or null if the handle's target was set to null.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OcaInt32ActuatorEventHandler GetInt32ActuatorHandler(Int32ActuatorHandleRef* handleRef)
    {
        return ((OcaInt32ActuatorEventHandler)GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Target);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe Int32ActuatorHandleRef* SetInt32ActuatorHandler(Int32ActuatorHandleRef* handleRef, OcaInt32ActuatorEventHandler t)
    {
        var handle = GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef)));
        handle.Target = t;
        return handleRef;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeInt32ActuatorHandle(Int32ActuatorHandleRef* handleRef)
    {
        GCHandle.FromIntPtr(new global::System.IntPtr((void*)(*(long*)handleRef))).Free();
        (*(long*)handleRef) = 0L;
    }

    /// <summary>
    /// Creates the handle for t and writes it to the slot. Free it later with
    /// FreeInt32ActuatorHandle.
    /// </summary>
    internal static unsafe Int32ActuatorHandleRef* AllocInt32ActuatorHandle(Int32ActuatorHandleRef* handleRef, OcaInt32ActuatorEventHandler t)
    {
        var num = ((IntPtr)GCHandle.Alloc(t)).ToInt64();
        *(long*)handleRef = (*(long*)(&num));
        return handleRef;
    }

    /// <summary>
    /// Returns where unchanged for the Int32 actuator object, like every other PlacementAllocate
    /// overload.
    /// </summary>
    internal static unsafe void* PlacementAllocate(global::System.UInt64 size, void* where, Int32ActuatorPlacement.__clr_placement_new_t placement)
    {
        return where;
    }
}
