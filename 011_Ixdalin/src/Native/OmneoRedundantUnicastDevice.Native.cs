/*
 * Holds a redundant-unicast device record of three strings: a virtual IP address and two device IP
 * addresses. The model's Io method gives the field order of the OCP.1 form. The OccHelpers
 * functions create, copy, delete, compare and serialize the native record through NativeRecords
 * and NativeHeap, and the managed OmneoRedundantUnicastDevice reads each field back as an
 * OcaString.
 */
using System;

/// <summary>
/// Native handle type whose Model pointer refers to the record.
/// </summary>
internal struct OmneoRedundantUnicastDevice_
{
    internal IntPtr Model;
}

/// <summary>Model of an OmneoRedundantUnicastDevice (OCP.1: VirtualIpAddress, DeviceIpAddress1, DeviceIpAddress2 as OcaString).</summary>
internal sealed class OmneoRedundantUnicastDeviceModel : NativeRecord
{
    internal string VirtualIpAddress;
    internal string DeviceIpAddress1;
    internal string DeviceIpAddress2;

    /// <summary>
    /// The order of these calls fixes the field order on the wire.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.Str(ref VirtualIpAddress);
        io.Str(ref DeviceIpAddress1);
        io.Str(ref DeviceIpAddress2);
    }
}

internal static unsafe partial class OccHelpers
{
    /// <summary>
    /// Takes the Value of each OcaString; the three arguments fill the fields in declaration order.
    /// </summary>
    internal static OmneoRedundantUnicastDevice_* OmneoRedundantUnicastDevice_new(Oca.Occ.DataTypes.OcaString virtualIpAddress, Oca.Occ.DataTypes.OcaString deviceIpAddress1, Oca.Occ.DataTypes.OcaString deviceIpAddress2)
    {
        return NativeRecords.New<OmneoRedundantUnicastDevice_>(new OmneoRedundantUnicastDeviceModel { VirtualIpAddress = virtualIpAddress.Value, DeviceIpAddress1 = deviceIpAddress1.Value, DeviceIpAddress2 = deviceIpAddress2.Value });
    }

    /// <summary>
    /// Hands New the model that NativeHeap.Get finds behind source.
    /// </summary>
    internal static OmneoRedundantUnicastDevice_* OmneoRedundantUnicastDevice_copy(OmneoRedundantUnicastDevice_* source) { return NativeRecords.New<OmneoRedundantUnicastDevice_>(NativeHeap.Get(source)); }
    internal static void OmneoRedundantUnicastDevice_delete(OmneoRedundantUnicastDevice_* native) { NativeHeap.Delete(native); }
    /// <summary>
    /// Comparison is delegated to NativeRecords.Equal.
    /// </summary>
    internal static bool OmneoRedundantUnicastDevice_equals(OmneoRedundantUnicastDevice_* lhs, OmneoRedundantUnicastDevice_* rhs) { return NativeRecords.Equal(lhs, rhs); }
    /// <summary>
    /// Serialization goes through NativeRecords.Write with the caller's destination and writer.
    /// </summary>
    internal static void OmneoRedundantUnicastDevice_GetObjectData(OmneoRedundantUnicastDevice_* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
}

namespace Ixdalin.Omneo.DataTypes
{
    using Oca.Occ.DataTypes;

    public sealed partial class OmneoRedundantUnicastDevice
    {
        private unsafe OmneoRedundantUnicastDevice(OmneoRedundantUnicastDevice_* native) { m_native = native; }

        /// <summary>
        /// Resolves the model behind m_native on every access.
        /// </summary>
        private unsafe OmneoRedundantUnicastDeviceModel Model { get { return NativeRecords.Of<OmneoRedundantUnicastDeviceModel>(m_native); } }

        /// <summary>
        /// GC.KeepAlive keeps this wrapper reachable until the string has been read from the model
        /// behind m_native; the other two properties follow the same pattern.
        /// </summary>
        public OcaString VirtualIpAddress { get { var v = new OcaString(Model.VirtualIpAddress); GC.KeepAlive(this); return v; } }

        public OcaString DeviceIpAddress1 { get { var v = new OcaString(Model.DeviceIpAddress1); GC.KeepAlive(this); return v; } }

        public OcaString DeviceIpAddress2 { get { var v = new OcaString(Model.DeviceIpAddress2); GC.KeepAlive(this); return v; } }
    }
}
