/*
 * Device-side models for the OCA managers at their fixed object numbers. Each model sets its class
 * ID and properties in its constructor and answers protocol methods through a static
 * OcaMethodTable. The device manager folds an error flag into its State property and lists the
 * director's managers. The firmware manager runs an update process in which an active image is
 * begun, filled with numbered chunks, verified and ended, handing images and passive updates to
 * callbacks. The time manager keeps its clock as a tick offset from the system clock.
 * OcaDirectorNative registers each model, throwing when the object number is taken, and Module1
 * and the managed constructors build models and forward native calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// Native blocks of the hosted managers; each carries only a Model pointer.
/// </summary>
internal struct OcaDeviceManager { internal IntPtr Model; }
internal struct OcaFirmwareManager { internal IntPtr Model; }
internal struct OcaAudioProcessingManager { internal IntPtr Model; }
internal struct OcaCodingManager { internal IntPtr Model; }
internal struct OcaDeviceTimeManager { internal IntPtr Model; }

/// <summary>OcaManager (1.3): a manager at its well-known ONo.</summary>
internal class OcaManagerModel : OcaRootModel
{
    /// <summary>
    /// Every manager's class ID is 1.3 followed by its index, which is the prefix WriteManagers
    /// filters on.
    /// </summary>
    internal OcaManagerModel(uint oNo, ushort index, string role)
    {
        ONo = oNo;
        ClassID = new ushort[] { 1, 3, index };
        Role = role;
    }
}

/// <summary>
/// OcaDeviceManager (1.3.1, ONo 1). Properties 3.1 ModelGUID, 3.2 SerialNumber, 3.3 ModelDescription, 3.4 DeviceName,
/// 3.5 OcaVersion, 3.6 DeviceRole, 3.7 UserInventoryCode, 3.8 Enabled, 3.9 State, 3.10 Busy, 3.11 ResetCause,
/// 3.12 Message, 3.13 Managers, 3.14 DeviceRevisionID.
/// </summary>
internal sealed class OcaDeviceManagerModel : OcaManagerModel
{
    /// <summary>
    /// The State bit added while the error flag is set.
    /// </summary>
    internal const ushort StateError = 4;
    /// <summary>
    /// Stored by SetResetKey exactly as received and not read anywhere in this code.
    /// </summary>
    internal byte[] ResetKey;
    internal byte[] ResetAddress;
    internal bool Error;
    /// <summary>
    /// Starts at 1, and the constructor publishes it through SetState.
    /// </summary>
    internal ushort OperationalState = 1;

    /// <summary>
    /// Most entries bind a Get or Set straight to a stored property; SetResetKey reads a fixed
    /// 16-byte key followed by a blob address, and ClearResetCause writes 0.
    /// </summary>
    internal static readonly OcaMethodTable Table = new OcaMethodTable("OcaDeviceManager", RootMethods)
        .Get("GetOcaVersion", "OcaVersion").Get("GetModelGUID", "ModelGUID").Get("GetSerialNumber", "SerialNumber")
        .Get("GetDeviceName", "DeviceName").Set("SetDeviceName", "DeviceName").Get("GetModelDescription", "ModelDescription")
        .Get("GetDeviceRole", "DeviceRole").Set("SetDeviceRole", "DeviceRole").Get("GetUserInventoryCode", "UserInventoryCode")
        .Set("SetUserInventoryCode", "UserInventoryCode").Get("GetEnabled", "Enabled").Set("SetEnabled", "Enabled").Get("GetState", "State")
        .M("SetResetKey", (o, c) => ((OcaDeviceManagerModel)o).SetResetKey(c.Read<byte[]>((byte[] s, ref int p, out byte[] v) => Ocp1Codec.ReadBytes(s, ref p, 16, out v)), c.Read<byte[]>(Ocp1Codec.ReadBlob)), true)
        .Get("GetResetCause", "ResetCause").M("ClearResetCause", (o, c) => o.SetProperty("ResetCause", d => Ocp1Codec.WriteUint8(d, 0)), true)
        .Get("GetMessage", "Message").Set("SetMessage", "Message")
        .M("GetManagers", (o, c) => c.Out(d => ((OcaDeviceManagerModel)o).WriteManagers(d)))
        .Get("GetDeviceRevisionID", "DeviceRevisionID");

    /// <summary>
    /// Object number 1 with class index 1. Text properties start as empty strings, and a null
    /// device name also becomes empty.
    /// </summary>
    internal OcaDeviceManagerModel(ulong modelGuid, string deviceName) : base(1, 1, "DeviceManager")
    {
        SetProperty("ModelGUID", d => Ocp1Codec.WriteUint64(d, modelGuid));
        foreach (string p in new[] { "SerialNumber", "DeviceRole", "UserInventoryCode", "Message", "DeviceRevisionID" })
            SetProperty(p, d => Ocp1Codec.WriteString(d, string.Empty));
        // ModelDescription is written as three consecutive strings, all empty at first.
        SetProperty("ModelDescription", d => { Ocp1Codec.WriteString(d, string.Empty); Ocp1Codec.WriteString(d, string.Empty); Ocp1Codec.WriteString(d, string.Empty); });
        SetProperty("DeviceName", d => Ocp1Codec.WriteString(d, deviceName ?? string.Empty));
        SetProperty("OcaVersion", d => Ocp1Codec.WriteUint16(d, 2));
        SetProperty("Enabled", d => Ocp1Codec.WriteBoolean(d, true));
        SetProperty("Busy", d => Ocp1Codec.WriteBoolean(d, false));
        SetProperty("ResetCause", d => Ocp1Codec.WriteUint8(d, 0));
        // Publishes State before any client can read it: operational state 1 with no error encodes
        // as 1.
        SetState(false, OperationalState);
    }

    internal override OcaMethodTable Methods { get { return Table; } }

    private byte SetResetKey(byte[] key, byte[] address)
    {
        ResetKey = key;
        ResetAddress = address;
        return Ocp1Status.OK;
    }

    /// <summary>State: the operational state bits, plus Error (4) while the error state is set.</summary>
    internal void SetState(bool error, ushort state)
    {
        Error = error;
        OperationalState = state;
        // The published value ORs the error bit into the state, so state 1 with error true encodes
        // as 1 | 4 = 5. The fields and the property are set together so that the native getters
        // agree with what clients read.
        SetProperty("State", d => Ocp1Codec.WriteUint16(d, (ushort)(state | (error ? StateError : 0))));
    }

    /// <summary>The managers the director hosts (class 1.3.x), as OcaManagerDescriptor list.</summary>
    private void WriteManagers(List<byte> d)
    {
        // Includes every director object whose class ID starts with 1.3, this manager among them,
        // sorted by object number, and describes each by its role, class ID and class version.
        List<OcaManagerDescriptorModel> managers = OcaDeviceObjects.Of(Director).All()
            .Where(m => m.ClassID.Length >= 3 && m.ClassID[0] == 1 && m.ClassID[1] == 3).OrderBy(m => m.ONo)
            .Select(m => new OcaManagerDescriptorModel { ObjectNumber = m.ONo, Name = m.Role, ClassID = m.ClassID, ClassVersion = m.ClassVersion }).ToList();
        Ocp1Codec.WriteList(d, managers, (x, m) => x.AddRange(m.Encode()));
    }
}

/// <summary>
/// OcaFirmwareManager (1.3.3, ONo 3). Property 3.1 ComponentVersions; methods 3.1 GetComponentVersions,
/// 3.2 StartUpdateProcess, 3.3 BeginActiveImageUpdate, 3.4 AddImageData, 3.5 VerifyImage, 3.6 EndActiveImageUpdate,
/// 3.7 BeginPassiveComponentUpdate, 3.8 EndUpdateProcess. The device's handlers take the images.
/// </summary>
internal sealed class OcaFirmwareManagerModel : OcaManagerModel
{
    /// <summary>
    /// Published as ComponentVersions through SetVersions; assigning the field directly does not
    /// change the property.
    /// </summary>
    internal List<VersionModel> Versions = new List<VersionModel>();
    /// <summary>
    /// True between StartUpdateProcess and EndUpdateProcess; an active or passive update is
    /// accepted only while it is true.
    /// </summary>
    internal bool Updating;
    /// <summary>
    /// The component of the open active image, or null when none is open, in which case
    /// AddImageData, VerifyImage and EndActiveImageUpdate are refused.
    /// </summary>
    internal ushort? ActiveComponent;
    /// <summary>
    /// Collects the active image's chunks, and also serves as the lock for the update state.
    /// </summary>
    private readonly List<byte> m_image = new List<byte>();
    /// <summary>
    /// The chunk number AddImageData expects next; BeginActive resets it to 1.
    /// </summary>
    private uint m_nextID;
    /// <summary>The device's side: (component, image, verify data) -> status.</summary>
    internal Func<ushort, byte[], byte[], byte> VerifyImage;
    /// <summary>
    /// Given the component, the server address bytes and the file name, and returns a status; when
    /// null, a passive update reports NotImplemented.
    /// </summary>
    internal Func<ushort, byte[], string, byte> PassiveUpdate;
    /// <summary>
    /// Called with true when a process starts and false when it ends; its status becomes the reply,
    /// and when null the reply is OK.
    /// </summary>
    internal Func<bool, byte> UpdateProcess;
    /// <summary>The device's side of an active image: begun (true), ended (false).</summary>
    internal Action<bool> ActiveUpdate;

    /// <summary>
    /// Every update method is registered with true as its third argument, GetComponentVersions only
    /// as a property getter.
    /// </summary>
    internal static readonly OcaMethodTable Table = new OcaMethodTable("OcaFirmwareManager", RootMethods)
        .Get("GetComponentVersions", "ComponentVersions")
        .M("StartUpdateProcess", (o, c) => ((OcaFirmwareManagerModel)o).StartUpdate(), true)
        .M("BeginActiveImageUpdate", (o, c) => ((OcaFirmwareManagerModel)o).BeginActive(c.Read<ushort>(Ocp1Codec.ReadUint16)), true)
        .M("AddImageData", (o, c) => ((OcaFirmwareManagerModel)o).AddImageData(c.Read<uint>(Ocp1Codec.ReadUint32), c.Read<byte[]>(Ocp1Codec.ReadBlob)), true)
        .M("VerifyImage", (o, c) => ((OcaFirmwareManagerModel)o).Verify(c.Read<byte[]>(Ocp1Codec.ReadBlob)), true)
        .M("EndActiveImageUpdate", (o, c) => ((OcaFirmwareManagerModel)o).EndActive(), true)
        .M("BeginPassiveComponentUpdate", (o, c) => ((OcaFirmwareManagerModel)o).BeginPassive(c.Read<ushort>(Ocp1Codec.ReadUint16), c.Read<byte[]>(Ocp1Codec.ReadBlob), c.Read<string>(Ocp1Codec.ReadString)), true)
        .M("EndUpdateProcess", (o, c) => ((OcaFirmwareManagerModel)o).EndUpdate(), true);

    internal OcaFirmwareManagerModel() : base(3, 3, "FirmwareManager")
    {
        // Publishes the initial empty list, so ComponentVersions exists before the host supplies
        // versions.
        SetVersions(Versions);
    }

    internal override OcaMethodTable Methods { get { return Table; } }

    internal void SetVersions(List<VersionModel> versions)
    {
        Versions = versions;
        // The writer captures the list it is given, so later changes to that same list appear in
        // the property.
        SetProperty("ComponentVersions", d => Ocp1Codec.WriteList(d, versions, (x, v) => x.AddRange(v.Encode())));
    }

    private byte StartUpdate()
    {
        // A start while a process is open begins a new one: the tool ends a process only through a device reset.
        lock (m_image)
        {
            // Also drops any half-finished active image, so the chunk numbering starts again at
            // the next BeginActive.
            Updating = true;
            ActiveComponent = null;
            m_image.Clear();
        }
        // The callback runs outside the lock, so a slow device handler does not block other
        // firmware requests.
        return UpdateProcess == null ? Ocp1Status.OK : UpdateProcess(true);
    }

    private const byte InvalidRequestStatus = Ocp1Status.InvalidRequest;

    private byte BeginActive(ushort component)
    {
        lock (m_image)
        {
            // A second BeginActive before EndActive is refused, so only one component can receive
            // an image at a time.
            if (!Updating || ActiveComponent.HasValue)
                return InvalidRequestStatus;
            ActiveComponent = component;
            m_image.Clear();
            m_nextID = 1;
        }
        // Runs after the lock is released; when no handler is set the begin still succeeds.
        ActiveUpdate?.Invoke(true);
        return Ocp1Status.OK;
    }

    /// <summary>Image data come in order, numbered from 1.</summary>
    private byte AddImageData(uint id, byte[] data)
    {
        lock (m_image)
        {
            if (!ActiveComponent.HasValue)
                return InvalidRequestStatus;
            // Chunks must arrive as 1, 2, 3 and so on. After 1 and 2, resending 2 or sending 4
            // gives ParameterError and appends nothing, and the expected number stays at 3.
            if (id != m_nextID)
                return ParameterError;
            m_image.AddRange(data);
            m_nextID++;
        }
        return Ocp1Status.OK;
    }

    private byte Verify(byte[] verifyData)
    {
        byte[] image;
        ushort component;
        lock (m_image)
        {
            if (!ActiveComponent.HasValue)
                return InvalidRequestStatus;
            // Copies the image and the component under the lock, then calls the device outside it.
            // Verifying does not close the active image, so EndActiveImageUpdate is still
            // required.
            image = m_image.ToArray();
            component = ActiveComponent.Value;
        }
        return VerifyImage == null ? NotImplemented : VerifyImage(component, image, verifyData);
    }

    private byte EndActive()
    {
        lock (m_image)
        {
            // Ending discards the collected image whether or not it was verified.
            if (!ActiveComponent.HasValue)
                return InvalidRequestStatus;
            ActiveComponent = null;
            m_image.Clear();
        }
        ActiveUpdate?.Invoke(false);
        return Ocp1Status.OK;
    }

    private byte BeginPassive(ushort component, byte[] serverAddress, string fileName)
    {
        // A passive update needs an open process and no active image, and the device's handler
        // decides the status.
        if (!Updating || ActiveComponent.HasValue)
            return InvalidRequestStatus;
        return PassiveUpdate == null ? NotImplemented : PassiveUpdate(component, serverAddress, fileName);
    }

    private byte EndUpdate()
    {
        lock (m_image)
        {
            // Ending without an open process is refused. Otherwise it clears the update state
            // before the callback, so the process is closed whatever the callback returns.
            if (!Updating)
                return InvalidRequestStatus;
            Updating = false;
            ActiveComponent = null;
            m_image.Clear();
        }
        return UpdateProcess == null ? Ocp1Status.OK : UpdateProcess(false);
    }
}

/// <summary>The managed director's native object (global::OcaDirector / IOcaDirector: same block).</summary>
internal static unsafe class OcaDirectorNative
{
    /// <summary>
    /// Only a concrete Oca.Ocf.OcaDirector has a native block, and any other implementation maps to
    /// null.
    /// </summary>
    internal static global::IOcaDirector* op_Implicit(this Oca.Ocf.Interfaces.IOcaDirector director)
    {
        Oca.Ocf.OcaDirector managed = director as Oca.Ocf.OcaDirector;
        return managed == null ? null : (global::IOcaDirector*)managed.Native;
    }

    internal static OcaDirectorModel Of(global::IOcaDirector* director)
    {
        return NativeHeap.Get<OcaDirectorModel>(director);
    }

    /// <summary>Registers a manager model with the director; the manager's native block.</summary>
    internal static T* Host<T>(global::IOcaDirector* director, OcaRootModel model) where T : unmanaged
    {
        // Registration comes first, so a duplicate object number throws before any native block is
        // created for the model.
        if (!OcaDeviceObjects.Register(Of(director), model))
            throw new InvalidOperationException("Object number " + model.ONo + " is already in use");
        return model.New<T>();
    }
}

internal static unsafe partial class Module1
{
    /// <summary>
    /// Casts to the device manager model and throws InvalidCastException if the native block
    /// belongs to another object.
    /// </summary>
    private static OcaDeviceManagerModel Dm(global::OcaDeviceManager* native) { return (OcaDeviceManagerModel)OcaRootModel.Of(native); }
    /// <summary>
    /// Writes the native string as the property's single string value and returns the status from
    /// OcaRootModel.Set.
    /// </summary>
    private static byte SetString(void* native, string property, global::OcaString* value) { return OcaRootModel.Set(native, property, d => Ocp1Codec.WriteString(d, global::OcaString.Of(value))); }

    /// <summary>
    /// The fixed object numbers 1, 3, 9, 10 and 12, matching the base constructor arguments of the
    /// device, firmware and time manager models shown here.
    /// </summary>
    internal static uint ocaDeviceManager_ObjectNumber_Get() { return 1; }
    internal static uint ocaFirmwareManager_ObjectNumber_Get() { return 3; }
    internal static uint ocaAudioProcessingManager_ObjectNumber_Get() { return 9; }
    internal static uint ocaDeviceTimeManager_ObjectNumber_Get() { return 10; }
    internal static uint ocaCodingManager_ObjectNumber_Get() { return 12; }

    internal static global::OcaDeviceManager* ocaDeviceManager_NewPascal_Cli(global::NativeOcfHostInterface* host, global::IOcaDirector* director)
    {
        // With no factory on the host, the model GUID is 0 and the device name null, which the
        // model stores as an empty string.
        OcfHostInterfaceFactoryModel factory = NativeHeap.Get<OcfHostInterfaceModel>(host)?.Factory;
        return OcaDirectorNative.Host<global::OcaDeviceManager>(director, new OcaDeviceManagerModel(factory == null ? 0 : factory.ModelGuid, factory?.InstanceName));
    }

    internal static bool ocaDeviceManager_ErrorState_Get(global::OcaDeviceManager* native) { return Dm(native).Error; }
    /// <summary>
    /// Changes only the error flag and keeps the current operational state, for example setting
    /// error on state 1 publishes 5.
    /// </summary>
    internal static void ocaDeviceManager_ErrorState_Set(global::OcaDeviceManager* native, bool value) { Dm(native).SetState(value, Dm(native).OperationalState); }
    internal static ushort ocaDeviceManager_OperationalDeviceState_Get(global::OcaDeviceManager* native) { return Dm(native).OperationalState; }
    /// <summary>
    /// Changes only the operational state and keeps the current error flag.
    /// </summary>
    internal static void ocaDeviceManager_OperationalDeviceState_Set(global::OcaDeviceManager* native, Oca.Ocf.Interfaces.IOcaDeviceManager.OperationalState value) { Dm(native).SetState(Dm(native).Error, (ushort)value); }
    internal static void ocaDeviceManager_SetErrorAndOperationalState_Cli(global::OcaDeviceManager* native, bool error, Oca.Ocf.Interfaces.IOcaDeviceManager.OperationalState state) { Dm(native).SetState(error, (ushort)state); }
    /// <summary>
    /// A Busy property that has not been set reads as false, and any nonzero first byte reads as
    /// true.
    /// </summary>
    internal static bool ocaDeviceManager_Busy_Get(global::OcaDeviceManager* native) { byte[] v = Dm(native).GetProperty("Busy"); return v != null && v[0] != 0; }
    internal static void ocaDeviceManager_Busy_Set(global::OcaDeviceManager* native, bool value) { OcaRootModel.Set(native, "Busy", d => Ocp1Codec.WriteBoolean(d, value)); }
    internal static byte ocaDeviceManager_SetDeviceName_Cli(global::OcaDeviceManager* native, global::OcaString* value) { return SetString(native, "DeviceName", value); }
    internal static byte ocaDeviceManager_SetDeviceRole_Cli(global::OcaDeviceManager* native, global::OcaString* value) { return SetString(native, "DeviceRole", value); }
    internal static byte ocaDeviceManager_SetUserInventoryCode_Cli(global::OcaDeviceManager* native, global::OcaString* value) { return SetString(native, "UserInventoryCode", value); }
    internal static byte ocaDeviceManager_SetMessage_Cli(global::OcaDeviceManager* native, global::OcaString* value) { return SetString(native, "Message", value); }
    /// <summary>
    /// Reduces the status to a bool, which is true only for OK.
    /// </summary>
    internal static bool ocaDeviceManager_SetDeviceRevisionID_Cli(global::OcaDeviceManager* native, global::OcaString* value) { return SetString(native, "DeviceRevisionID", value) == Ocp1Status.OK; }
    internal static byte ocaDeviceManager_SetEnabled_Cli(global::OcaDeviceManager* native, bool enabled) { return OcaRootModel.Set(native, "Enabled", d => Ocp1Codec.WriteBoolean(d, enabled)); }
    internal static byte ocaDeviceManager_ClearResetCause_Cli(global::OcaDeviceManager* native) { return OcaRootModel.Set(native, "ResetCause", d => Ocp1Codec.WriteUint8(d, 0)); }

    /// <summary>The device resets on request: the reset cause becomes ExternalRequest (3) and the state Initializing.</summary>
    internal static void ocaDeviceManager_ResetDevice_Cli(global::OcaDeviceManager* native)
    {
        // Sets the reset cause to 3 and the state to Initializing with the error flag cleared.
        OcaRootModel.Set(native, "ResetCause", d => Ocp1Codec.WriteUint8(d, 3));
        Dm(native).SetState(false, (ushort)Oca.Ocf.Interfaces.IOcaDeviceManager.OperationalState.Initializing);
    }
}

namespace Oca.Occ.ControlClasses.Managers
{
    using System.Collections.Generic;
    using System.Linq;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Management;

    public abstract partial class OcaFirmwareManager
    {
        /// <summary>Hosts the firmware manager (ONo 3) in the director with the device's component versions.</summary>
        protected unsafe OcaFirmwareManager(Oca.Ocf.Interfaces.IOcaDirector director, IEnumerable<OcaVersion> componentVersions)
        {
            // Both arguments are checked before anything is created, so a null argument leaves the
            // director untouched.
            if (null == director)
                throw new ArgumentNullException("director");
            if (null == componentVersions)
                throw new ArgumentNullException("componentVersions");
            // The callbacks route into the overridable On methods and cast their OcaStatus to the
            // model's byte status. ActiveUpdate is not assigned here, so active image begin and
            // end reach no handler from this class.
            var model = new OcaFirmwareManagerModel
            {
                VerifyImage = (c, image, verifyData) => (byte)OnVerifyImage((OcaComponent)c, image, verifyData),
                PassiveUpdate = (c, address, file) => (byte)OnBeginPassiveComponentUpdate((OcaComponent)c, address, file),
                UpdateProcess = start => (byte)OnUpdateProcess(start)
            };
            // Converts each managed version to its native record and publishes the list as
            // ComponentVersions before hosting.
            model.SetVersions(componentVersions.Select(v => NativeRecords.Of<VersionModel>(v.op_Implicit())).ToList());
            // Hosting throws InvalidOperationException when object number 3 is already registered
            // with the director.
            Native = (global::OcaRoot*)OcaDirectorNative.Host<global::OcaFirmwareManager>(director.op_Implicit(), model);
        }

        /// <summary>An active image is complete: the device checks it against the verify data and takes it.</summary>
        protected virtual OcaStatus OnVerifyImage(OcaComponent component, byte[] image, byte[] verifyData) { return OcaStatus.NotImplemented; }

        /// <summary>A passive update: the device fetches the file from the server address (OcaNetworkAddress bytes).</summary>
        protected virtual OcaStatus OnBeginPassiveComponentUpdate(OcaComponent component, byte[] serverAddress, string updateFileName) { return OcaStatus.NotImplemented; }

        /// <summary>The update process starts (true) or ends (false).</summary>
        protected virtual OcaStatus OnUpdateProcess(bool start) { return OcaStatus.OK; }
    }
}

/// <summary>OcaDeviceTimeManager (1.3.10, ONo 10): the device clock, kept as an offset from the system clock.</summary>
internal sealed class OcaDeviceTimeManagerModel : OcaManagerModel
{
    /// <summary>
    /// NTP counts from 1900-01-01 UTC; the same epoch serves both reading and setting.
    /// </summary>
    private static readonly DateTime NtpEpoch = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    /// <summary>
    /// Device time minus system time in ticks; 0 until a time is set, so the device clock starts
    /// equal to the UTC clock.
    /// </summary>
    internal long OffsetTicks;

    /// <summary>
    /// The NTP and PTP accessors are computed on each call, while the time sources are stored
    /// properties.
    /// </summary>
    internal static readonly OcaMethodTable Table = new OcaMethodTable("OcaDeviceTimeManager", RootMethods)
        .M("GetDeviceTimeNTP", (o, c) => c.Out(d => Ocp1Codec.WriteUint64(d, ((OcaDeviceTimeManagerModel)o).Ntp)))
        .M("SetDeviceTimeNTP", (o, c) => ((OcaDeviceTimeManagerModel)o).SetNtp(c.Read<ulong>(Ocp1Codec.ReadUint64)), true)
        .Get("GetTimeSources", "TimeSources").Get("GetCurrentDeviceTimeSource", "CurrentDeviceTimeSource").Set("SetCurrentDeviceTimeSource", "CurrentDeviceTimeSource")
        .M("GetDeviceTimePTP", (o, c) => c.Out(d => d.AddRange(((OcaDeviceTimeManagerModel)o).Ptp.Encode())))
        .M("SetDeviceTimePTP", (o, c) => ((OcaDeviceTimeManagerModel)o).SetPtp(c.Rec<OcaTimePTPModel>()), true);

    internal OcaDeviceTimeManagerModel() : base(10, 10, "DeviceTimeManager")
    {
        // Starts with zero time sources and source 0.
        SetProperty("TimeSources", d => Ocp1Codec.WriteUint16(d, 0));
        SetProperty("CurrentDeviceTimeSource", d => Ocp1Codec.WriteUint32(d, 0));
    }

    internal override OcaMethodTable Methods { get { return Table; } }

    /// <summary>
    /// Each read adds the offset to the current UTC time, so the device clock runs at the system
    /// clock's rate.
    /// </summary>
    private DateTime Now { get { return DateTime.UtcNow.AddTicks(OffsetTicks); } }

    /// <summary>NTP: seconds since 1900 in the high 32 bits, the fraction of a second in the low 32 bits.</summary>
    internal ulong Ntp
    {
        get
        {
            TimeSpan t = Now - NtpEpoch;
            // Whole seconds go into the high 32 bits and the sub-second ticks are scaled to a
            // 32-bit fraction. Half a second is 5,000,000 ticks, and 5,000,000 times 2^32 divided
            // by 10,000,000 gives 2^31, which is 0x80000000.
            return (ulong)(long)Math.Floor(t.TotalSeconds) << 32 | (uint)((t.Ticks % TimeSpan.TicksPerSecond) * 4294967296L / TimeSpan.TicksPerSecond);
        }
    }

    internal byte SetNtp(ulong ntp)
    {
        // The inverse of Ntp: the fraction 0x80000000 times 10,000,000 shifted right by 32 gives
        // 5,000,000 ticks. The product stays below 2^56, so it fits in a ulong.
        DateTime t = NtpEpoch.AddSeconds(ntp >> 32).AddTicks((long)((ntp & 0xFFFFFFFF) * TimeSpan.TicksPerSecond >> 32));
        // Stores only the difference from the current UTC time, so later reads advance with the
        // system clock.
        OffsetTicks = (t - DateTime.UtcNow).Ticks;
        return Ocp1Status.OK;
    }

    internal OcaTimePTPModel Ptp
    {
        get
        {
            long ticks = (Now - OcaTimePTPModel.Epoch).Ticks;
            // The remaining ticks times 100 give nanoseconds, since one tick is 100 ns; for
            // example 5,000,000 ticks give 500,000,000 ns.
            return new OcaTimePTPModel { Seconds = new OcaPTPSecondsModel { Seconds = (ulong)(ticks / TimeSpan.TicksPerSecond) }, NanoSeconds = (uint)(ticks % TimeSpan.TicksPerSecond * 100) };
        }
    }

    internal byte SetPtp(OcaTimePTPModel ptp)
    {
        // Converts seconds and nanoseconds to ticks and drops any part below 100 ns; the Negative
        // flag places the time before the epoch.
        long ticks = (long)ptp.Seconds.Seconds * TimeSpan.TicksPerSecond + ptp.NanoSeconds / 100;
        OffsetTicks = (OcaTimePTPModel.Epoch.AddTicks(ptp.Negative ? -ticks : ticks) - DateTime.UtcNow).Ticks;
        return Ocp1Status.OK;
    }
}

internal static unsafe partial class Module1
{
    private static OcaDeviceTimeManagerModel Dtm(global::OcaDeviceTimeManager* native) { return (OcaDeviceTimeManagerModel)OcaRootModel.Of(native); }

    internal static byte ocaDeviceTimeManager_SetDeviceTimeNTP_Cli(global::OcaDeviceTimeManager* native, ulong time) { return Dtm(native).SetNtp(time); }
    /// <summary>
    /// Converts the native PTP time to its model record and applies it as a new offset.
    /// </summary>
    internal static byte ocaDeviceTimeManager_SetDeviceTimePTP_Cli(global::OcaDeviceTimeManager* native, global::OcaTimePTP* time) { return Dtm(native).SetPtp(NativeRecords.Of<OcaTimePTPModel>(time)); }
    /// <summary>
    /// Stores the time source number without checking it against the TimeSources property.
    /// </summary>
    internal static byte ocaDeviceTimeManager_SetCurrentDeviceTimeSource_Cli(global::OcaDeviceTimeManager* native, uint timeSource) { return OcaRootModel.Set(native, "CurrentDeviceTimeSource", d => Ocp1Codec.WriteUint32(d, timeSource)); }
}

namespace Oca.Occ.ControlClasses.Managers
{
    public abstract partial class OcaDeviceTimeManager
    {
        /// <summary>Hosts the device time manager (ONo 10) in the director.</summary>
        protected unsafe OcaDeviceTimeManager(Oca.Ocf.Interfaces.IOcaDirector director)
        {
            // Checks the director for null before creating the model, so nothing is registered
            // after a failed check.
            if (null == director)
                throw new ArgumentNullException("director");
            // Hosting throws InvalidOperationException when object number 10 is already registered
            // with the director.
            Native = (global::OcaRoot*)OcaDirectorNative.Host<global::OcaDeviceTimeManager>(director.op_Implicit(), new OcaDeviceTimeManagerModel());
        }
    }
}
