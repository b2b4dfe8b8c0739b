/*
 * Holds a service counter record made of a name and a uint32 value. The model's Io fixes the OCP.1
 * order, name then value. The NativeMethods functions allocate blocks, build or copy records into
 * them, and release, compare and encode them. The managed OmneoServiceCounter reads the name back.
 */
using System;

internal struct OmneoServiceCounter_Native
{
    internal IntPtr Model;
}

/// <summary>Model of an OmneoServiceCounter (OCP.1: Name as OcaString, Value as uint32).</summary>
internal sealed class OmneoServiceCounterModel : NativeRecord
{
    internal string Name;
    internal uint Value;

    internal override void Io(Ocp1Io io)
    {
        io.Str(ref Name);
        io.U32(ref Value);
    }
}

namespace Ixdalin.Omneo
{
    using Oca.Occ.DataTypes;

    internal static unsafe partial class NativeMethods
    {
        internal static void* sg_new(ulong size) { return NativeHeap.New(size); }
        /// <summary>
        /// The size argument is accepted but not passed to NativeHeap.Delete.
        /// </summary>
        internal static void sg_delete(void* block, ulong size) { NativeHeap.Delete(block); }
        /// <summary>
        /// Fills block from an existing counter; the next overload builds one from a name and a
        /// value.
        /// </summary>
        internal static OmneoServiceCounter_Native* omneo_service_counter_new(OmneoServiceCounter_Native* block, OmneoServiceCounter_Native* source) { return NativeRecords.Copy(block, source); }
        /// <summary>
        /// The OcaUint32 is converted to uint for the model.
        /// </summary>
        internal static OmneoServiceCounter_Native* omneo_service_counter_new(OmneoServiceCounter_Native* block, OcaString name, OcaUint32 value) { return NativeRecords.Make<OmneoServiceCounter_Native>(block, new OmneoServiceCounterModel { Name = name.Value, Value = (uint)value }); }
        internal static void omneo_service_counter_release(OmneoServiceCounter_Native* native) { NativeRecords.Destroy(native); }
        /// <summary>
        /// Reads the value straight from the model behind the native pointer.
        /// </summary>
        internal static uint omneo_service_counter_get_value(OmneoServiceCounter_Native* native) { return NativeRecords.Of<OmneoServiceCounterModel>(native).Value; }
        internal static bool omneo_service_counter_equal(OmneoServiceCounter_Native* lhs, OmneoServiceCounter_Native* rhs) { return NativeRecords.Equal(lhs, rhs); }
        internal static void omneo_service_counter_encode(OmneoServiceCounter_Native* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
    }
}

namespace Ixdalin.Omneo.DataTypes
{
    using Oca.Occ.DataTypes;

    public sealed partial class OmneoServiceCounter
    {
        private unsafe OmneoServiceCounter(OmneoServiceCounter_Native* native) { m_native = native; }

        /// <summary>
        /// KeepAlive holds this wrapper reachable until Name has been read from the model behind
        /// m_native.
        /// </summary>
        public unsafe OcaString Name { get { var v = new OcaString(NativeRecords.Of<OmneoServiceCounterModel>(m_native).Name); GC.KeepAlive(this); return v; } }
    }
}
