/*
 * Hosts library objects for the device: an OcaLibraryModel<M> keeps numbered volumes of one record
 * type M under a lock and serves AddVolume, ReplaceVolume, DeleteVolume, GetVolume, GetVolumeCount
 * and GetVolumes through its method table. Module1 builds one model for each of the three volume
 * types, registers it with the director and attaches it to the native block, and its native entry
 * points find the model again through OcaRootModel.Of. The managed OcaLibrary<TLibVolClass> reads
 * volumes through IOcaLibraryModel.Snapshot and converts between model records and managed volume
 * classes. Each change to the volume set re-sets the Volumes property from WriteVolumes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Native blocks for the three library kinds, one per volume data type; each carries only a Model
/// pointer.
/// </summary>
internal struct LibVolParamSetData { internal IntPtr Model; }
internal struct LibVolPatchData { internal IntPtr Model; }
internal struct LibVolProgramData { internal IntPtr Model; }

/// <summary>One library volume: metadata and the data record of the library's volume type.</summary>
internal sealed class OcaLibVolModel<M> : NativeRecord where M : NativeRecord, new()
{
    /// <summary>
    /// Metadata is encoded first and Data second, and the client's ReadVolume reads them in the
    /// same order.
    /// </summary>
    internal OcaLibVolMetadataModel Metadata = new OcaLibVolMetadataModel();
    internal M Data = new M();

    /// <summary>
    /// Reads or writes the two records in sequence through the same Ocp1Io, so one method serves
    /// both decoding and encoding.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.Rec(ref Metadata);
        io.Rec(ref Data);
    }
}

/// <summary>
/// OcaLibrary (1.2.5): volumes by ID, of one volume type. Access: None 0, ReadOnly 1, ReadExpand 2 (may add),
/// Full 3 (may also replace and delete).
/// </summary>
internal interface IOcaLibraryModel
{
    /// <summary>
    /// Returns a new sorted map keyed by volume ID, so callers can iterate it without holding the
    /// library's lock.
    /// </summary>
    SortedDictionary<uint, KeyValuePair<OcaLibVolMetadataModel, NativeRecord>> Snapshot();
    /// <summary>
    /// Takes the data as an untyped NativeRecord so that callers who do not know M can still
    /// replace a volume.
    /// </summary>
    byte Replace(uint id, OcaLibVolMetadataModel metadata, NativeRecord data);
}

/// <summary>
/// The access level is kept as the first byte of the Access property, and the volume map is guarded
/// by locking on itself.
/// </summary>
internal sealed class OcaLibraryModel<M> : OcaAgentModel, IOcaLibraryModel where M : NativeRecord, new()
{
    /// <summary>
    /// Access byte values to compare against: adding needs at least ReadExpand, while replacing and
    /// deleting need Full.
    /// </summary>
    internal const byte ReadExpand = 2, Full = 3;
    /// <summary>
    /// Sorted by ID, so WriteVolumes and Snapshot list the volumes in ascending ID order.
    /// </summary>
    internal readonly SortedDictionary<uint, OcaLibVolModel<M>> Volumes = new SortedDictionary<uint, OcaLibVolModel<M>>();
    /// <summary>
    /// The next ID to hand out. It is only ever incremented, so an ID that has been deleted is
    /// never given out again. Starting from 1, the first three adds get 1, 2 and 3.
    /// </summary>
    private uint m_nextID = 1;

    /// <summary>
    /// AddVolume, ReplaceVolume and DeleteVolume, the three methods that change the volume set, are
    /// the entries registered with true as their third argument. GetVolumeCount narrows the count
    /// to a uint16.
    /// </summary>
    internal static readonly OcaMethodTable Table = new OcaMethodTable("OcaLibrary", AgentMethods)
        .M("AddVolume", (o, c) => ((OcaLibraryModel<M>)o).Add(c), true)
        .M("ReplaceVolume", (o, c) => ((OcaLibraryModel<M>)o).Replace(c.Read<uint>(Ocp1Codec.ReadUint32), c.Rec<OcaLibVolModel<M>>()), true)
        .M("DeleteVolume", (o, c) => ((OcaLibraryModel<M>)o).Delete(c.Read<uint>(Ocp1Codec.ReadUint32)), true)
        .M("GetVolume", (o, c) => ((OcaLibraryModel<M>)o).Get(c, c.Read<uint>(Ocp1Codec.ReadUint32)))
        .M("GetVolumeCount", (o, c) => c.Out(d => Ocp1Codec.WriteUint16(d, (ushort)((OcaLibraryModel<M>)o).Volumes.Count)))
        .M("GetVolumes", (o, c) => c.Out(((OcaLibraryModel<M>)o).WriteVolumes))
        .Get("GetAccess", "Access").Set("SetAccess", "Access");

    /// <summary>
    /// Stores the volume type as an encoded record and the access level as a single uint8 byte, so
    /// that the Access getter can read byte 0.
    /// </summary>
    internal OcaLibraryModel(OcaLibVolTypeModel volumeType, byte access)
    {
        // Class ID 1.2.5, matching the OCA class path in the interface summary.
        ClassID = new ushort[] { 1, 2, 5 };
        SetProperty("VolumeType", volumeType.Encode());
        SetProperty("Access", d => Ocp1Codec.WriteUint8(d, access));
        SetProperty("Volumes", WriteVolumes);
    }

    internal override OcaMethodTable Methods { get { return Table; } }

    /// <summary>
    /// Reads the first byte of the encoded Access property, which is the uint8 written in the
    /// constructor or by SetAccess.
    /// </summary>
    private byte Access { get { return GetProperty("Access")[0]; } }

    /// <summary>
    /// Writes the wire form: a uint16 count followed, for each volume, by its uint32 ID and its
    /// encoded metadata and data. The client's ReadVolumes parses exactly this layout. The lock
    /// keeps the count and the entries consistent with each other.
    /// </summary>
    private void WriteVolumes(List<byte> d)
    {
        lock (Volumes)
        {
            Ocp1Codec.WriteUint16(d, (ushort)Volumes.Count);
            foreach (KeyValuePair<uint, OcaLibVolModel<M>> v in Volumes)
            {
                Ocp1Codec.WriteUint32(d, v.Key);
                d.AddRange(v.Value.Encode());
            }
        }
    }

    private byte Add(Ocp1Call c)
    {
        // The volume is decoded before the access check, so a request with malformed arguments
        // fails in decoding even if adding is not allowed.
        OcaLibVolModel<M> volume = c.Rec<OcaLibVolModel<M>>();
        uint id;
        lock (Volumes)
        {
            // Access is checked under the same lock as the insert, so a concurrent SetAccess
            // cannot land between the check and the add.
            if (Access < ReadExpand)
                return Ocp1Status.InvalidRequest;
            // The ID is allocated and used inside the lock, so two concurrent adds never receive
            // the same number.
            id = m_nextID++;
            Volumes.Add(id, volume);
        }
        // The property is re-set after the lock is released, and the new ID is then returned to
        // the caller as a uint32.
        SetProperty("Volumes", WriteVolumes);
        return c.Out(d => Ocp1Codec.WriteUint32(d, id));
    }

    internal byte Replace(uint id, OcaLibVolModel<M> volume)
    {
        lock (Volumes)
        {
            // Replacing needs Full access and an existing ID; an unknown ID gives ParameterError
            // rather than adding a new volume.
            if (Access < Full)
                return Ocp1Status.InvalidRequest;
            if (!Volumes.ContainsKey(id))
                return ParameterError;
            Volumes[id] = volume;
        }
        // Returns SetProperty's status, so a failure in storing the property reaches the caller.
        return SetProperty("Volumes", WriteVolumes);
    }

    internal byte Delete(uint id)
    {
        lock (Volumes)
        {
            if (Access < Full)
                return Ocp1Status.InvalidRequest;
            // Remove returning false means the ID was absent, which gives ParameterError; a volume
            // that has already been deleted fails the same way.
            if (!Volumes.Remove(id))
                return ParameterError;
        }
        return SetProperty("Volumes", WriteVolumes);
    }

    /// <summary>
    /// The keys and the map are new, but each pair refers to the library's own Metadata and Data
    /// objects.
    /// </summary>
    public SortedDictionary<uint, KeyValuePair<OcaLibVolMetadataModel, NativeRecord>> Snapshot()
    {
        lock (Volumes)
            return new SortedDictionary<uint, KeyValuePair<OcaLibVolMetadataModel, NativeRecord>>(
                Volumes.ToDictionary(v => v.Key, v => new KeyValuePair<OcaLibVolMetadataModel, NativeRecord>(v.Value.Metadata, v.Value.Data)));
    }

    /// <summary>
    /// The cast to M throws InvalidCastException if data is not the library's volume type.
    /// </summary>
    public byte Replace(uint id, OcaLibVolMetadataModel metadata, NativeRecord data)
    {
        return Replace(id, new OcaLibVolModel<M> { Metadata = metadata, Data = (M)data });
    }

    private byte Get(Ocp1Call c, uint id)
    {
        OcaLibVolModel<M> volume;
        lock (Volumes)
        {
            // Only the lookup runs under the lock; the volume is encoded outside it.
            if (!Volumes.TryGetValue(id, out volume))
                return ParameterError;
        }
        return c.Out(d => d.AddRange(volume.Encode()));
    }
}

internal static unsafe partial class Module1
{
    /// <summary>
    /// Builds the model from the native volume type and access level, then registers it under oNo
    /// with the director's device objects. It throws InvalidOperationException if that number is
    /// already in use; otherwise it attaches the model to the caller's block.
    /// </summary>
    private static T* Library<T, M>(T* block, global::IOcaDirector* director, uint oNo, bool lockable, OcaString* role, OcaLibVolType* dataType, Oca.Occ.DataTypes.Library.OcaLibAccess access)
        where T : unmanaged where M : NativeRecord, new()
    {
        var model = new OcaLibraryModel<M>(NativeRecords.Of<OcaLibVolTypeModel>(dataType), (byte)access) { ONo = oNo, Lockable = lockable, Role = global::OcaString.Of(role) };
        if (!OcaDeviceObjects.Register(OcaDirectorNative.Of(director), model))
            throw new InvalidOperationException("Object number " + oNo + " is already in use");
        return (T*)NativeHeap.Attach(block, model);
    }

    /// <summary>
    /// The three constructors differ only in the record type M they bind, which sets the type that
    /// every volume of that library must have.
    /// </summary>
    internal static LibVolParamSetData* LibVolParamSetData_Construct(LibVolParamSetData* block, NativeOcfHostInterface* host, global::IOcaDirector* director, uint oNo, bool lockable, OcaString* role, OcaLibVolType* dataType, Oca.Occ.DataTypes.Library.OcaLibAccess access)
    { return Library<LibVolParamSetData, OcaLibVolData_ParamSetModel>(block, director, oNo, lockable, role, dataType, access); }
    internal static LibVolPatchData* LibVolPatchData_Construct(LibVolPatchData* block, NativeOcfHostInterface* host, global::IOcaDirector* director, uint oNo, bool lockable, OcaString* role, OcaLibVolType* dataType, Oca.Occ.DataTypes.Library.OcaLibAccess access)
    { return Library<LibVolPatchData, OcaLibVolData_PatchModel>(block, director, oNo, lockable, role, dataType, access); }
    internal static LibVolProgramData* LibVolProgramData_Construct(LibVolProgramData* block, NativeOcfHostInterface* host, global::IOcaDirector* director, uint oNo, bool lockable, OcaString* role, OcaLibVolType* dataType, Oca.Occ.DataTypes.Library.OcaLibAccess access)
    { return Library<LibVolProgramData, OcaLibVolData_ProgramModel>(block, director, oNo, lockable, role, dataType, access); }

    /// <summary>
    /// Converts the model's byte status into the native OcaStatus enum; the cast must name the same
    /// M as the constructor that created the library.
    /// </summary>
    internal static global::OcaStatus LibVolParamSetData_DeleteVolume(LibVolParamSetData* n, uint id) { return (global::OcaStatus)((OcaLibraryModel<OcaLibVolData_ParamSetModel>)OcaRootModel.Of(n)).Delete(id); }
    internal static global::OcaStatus LibVolPatchData_DeleteVolume(LibVolPatchData* n, uint id) { return (global::OcaStatus)((OcaLibraryModel<OcaLibVolData_PatchModel>)OcaRootModel.Of(n)).Delete(id); }
    internal static global::OcaStatus LibVolProgramData_DeleteVolume(LibVolProgramData* n, uint id) { return (global::OcaStatus)((OcaLibraryModel<OcaLibVolData_ProgramModel>)OcaRootModel.Of(n)).Delete(id); }
    /// <summary>
    /// Writes the count straight from the dictionary, narrowed to ushort, and always reports OK.
    /// </summary>
    internal static global::OcaStatus LibVolParamSetData_GetVolumeCount(LibVolParamSetData* n, ushort* count) { *count = (ushort)((OcaLibraryModel<OcaLibVolData_ParamSetModel>)OcaRootModel.Of(n)).Volumes.Count; return global::OcaStatus.OK; }
    internal static global::OcaStatus LibVolPatchData_GetVolumeCount(LibVolPatchData* n, ushort* count) { *count = (ushort)((OcaLibraryModel<OcaLibVolData_PatchModel>)OcaRootModel.Of(n)).Volumes.Count; return global::OcaStatus.OK; }
    internal static global::OcaStatus LibVolProgramData_GetVolumeCount(LibVolProgramData* n, ushort* count) { *count = (ushort)((OcaLibraryModel<OcaLibVolData_ProgramModel>)OcaRootModel.Of(n)).Volumes.Count; return global::OcaStatus.OK; }
    /// <summary>
    /// Replaces the Access property that Add, Replace and Delete read at their next call, without
    /// checking the value.
    /// </summary>
    internal static byte OcaLibraryBase_SetAccess(global::OcaLibraryBase* n, Oca.Occ.DataTypes.Library.OcaLibAccess access) { return OcaRootModel.Of(n).SetProperty("Access", d => Ocp1Codec.WriteUint8(d, (byte)access)); }
}

namespace Oca.Occ.ControlClasses.Agents
{
    using Oca.Occ.DataTypes.Library;

    public partial class OcaLibrary<TLibVolClass>
    {
        /// <summary>The library's volumes with their data as the managed volume class (ParamSet, Patch or Program).</summary>
        private unsafe SortedDictionary<uint, KeyValuePair<OcaLibVolMetadataModel, NativeRecord>> Volumes()
        {
            // Goes through the non-generic interface because this class's TLibVolClass is not the
            // model's M.
            return ((IOcaLibraryModel)OcaRootModel.Of(Native)).Snapshot();
        }

        private static unsafe OcaLibVol<TLibVolClass> Wrap(KeyValuePair<OcaLibVolMetadataModel, NativeRecord> v)
        {
            // Any TLibVolClass other than ParamSet or Patch is converted as Program, and the
            // result is then cast to TLibVolClass.
            void* data = NativeHeap.New(v.Value);
            object managed = typeof(TLibVolClass) == typeof(OcaLibVolData_ParamSet) ? (object)(OcaLibVolData_ParamSet)data
                           : typeof(TLibVolClass) == typeof(OcaLibVolData_Patch) ? (object)(OcaLibVolData_Patch)data : (OcaLibVolData_Program)data;
            return new OcaLibVol<TLibVolClass>((OcaLibVolMetadata)NativeHeap.New(v.Key), (TLibVolClass)managed);
        }

        /// <summary>
        /// Picks the data's concrete managed class the same way Wrap does, treating anything that
        /// is not ParamSet or Patch as Program, and passes the model's status back unchanged.
        /// </summary>
        private unsafe global::OcaStatus ExecuteReplaceVolume(uint id, OcaLibVol<TLibVolClass> volume)
        {
            object data = volume.Data;
            NativeRecord record = data is OcaLibVolData_ParamSet p ? NativeRecords.Of<NativeRecord>(p.op_Implicit())
                                : data is OcaLibVolData_Patch q ? NativeRecords.Of<NativeRecord>(q.op_Implicit()) : NativeRecords.Of<NativeRecord>(((OcaLibVolData_Program)data).op_Implicit());
            return (global::OcaStatus)((IOcaLibraryModel)OcaRootModel.Of(Native)).Replace(id, NativeRecords.Of<OcaLibVolMetadataModel>(volume.Metadata.op_Implicit()), record);
        }

        private global::OcaStatus ExecuteGetVolume(uint id, out OcaLibVol<TLibVolClass> volume)
        {
            KeyValuePair<OcaLibVolMetadataModel, NativeRecord> v;
            // Takes a full snapshot for a single lookup; a missing ID leaves volume null and gives
            // ParameterError.
            volume = Volumes().TryGetValue(id, out v) ? Wrap(v) : null;
            return volume == null ? global::OcaStatus.ParameterError : global::OcaStatus.OK;
        }

        private global::OcaStatus ExecuteGetVolumes(out IDictionary<OcaLibVolID, OcaLibVol<TLibVolClass>> volumes)
        {
            // Wraps every volume in the snapshot; an empty library yields an empty dictionary
            // together with OK.
            volumes = Volumes().ToDictionary(v => (OcaLibVolID)v.Key, v => Wrap(v.Value));
            return global::OcaStatus.OK;
        }
    }
}
