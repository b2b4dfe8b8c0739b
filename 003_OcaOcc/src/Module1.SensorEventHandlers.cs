// ReSharper disable all
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;
using Oca.Occ.Proxies.Workers.Events;
using Oca.Occ.Proxies.Workers.Networking.Events;
using Oca.Occ.Proxies.Workers.Sensors.Events;

internal partial class Module1
{
    /// <summary>
    /// Points the GCHandle already stored in the slot at a new handler without allocating a new
    /// handle. The slot's 8-byte value stays the same, so anything holding that value now reaches
    /// the new delegate. The slot must hold a live handle from CaptureNetworkSignalHandle. The same
    /// slot pointer is returned so calls can be chained.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe NetworkSignalHandleSlot* WriteNetworkSignalHandler(NetworkSignalHandleSlot* slot, OcaNetworkSignalChannelEventHandler handler)
    {
        // The slot's first 8 bytes are read as a 64-bit integer and turned back into the handle
        // value. On a 32-bit process a stored value such as 0x00A01234 fits and narrows back
        // unchanged.
        IntPtr value = new IntPtr(*(long*)slot);
        // The explicit IntPtr-to-GCHandle conversion rebuilds the handle struct from its value and
        // allocates nothing.
        GCHandle handle = (GCHandle)value;
        // After this the handle keeps the new handler alive and no longer keeps the old one alive.
        // Setting null leaves the slot holding a handle with no target.
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Ends the lifetime of the handle stored by CaptureNetworkSignalHandle. Call it once per
    /// capture, after the last write to the slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseNetworkSignalHandle(NetworkSignalHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        // Free lets the handler be collected if nothing else references it. The slot is zeroed
        // right afterwards, so a freed handle value does not stay in the slot.
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Starts a slot's lifetime by allocating a normal GCHandle for the handler and storing the
    /// handle's value in the slot's first 8 bytes. The handle keeps the handler alive until
    /// ReleaseNetworkSignalHandle frees it, even though the slot itself is plain memory the
    /// collector does not track. Any earlier value in the slot is overwritten without being freed,
    /// so each capture needs its own matching release.
    /// </summary>
    internal static unsafe NetworkSignalHandleSlot* CaptureNetworkSignalHandle(NetworkSignalHandleSlot* slot, OcaNetworkSignalChannelEventHandler handler)
    {
        // ToPointer lets the handle value be widened to long. The store therefore uses the same
        // 8-byte layout that the write and release methods read back, on both 32-bit and 64-bit
        // processes.
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        // The slot is returned so the caller can use the just-initialized slot in the same
        // expression.
        return slot;
    }

    /// <summary>
    /// Placement overload selected by the NetworkSignalPlacementTag tag type. It allocates nothing
    /// and returns the caller-supplied address, so construction happens in storage the caller
    /// already owns. The size is ignored, and the result is null only when where is null.
    /// </summary>
    internal static unsafe void* PlacementAllocate(ulong size, void* where, NetworkSignalPlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Recovers the worker handler without changing ownership: the handle is neither freed nor
    /// reallocated. It can therefore be called any number of times between CaptureWorkerHandle and
    /// ReleaseWorkerHandle. It is marked SecuritySafeCritical, unlike the SecurityCritical write
    /// and release methods, so transparent code may call it under the security transparency model.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaWorkerEventHandler ReadWorkerHandler(WorkerHandleSlot* slot)
    {
        // The slot's first 8 bytes hold the handle value written by CaptureWorkerHandle.
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        // The cast yields null if WriteWorkerHandler last stored null. It throws
        // InvalidCastException if the handle's target is of another type.
        return (OcaWorkerEventHandler)handle.Target;
    }

    /// <summary>
    /// Replaces the worker handler in place. The slot's value and the handle's identity stay the
    /// same; only the object the handle keeps alive changes.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe WorkerHandleSlot* WriteWorkerHandler(WorkerHandleSlot* slot, OcaWorkerEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Frees the worker handle and clears the slot. DebuggerStepThrough makes the debugger step
    /// over this method, as it does for the other slot helpers that carry it.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseWorkerHandle(WorkerHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        // After Free, the value in the slot no longer names a live handle, which is why the slot
        // is set to zero next.
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Allocates the worker handle and pairs with ReleaseWorkerHandle. Between the two calls the
    /// slot may be passed to ReadWorkerHandler and WriteWorkerHandler.
    /// </summary>
    internal static unsafe WorkerHandleSlot* CaptureWorkerHandle(WorkerHandleSlot* slot, OcaWorkerEventHandler handler)
    {
        // Round trip example: if Alloc yields handle value H, the slot stores (long)H, and
        // ReadWorkerHandler rebuilds H from those bytes to reach the same handler.
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    /// <summary>
    /// Identity placement overload for the worker tag. The unused size and tag parameters only
    /// select this overload by their types.
    /// </summary>
    internal static unsafe void* PlacementAllocate(ulong size, void* where, WorkerPlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Returns the audio level handler kept alive by the slot's handle. The slot must hold a live
    /// handle from CaptureAudioLevelHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaAudioLevelSensorEventHandler ReadAudioLevelHandler(AudioLevelHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaAudioLevelSensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Re-targets the existing audio level handle. The slot bytes do not change, so readers of the
    /// slot see the new handler.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe AudioLevelHandleSlot* WriteAudioLevelHandler(AudioLevelHandleSlot* slot, OcaAudioLevelSensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Frees the audio level handle and zeroes the slot. Call it once, after the final read or
    /// write.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseAudioLevelHandle(AudioLevelHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Allocates the handle that keeps the audio level handler alive and stores its value in the
    /// slot's 8 bytes.
    /// </summary>
    internal static unsafe AudioLevelHandleSlot* CaptureAudioLevelHandle(AudioLevelHandleSlot* slot, OcaAudioLevelSensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    /// <summary>
    /// Returns where untouched; the audio level tag only chooses this overload.
    /// </summary>
    internal static unsafe void* PlacementAllocate(ulong size, void* where, AudioLevelPlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Reads the basic sensor handler back through the handle stored in the slot. Ownership of the
    /// handle is unchanged.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaBasicSensorEventHandler ReadBasicSensorHandler(BasicSensorHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaBasicSensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Replaces the basic sensor handler behind the same handle. No new handle is allocated.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe BasicSensorHandleSlot* WriteBasicSensorHandler(BasicSensorHandleSlot* slot, OcaBasicSensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Releases the basic sensor handle. Free runs before the slot is cleared, because the handle
    /// value must be read from the slot first.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseBasicSensorHandle(BasicSensorHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Pins the basic sensor handler's lifetime to a new normal handle until
    /// ReleaseBasicSensorHandle.
    /// </summary>
    internal static unsafe BasicSensorHandleSlot* CaptureBasicSensorHandle(BasicSensorHandleSlot* slot, OcaBasicSensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, BasicSensorPlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Gets the bitstring handler through the slot's handle. The cast fails if the target was set
    /// to a different type.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaBitstringSensorEventHandler ReadBitstringHandler(BitstringHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaBitstringSensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Swaps the bitstring handler while keeping the handle, and so the slot value, the same.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe BitstringHandleSlot* WriteBitstringHandler(BitstringHandleSlot* slot, OcaBitstringSensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Frees the bitstring handle and leaves zero in the slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseBitstringHandle(BitstringHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Creates the bitstring handle and writes its value into the slot. An earlier value is
    /// overwritten without being freed.
    /// </summary>
    internal static unsafe BitstringHandleSlot* CaptureBitstringHandle(BitstringHandleSlot* slot, OcaBitstringSensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, BitstringPlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Returns the boolean handler referenced by the slot's handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaBooleanSensorEventHandler ReadBooleanHandler(BooleanHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaBooleanSensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Changes which boolean handler the existing handle keeps alive.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe BooleanHandleSlot* WriteBooleanHandler(BooleanHandleSlot* slot, OcaBooleanSensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Frees the boolean handle and zeroes the slot. After this, the slot needs a new capture
    /// before it is read again.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseBooleanHandle(BooleanHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Allocates a normal handle for the boolean handler; it lives until ReleaseBooleanHandle.
    /// </summary>
    internal static unsafe BooleanHandleSlot* CaptureBooleanHandle(BooleanHandleSlot* slot, OcaBooleanSensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, BooleanPlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Reads the current-sensor handler through the stored handle without freeing it.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaCurrentSensorEventHandler ReadCurrentHandler(CurrentHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaCurrentSensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Re-points the current-sensor handle at a new handler, possibly null.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe CurrentHandleSlot* WriteCurrentHandler(CurrentHandleSlot* slot, OcaCurrentSensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Frees the current-sensor handle, then clears the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseCurrentHandle(CurrentHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Captures the current-sensor handler in a new handle stored in the slot's 8 bytes.
    /// </summary>
    internal static unsafe CurrentHandleSlot* CaptureCurrentHandle(CurrentHandleSlot* slot, OcaCurrentSensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, CurrentPlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Returns the Float32 handler held by the slot's handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaFloat32SensorEventHandler ReadFloat32Handler(Float32HandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaFloat32SensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Replaces the Float32 handler in place; the slot pointer is returned for chaining.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe Float32HandleSlot* WriteFloat32Handler(Float32HandleSlot* slot, OcaFloat32SensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Releases the Float32 handle; one release per capture.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseFloat32Handle(Float32HandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Stores a new handle for the Float32 handler, widened to 64 bits in the slot.
    /// </summary>
    internal static unsafe Float32HandleSlot* CaptureFloat32Handle(Float32HandleSlot* slot, OcaFloat32SensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, Float32PlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Reads the Float64 handler through the slot's handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaFloat64SensorEventHandler ReadFloat64Handler(Float64HandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaFloat64SensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Updates the Float64 handle's target without changing the slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe Float64HandleSlot* WriteFloat64Handler(Float64HandleSlot* slot, OcaFloat64SensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Frees the Float64 handle and zeroes the slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseFloat64Handle(Float64HandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Allocates and stores the handle for the Float64 handler.
    /// </summary>
    internal static unsafe Float64HandleSlot* CaptureFloat64Handle(Float64HandleSlot* slot, OcaFloat64SensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, Float64PlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Gets the frequency handler from the slot's handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaFrequencySensorEventHandler ReadFrequencyHandler(FrequencyHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaFrequencySensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Swaps the frequency handler behind the unchanged handle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe FrequencyHandleSlot* WriteFrequencyHandler(FrequencyHandleSlot* slot, OcaFrequencySensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Ends the frequency handle's lifetime and clears the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseFrequencyHandle(FrequencyHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Begins the frequency handle's lifetime; it pairs with ReleaseFrequencyHandle.
    /// </summary>
    internal static unsafe FrequencyHandleSlot* CaptureFrequencyHandle(FrequencyHandleSlot* slot, OcaFrequencySensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, FrequencyPlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Returns the gain handler referenced by the slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaGainSensorEventHandler ReadGainHandler(GainHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaGainSensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Re-targets the gain handle in place.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe GainHandleSlot* WriteGainHandler(GainHandleSlot* slot, OcaGainSensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Frees the gain handle, then writes zero to the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseGainHandle(GainHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Allocates the gain handle and records its value in the slot.
    /// </summary>
    internal static unsafe GainHandleSlot* CaptureGainHandle(GainHandleSlot* slot, OcaGainSensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, GainPlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Reads the identification handler through the slot's handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaIdentificationSensorEventHandler ReadIdentificationHandler(IdentificationHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaIdentificationSensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Replaces the identification handler; the handle and slot value stay the same.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe IdentificationHandleSlot* WriteIdentificationHandler(IdentificationHandleSlot* slot, OcaIdentificationSensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Frees the identification handle and zeroes the slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseIdentificationHandle(IdentificationHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Captures the identification handler in a new normal handle.
    /// </summary>
    internal static unsafe IdentificationHandleSlot* CaptureIdentificationHandle(IdentificationHandleSlot* slot, OcaIdentificationSensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, IdentificationPlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Returns the impedance handler held by the slot's handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaImpedanceSensorEventHandler ReadImpedanceHandler(ImpedanceHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaImpedanceSensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Changes the impedance handle's target without reallocating.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ImpedanceHandleSlot* WriteImpedanceHandler(ImpedanceHandleSlot* slot, OcaImpedanceSensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Releases the impedance handle and clears the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseImpedanceHandle(ImpedanceHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Allocates the impedance handle; it keeps the handler alive until release.
    /// </summary>
    internal static unsafe ImpedanceHandleSlot* CaptureImpedanceHandle(ImpedanceHandleSlot* slot, OcaImpedanceSensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, ImpedancePlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Reads the Int16 handler back from the slot's handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaInt16SensorEventHandler ReadInt16Handler(Int16HandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaInt16SensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Re-points the Int16 handle at a new handler.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe Int16HandleSlot* WriteInt16Handler(Int16HandleSlot* slot, OcaInt16SensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Frees the Int16 handle and zeroes the slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseInt16Handle(Int16HandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Stores a fresh handle for the Int16 handler in the slot.
    /// </summary>
    internal static unsafe Int16HandleSlot* CaptureInt16Handle(Int16HandleSlot* slot, OcaInt16SensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, Int16PlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Returns the Int32 handler referenced by the slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaInt32SensorEventHandler ReadInt32Handler(Int32HandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaInt32SensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Swaps the Int32 handler behind the same handle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe Int32HandleSlot* WriteInt32Handler(Int32HandleSlot* slot, OcaInt32SensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Ends the Int32 handle's lifetime.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseInt32Handle(Int32HandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Starts the Int32 handle's lifetime by allocating and storing it.
    /// </summary>
    internal static unsafe Int32HandleSlot* CaptureInt32Handle(Int32HandleSlot* slot, OcaInt32SensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, Int32PlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Reads the Int64 handler through the slot's handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaInt64SensorEventHandler ReadInt64Handler(Int64HandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaInt64SensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Replaces the Int64 handler in place.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe Int64HandleSlot* WriteInt64Handler(Int64HandleSlot* slot, OcaInt64SensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Frees the Int64 handle and clears the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseInt64Handle(Int64HandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Allocates the Int64 handle and writes its value into the slot.
    /// </summary>
    internal static unsafe Int64HandleSlot* CaptureInt64Handle(Int64HandleSlot* slot, OcaInt64SensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, Int64PlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Returns the Int8 handler held by the slot.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaInt8SensorEventHandler ReadInt8Handler(Int8HandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaInt8SensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Re-targets the Int8 handle without changing the slot value.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe Int8HandleSlot* WriteInt8Handler(Int8HandleSlot* slot, OcaInt8SensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Frees the Int8 handle, then zeroes the slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseInt8Handle(Int8HandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Captures the Int8 handler in a new handle stored in the slot.
    /// </summary>
    internal static unsafe Int8HandleSlot* CaptureInt8Handle(Int8HandleSlot* slot, OcaInt8SensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    internal static unsafe void* PlacementAllocate(ulong size, void* where, Int8PlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Reads the level handler through the slot's handle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaLevelSensorEventHandler ReadLevelHandler(LevelHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        return (OcaLevelSensorEventHandler)handle.Target;
    }

    /// <summary>
    /// Changes which level handler the handle keeps alive.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe LevelHandleSlot* WriteLevelHandler(LevelHandleSlot* slot, OcaLevelSensorEventHandler handler)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Target = handler;
        return slot;
    }

    /// <summary>
    /// Releases the level handle and clears the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseLevelHandle(LevelHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        handle.Free();
        *(long*)slot = 0L;
    }

    /// <summary>
    /// Allocates the level handle; it pairs with ReleaseLevelHandle.
    /// </summary>
    internal static unsafe LevelHandleSlot* CaptureLevelHandle(LevelHandleSlot* slot, OcaLevelSensorEventHandler handler)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(handler);
        *(long*)slot = (long)value.ToPointer();
        return slot;
    }

    /// <summary>
    /// Identity placement overload for the level tag; the returned address is where itself.
    /// </summary>
    internal static unsafe void* PlacementAllocate(ulong size, void* where, LevelPlacementTag.__clr_placement_new_t tag)
    {
        return where;
    }

    /// <summary>
    /// Returns the general sensor handler from the slot's handle. As with the other readers, the
    /// slot must hold a live handle value rather than zero.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe OcaSensorEventHandler ReadSensorHandler(SensorHandleSlot* slot)
    {
        IntPtr value = new IntPtr(*(long*)slot);
        GCHandle handle = (GCHandle)value;
        // The cast throws InvalidCastException if the target is not an OcaSensorEventHandler, and
        // yields null if no target is set.
        return (OcaSensorEventHandler)handle.Target;
    }
}
#pragma warning restore 1591

// ReSharper restore all
