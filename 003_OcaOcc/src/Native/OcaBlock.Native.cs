/*
 * Backs OCA blocks with managed models. The OcaBlock handle struct forwards native member calls to
 * its OcaBlockModel, and Module1.OcaBlockConstruct builds that model with its ports and hosts it
 * in the director. OcaWorkerModel, OcaAgentModel and OcaBlockModel each extend a parent method
 * table and seed default encoded properties. OcaBlockModel keeps Members and SignalPaths in locked
 * collections and re-encodes the matching property after each change. The public OcaWorker and
 * OcaBlock wrappers validate arguments, call into the models and wrap returned records as
 * native-backed objects, while member searches descend through nested blocks and build the
 * container path as they go.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

/// <summary>Native OcaBlock: the member functions the wrapper calls on the block's model.</summary>
internal unsafe struct OcaBlock
{
    internal IntPtr Model;

    /// <summary>
    /// Pins this handle with fixed to take its address and asks NativeHeap for the object held for
    /// that address. The cast throws InvalidCastException when that object is not an OcaBlockModel.
    /// </summary>
    private OcaBlockModel M { get { fixed (OcaBlock* p = &this) return (OcaBlockModel)NativeHeap.Get(p); } }

    /// <summary>
    /// Returns the model's status, which is BadONo when no member has the number.
    /// </summary>
    internal byte DeleteMember(uint oNo) { return M.DeleteMember(oNo); }
    internal byte DeleteSignalPath(ushort index, bool force) { return M.DeleteSignalPath(index); }
    /// <summary>The device hosts no library volumes to apply or store parameter sets from.</summary>
    internal byte ApplyParamSet(OcaLibVolIdentifier* identifier) { return OcaRootModel.NotImplemented; }
    internal byte StoreCurrentParamSetData(OcaLibVolIdentifier* identifier) { return OcaRootModel.NotImplemented; }
    /// <summary>
    /// Looks up the model behind the member's native handle; the result is false whenever AddMember
    /// refuses it.
    /// </summary>
    internal bool AddObject(IOcaBlockObject* member) { return M.AddMember(OcaRootModel.Of(member)); }
    /// <summary>
    /// The status is dropped, so an object number that is not a member is ignored without notice.
    /// </summary>
    internal void RemoveObject(uint oNo) { M.DeleteMember(oNo); }
    internal uint GetNewObjectNumberFromRootBlock() { return OcaDeviceObjects.Of(M.Director).NewObjectNumber(); }
}

internal static unsafe partial class Module1
{
    /// <summary>A block hosted in the director under its object number (registered at once, a member once added to a block).</summary>
    internal static global::OcaBlock* OcaBlockConstruct(global::IOcaDirector* director, uint oNo, bool lockable, OcaString* role, List<OcaPortModel> ports, uint type)
    {
        var model = new OcaBlockModel { ONo = oNo, Lockable = lockable, Role = global::OcaString.Of(role), Type = type };
        // Each port is copied with Owner set to the new block's ONo, keeping only ID and Name from
        // the caller's record.
        model.Ports.AddRange(ports.Select(p => new OcaPortModel { Owner = oNo, ID = p.ID, Name = p.Name }));
        // The object initializer ran after the worker constructor, which had stored an empty port
        // list; this line re-encodes Ports from the copied list.
        model.SetProperty("Ports", model.EncodePorts());
        return OcaDirectorNative.Host<global::OcaBlock>(director, model);
    }
}

/// <summary>OcaWorker (1.1): Enabled 2.1, Ports 2.2, Label 2.3, Owner 2.4, Latency 2.5.</summary>
internal class OcaWorkerModel : OcaRootModel
{
    /// <summary>
    /// The managed port list. OcaWorkerModel's own methods lock on the list itself before touching
    /// it, and the Ports property holds its encoding, refreshed after each change.
    /// </summary>
    internal readonly List<OcaPortModel> Ports = new List<OcaPortModel>();

    /// <summary>
    /// Extends RootMethods. GetPortName and SetPortName decode their arguments from the call and go
    /// through PortName and SetPortName, which check the port list.
    /// </summary>
    internal static readonly OcaMethodTable WorkerMethods = new OcaMethodTable("OcaWorker", RootMethods)
        .Get("GetEnabled", "Enabled").Set("SetEnabled", "Enabled").Get("GetPorts", "Ports")
        .M("GetPortName", (o, c) => ((OcaWorkerModel)o).PortName(c))
        .M("SetPortName", (o, c) => ((OcaWorkerModel)o).SetPortName(c.Rec<OcaPortIDModel>(), c.Read<string>(Ocp1Codec.ReadString)), true)
        .Get("GetLabel", "Label").Set("SetLabel", "Label").Get("GetOwner", "Owner").Get("GetLatency", "Latency").Set("SetLatency", "Latency");

    /// <summary>
    /// Seeds the worker properties: Enabled true, an empty port list, an empty Label, Owner 0 and
    /// Latency 0.
    /// </summary>
    internal OcaWorkerModel()
    {
        ClassID = new ushort[] { 1, 1 };
        SetProperty("Enabled", d => Ocp1Codec.WriteBoolean(d, true));
        SetProperty("Ports", d => Ocp1Codec.WriteUint16(d, 0));
        SetProperty("Label", d => Ocp1Codec.WriteString(d, string.Empty));
        // AddMember treats an Owner of 0 as unowned, and it writes the block's ONo here when the
        // worker joins a block.
        SetProperty("Owner", d => Ocp1Codec.WriteUint32(d, 0));
        SetProperty("Latency", d => Ocp1Codec.WriteFloat32(d, 0f));
    }

    internal override OcaMethodTable Methods { get { return WorkerMethods; } }

    /// <summary>
    /// Encodes the port list under the lock as a count followed by each port's record, so changes
    /// made under the same lock cannot interleave with it.
    /// </summary>
    internal byte[] EncodePorts()
    {
        var d = new List<byte>();
        lock (Ports)
            Ocp1Codec.WriteList(d, Ports, (x, p) => x.AddRange(p.Encode()));
        return d.ToArray();
    }

    /// <summary>
    /// Reads the port ID from the call; returns ParameterError when no port carries it, and
    /// otherwise writes the port's name as the output.
    /// </summary>
    private byte PortName(Ocp1Call c)
    {
        OcaPortIDModel id = c.Rec<OcaPortIDModel>();
        OcaPortModel port;
        lock (Ports)
            port = Ports.FirstOrDefault(p => p.ID.Equals(id));
        return port == null ? ParameterError : c.Out(d => Ocp1Codec.WriteString(d, port.Name));
    }

    /// <summary>
    /// Replaces the first port with a matching ID by a new record with the new name, owned by this
    /// worker's ONo, then re-encodes Ports outside the lock. ParameterError leaves both the list
    /// and the property unchanged.
    /// </summary>
    internal byte SetPortName(OcaPortIDModel id, string name)
    {
        lock (Ports)
        {
            int i = Ports.FindIndex(p => p.ID.Equals(id));
            if (i < 0)
                return ParameterError;
            Ports[i] = new OcaPortModel { Owner = ONo, ID = id, Name = name };
        }
        return SetProperty("Ports", EncodePorts());
    }

    /// <summary>
    /// Removes every port with the ID; returns ParameterError when none matched, and otherwise the
    /// result of re-encoding Ports.
    /// </summary>
    internal byte DeletePort(OcaPortIDModel id)
    {
        lock (Ports)
        {
            if (Ports.RemoveAll(p => p.ID.Equals(id)) == 0)
                return ParameterError;
        }
        return SetProperty("Ports", EncodePorts());
    }
}

/// <summary>OcaAgent (1.2): Label 2.1, Owner 2.2.</summary>
internal class OcaAgentModel : OcaRootModel
{
    /// <summary>
    /// Extends RootMethods with the agent's label and owner accessors; OcaNetworkModel builds its
    /// table on this one.
    /// </summary>
    internal static readonly OcaMethodTable AgentMethods = new OcaMethodTable("OcaAgent", RootMethods).Get("GetLabel", "Label").Set("SetLabel", "Label").Get("GetOwner", "Owner");

    /// <summary>
    /// Sets class ID 1.2 with an empty Label and Owner 0, the unowned value that AddMember checks
    /// for.
    /// </summary>
    internal OcaAgentModel()
    {
        ClassID = new ushort[] { 1, 2 };
        SetProperty("Label", d => Ocp1Codec.WriteString(d, string.Empty));
        SetProperty("Owner", d => Ocp1Codec.WriteUint32(d, 0));
    }

    internal override OcaMethodTable Methods { get { return AgentMethods; } }
}

/// <summary>OcaBlock (1.1.3): members, signal paths; methods 3.1 GetType .. 3.20 FindObjectsByLabelRecursive.</summary>
internal sealed class OcaBlockModel : OcaWorkerModel
{
    internal uint Type;
    /// <summary>
    /// Starts as a default record; GetGlobalType encodes or copies it as it is.
    /// </summary>
    internal GlobalBlockTypeIdentifierModel GlobalType = new GlobalBlockTypeIdentifierModel();
    /// <summary>
    /// Member models in insertion order, accessed under their own lock and read through MemberList
    /// copies.
    /// </summary>
    internal readonly List<OcaRootModel> Members = new List<OcaRootModel>();
    /// <summary>
    /// Signal paths keyed by index and iterated in ascending index order; AddSignalPath picks the
    /// keys.
    /// </summary>
    internal readonly SortedDictionary<ushort, OcaSignalPathModel> SignalPaths = new SortedDictionary<ushort, OcaSignalPathModel>();

    /// <summary>
    /// Extends WorkerMethods. GetONoMap always answers with a zero-count map. The four Find entries
    /// differ only in the recursive and byLabel flags they pass: by role flat, by role recursive,
    /// by label flat and by label recursive.
    /// </summary>
    internal static readonly OcaMethodTable BlockMethods = new OcaMethodTable("OcaBlock", WorkerMethods)
        .M("GetType", (o, c) => c.Out(d => Ocp1Codec.WriteUint32(d, ((OcaBlockModel)o).Type)))
        .M("DeleteMember", (o, c) => ((OcaBlockModel)o).DeleteMember(c.Read<uint>(Ocp1Codec.ReadUint32)), true)
        .M("GetMembers", (o, c) => c.Out(d => Write(d, ((OcaBlockModel)o).GetMembers())))
        .M("GetMembersRecursive", (o, c) => c.Out(d => Write(d, ((OcaBlockModel)o).GetMembersRecursive())))
        .M("AddSignalPath", (o, c) => ((OcaBlockModel)o).AddSignalPath(c), true)
        .M("DeleteSignalPath", (o, c) => ((OcaBlockModel)o).DeleteSignalPath(c.Read<ushort>(Ocp1Codec.ReadUint16)), true)
        .M("GetSignalPaths", (o, c) => c.Out(d => WritePaths(d, ((OcaBlockModel)o).GetSignalPaths(false))))
        .M("GetSignalPathsRecursive", (o, c) => c.Out(d => WritePaths(d, ((OcaBlockModel)o).GetSignalPaths(true))))
        .M("GetGlobalType", (o, c) => c.Out(d => d.AddRange(((OcaBlockModel)o).GlobalType.Encode())))
        .M("GetONoMap", (o, c) => c.Out(d => Ocp1Codec.WriteUint16(d, 0)))
        .M("FindObjectsByRole", (o, c) => ((OcaBlockModel)o).Find(c, false, false))
        .M("FindObjectsByRoleRecursive", (o, c) => ((OcaBlockModel)o).Find(c, true, false))
        .M("FindObjectsByLabel", (o, c) => ((OcaBlockModel)o).Find(c, false, true))
        .M("FindObjectsByLabelRecursive", (o, c) => ((OcaBlockModel)o).Find(c, true, true));

    internal OcaBlockModel()
    {
        ClassID = new ushort[] { 1, 1, 3 };
    }

    internal override OcaMethodTable Methods { get { return BlockMethods; } }

    private static void Write<M>(List<byte> d, List<M> items) where M : NativeRecord
    {
        Ocp1Codec.WriteList(d, items, (x, m) => x.AddRange(m.Encode()));
    }

    /// <summary>
    /// Writes the path count, then each key with its encoded path, in ascending key order.
    /// </summary>
    private static void WritePaths(List<byte> d, SortedDictionary<ushort, OcaSignalPathModel> paths)
    {
        Ocp1Codec.WriteUint16(d, (ushort)paths.Count);
        foreach (KeyValuePair<ushort, OcaSignalPathModel> p in paths)
        {
            Ocp1Codec.WriteUint16(d, p.Key);
            d.AddRange(p.Value.Encode());
        }
    }

    internal static ObjectIdentificationModel Identify(OcaRootModel m)
    {
        return new ObjectIdentificationModel { ONo = m.ONo, ClassIdentification = new ClassIdentificationModel { ClassID = m.ClassID, ClassVersion = m.ClassVersion } };
    }

    /// <summary>
    /// Copies the members under the lock so callers can walk the list without holding the lock
    /// while members change.
    /// </summary>
    private List<OcaRootModel> MemberList()
    {
        lock (Members)
            return Members.ToList();
    }

    /// <summary>Adds a registered or new object as member: false without an ONo, when the ONo is taken or the object is owned.</summary>
    internal bool AddMember(OcaRootModel member)
    {
        // Refuses a null member, ONo 0 and the block's own ONo.
        if (member == null || member.ONo == 0 || member.ONo == ONo)
            return false;
        // Only agents and workers have an Owner property. Any non-zero byte in it means another
        // block already owns the object, so it is refused.
        byte[] owner = member is OcaAgentModel || member is OcaWorkerModel ? member.GetProperty("Owner") : null;
        if (owner != null && owner.Any(b => b != 0))
            return false;
        // An object with no director yet is first registered with this block's director, and the
        // add fails if that registration fails. An object that is already hosted must belong to
        // this block's director.
        if (member.Director == null ? !OcaDeviceObjects.Register(Director, member) : member.Director != Director)
            return false;
        lock (Members)
            Members.Add(member);
        // The joined agent or worker records this block's ONo as its Owner. For a block with a
        // non-zero ONo, the Owner check above therefore refuses any later add of the same object.
        if (member is OcaAgentModel || member is OcaWorkerModel)
            member.SetProperty("Owner", d => Ocp1Codec.WriteUint32(d, ONo));
        // Members is re-encoded from a fresh copy of the list after every successful add.
        SetProperty("Members", d => Write(d, GetMembers()));
        return true;
    }

    /// <summary>
    /// Returns BadONo when no member has the number. Otherwise the member's model is unregistered
    /// from the device objects, the Members property is re-encoded, and the status of that write is
    /// returned.
    /// </summary>
    internal byte DeleteMember(uint oNo)
    {
        OcaRootModel m = MemberList().FirstOrDefault(x => x.ONo == oNo);
        if (m == null)
            return BadONoStatus;
        OcaDeviceObjects.Unregister(m);
        return SetProperty("Members", d => Write(d, GetMembers()));
    }

    private const byte BadONoStatus = Ocp1Status.BadONo;

    internal List<ObjectIdentificationModel> GetMembers()
    {
        return MemberList().Select(Identify).ToList();
    }

    /// <summary>
    /// Depth first: each member is listed with this block as its container, and a nested block's
    /// own members follow right after it. For block 10 holding block 20 (which holds 30) and then
    /// 40, the result is 20 in 10, 30 in 20, 40 in 10.
    /// </summary>
    internal List<OcaBlockMemberModel> GetMembersRecursive()
    {
        var all = new List<OcaBlockMemberModel>();
        foreach (OcaRootModel m in MemberList())
        {
            all.Add(new OcaBlockMemberModel { MemberObjectIdentification = Identify(m), ContainerObjectNumber = ONo });
            if (m is OcaBlockModel b)
                all.AddRange(b.GetMembersRecursive());
        }
        return all;
    }

    /// <summary>
    /// Decodes the signal path record from the call, adds it and returns the chosen index as the
    /// method's output.
    /// </summary>
    private byte AddSignalPath(Ocp1Call c)
    {
        ushort index = AddSignalPath(c.Rec<OcaSignalPathModel>());
        return c.Out(d => Ocp1Codec.WriteUint16(d, index));
    }

    /// <summary>
    /// Picks the lowest unused index, starting at 1, under the lock: with keys 1, 2 and 4 in use,
    /// the new path gets 3. SignalPaths is then re-encoded outside the lock.
    /// </summary>
    internal ushort AddSignalPath(OcaSignalPathModel path)
    {
        ushort index;
        lock (SignalPaths)
        {
            index = 1;
            while (SignalPaths.ContainsKey(index))
                index++;
            SignalPaths.Add(index, path);
        }
        SetProperty("SignalPaths", d => WritePaths(d, GetSignalPaths(false)));
        return index;
    }

    /// <summary>
    /// Returns ParameterError when no path has the index, and otherwise the result of re-encoding
    /// SignalPaths.
    /// </summary>
    internal byte DeleteSignalPath(ushort index)
    {
        lock (SignalPaths)
        {
            if (!SignalPaths.Remove(index))
                return ParameterError;
        }
        return SetProperty("SignalPaths", d => WritePaths(d, GetSignalPaths(false)));
    }

    /// <summary>
    /// Returns a copy of this block's paths. With recursive set, each nested block's paths,
    /// gathered recursively as well, are appended under new keys one past the current highest key,
    /// so their own indices are not kept. With own keys 1 and 3 and a nested block holding 1 and 2,
    /// the nested paths land at 4 and 5; with no own paths they start at 1.
    /// </summary>
    internal SortedDictionary<ushort, OcaSignalPathModel> GetSignalPaths(bool recursive)
    {
        SortedDictionary<ushort, OcaSignalPathModel> all;
        lock (SignalPaths)
            all = new SortedDictionary<ushort, OcaSignalPathModel>(SignalPaths);
        if (recursive)
        {
            foreach (OcaBlockModel b in MemberList().OfType<OcaBlockModel>())
                foreach (OcaSignalPathModel p in b.GetSignalPaths(true).Values)
                    all[(ushort)(all.Count == 0 ? 1 : all.Keys.Max() + 1)] = p;
        }
        return all;
    }

    /// <summary>FindObjectsByRole(Recursive) / FindObjectsByLabelRecursive: name, comparison type, class ID, result flags.</summary>
    private byte Find(Ocp1Call c, bool recursive, bool byLabel)
    {
        // Arguments are decoded in this order: the search name, a uint8 comparison type, a list of
        // uint16 class ID fields, then uint16 result flags. The matches go back as a list of
        // encoded search results.
        string name = c.Read<string>(Ocp1Codec.ReadString);
        byte comparison = c.Read<byte>(Ocp1Codec.ReadUint8);
        ushort[] classID = c.Read<List<ushort>>((byte[] s, ref int p, out List<ushort> v) => Ocp1Codec.ReadList(s, ref p, Ocp1Codec.ReadUint16, out v)).ToArray();
        ushort flags = c.Read<ushort>(Ocp1Codec.ReadUint16);
        List<OcaObjectSearchResultModel> found = Find(name, comparison, classID, flags, recursive, byLabel);
        return c.Out(d => Write(d, found));
    }

    internal List<OcaObjectSearchResultModel> Find(string name, byte comparison, ushort[] classID, ushort flags, bool recursive, bool byLabel)
    {
        var found = new List<OcaObjectSearchResultModel>();
        Find(name, comparison, classID, flags, recursive, byLabel, new List<uint> { ONo }, found);
        return found;
    }

    private void Find(string name, byte comparison, ushort[] classID, ushort flags, bool recursive, bool byLabel, List<uint> path, List<OcaObjectSearchResultModel> found)
    {
        foreach (OcaRootModel m in MemberList())
        {
            string label = LabelOf(m);
            // A member matches on its label or its role, provided its class ID begins with the
            // searched fields. An empty class ID accepts every class; searching 1.1 accepts 1.1
            // and 1.1.3 but not 1.2.
            if (Matches(byLabel ? label : m.Role, name, comparison) && m.ClassID.Take(classID.Length).SequenceEqual(classID) && m.ClassID.Length >= classID.Length)
            {
                // Flag bits choose which fields are filled: 1 ONo, 2 class identification, 4
                // container path, 8 role, 16 label. Unselected fields stay 0 or empty, so flags 5
                // give only the ONo and the path.
                found.Add(new OcaObjectSearchResultModel
                {
                    ONo = (flags & 1) != 0 ? m.ONo : 0,
                    ClassIdentification = (flags & 2) != 0 ? Identify(m).ClassIdentification : new ClassIdentificationModel(),
                    ContainerPath = (flags & 4) != 0 ? path.ToArray() : new uint[0],
                    Role = (flags & 8) != 0 ? m.Role : string.Empty,
                    Label = (flags & 16) != 0 ? label : string.Empty
                });
            }
            // Nested blocks are searched whether or not they matched themselves, with their ONo
            // appended to the path: path 10 becomes 10, 20 inside block 20.
            if (recursive && m is OcaBlockModel b)
                b.Find(name, comparison, classID, flags, true, byLabel, path.Concat(new[] { b.ONo }).ToList(), found);
        }
    }

    /// <summary>
    /// Only agents and workers carry a Label; any other object, or one whose Label does not decode,
    /// compares as an empty string.
    /// </summary>
    private static string LabelOf(OcaRootModel m)
    {
        byte[] v = m is OcaAgentModel || m is OcaWorkerModel ? m.GetProperty("Label") : null;
        int p = 0;
        return v != null && Ocp1Codec.ReadString(v, ref p, out string s) ? s : string.Empty;
    }

    /// <summary>
    /// Comparison values of 3 and up ignore case, and the remainder modulo 3 picks exact match (0),
    /// prefix (1) or substring (2). Value 4 is therefore a case-insensitive prefix test, so a role
    /// of Gain matches ga.
    /// </summary>
    private static bool Matches(string value, string name, byte comparison)
    {
        StringComparison how = comparison >= 3 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
        switch (comparison % 3)
        {
            case 0: return string.Equals(value, name, how);
            case 1: return value.StartsWith(name, how);
            default: return value.IndexOf(name, how) >= 0;
        }
    }
}

namespace Oca.Occ.ControlClasses.Workers
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Framework;

    public abstract partial class OcaWorker
    {
        /// <summary>
        /// The cast throws InvalidCastException when the native object's model is not a worker.
        /// </summary>
        private static unsafe OcaWorkerModel WorkerOf(global::OcaRoot* native) { return (OcaWorkerModel)OcaRootModel.Of(native); }

        private static unsafe OcaStatus OcaWorker_SetEnabled(global::OcaRoot* native, OcaBoolean enabled)
        {
            return (OcaStatus)WorkerOf(native).SetProperty("Enabled", d => Ocp1Codec.WriteBoolean(d, (bool)enabled));
        }

        /// <summary>
        /// Returns ParameterError when the worker has no port with that ID.
        /// </summary>
        private static unsafe OcaStatus OcaWorker_DeletePort(global::OcaRoot* native, global::OcaPortID* id)
        {
            return (OcaStatus)WorkerOf(native).DeletePort(NativeRecords.Of<OcaPortIDModel>(id));
        }

        /// <summary>
        /// Converts the native ID and string to managed values; returns ParameterError when no port
        /// has the ID.
        /// </summary>
        private static unsafe OcaStatus OcaWorker_SetPortName(global::OcaRoot* native, global::OcaPortID* id, global::OcaString* name)
        {
            return (OcaStatus)WorkerOf(native).SetPortName(NativeRecords.Of<OcaPortIDModel>(id), global::OcaString.Of(name));
        }

        private static unsafe OcaStatus OcaWorker_SetLatency(global::OcaRoot* native, float latency)
        {
            return (OcaStatus)WorkerOf(native).SetProperty("Latency", d => Ocp1Codec.WriteFloat32(d, latency));
        }
    }
}

namespace Oca.Occ.ControlClasses.Workers.BlockMatrix
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.BlockMatrix;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Library;
    using Oca.Ocf.Interfaces;

    public partial class OcaBlock
    {
        /// <summary>
        /// Handler lists, each changed only by Register and Unregister under the list's own lock.
        /// </summary>
        private readonly List<IOcaBlock.IConstructMemberDelegate> m_constructMemberHandlers = new List<IOcaBlock.IConstructMemberDelegate>();
        private readonly List<IOcaBlock.ISignalPathDelegate> m_signalPathHandlers = new List<IOcaBlock.ISignalPathDelegate>();
        private readonly List<IOcaBlock.IParamSetDelegate> m_paramSetHandlers = new List<IOcaBlock.IParamSetDelegate>();

        /// <summary>
        /// Throws InvalidCastException when the hosted model is not a block model.
        /// </summary>
        private OcaBlockModel BlockModel { get { return (OcaBlockModel)Model; } }

        /// <summary>Builds a block and hosts it in the director under its object number.</summary>
        public unsafe OcaBlock(Oca.HostInterface.Interfaces.OcfHostInterface ocfHostInterface, IOcaDirector director, OcaONo objectNumber, OcaBoolean lockable, OcaString role, IList<OcaPort> ports, OcaONo type)
        {
            // The reference arguments are null-checked before CheckConstructorArguments and the
            // native construction run.
            if (null == ocfHostInterface)
                throw new ArgumentNullException("ocfHostInterface");
            if (null == director)
                throw new ArgumentNullException("director");
            if (null == role)
                throw new ArgumentNullException("role");
            if (null == ports)
                throw new ArgumentNullException("ports");
            CheckConstructorArguments(ocfHostInterface, director, objectNumber, lockable, role, ports, type);
            // Each port's native record becomes an OcaPortModel, and OcaBlockConstruct then sets
            // each port's Owner to this block's ONo.
            Native = (global::OcaRoot*)Module1.OcaBlockConstruct(director.op_Implicit(), (uint)objectNumber, (bool)lockable, role.op_Implicit(),
                                                                 ports.Select(p => NativeRecords.Of<OcaPortModel>(p.op_Implicit())).ToList(), (uint)type);
            // Keeps role and ports reachable until the native construction that used their
            // converted pointers has returned.
            GC.KeepAlive(role);
            GC.KeepAlive(ports);
        }

        public static OcaClassID ClassID { get { return new OcaClassID(new[] { (OcaUint16)1, (OcaUint16)1, (OcaUint16)3 }); } }

        public OcaStatus GetType(out OcaONo type)
        {
            type = (OcaONo)BlockModel.Type;
            return OcaStatus.OK;
        }

        /// <summary>The native block keeps no block factories to construct members from.</summary>
        public OcaStatus ConstructMemberUsingFactory(OcaONo factoryONo, out OcaONo objectNumber)
        {
            objectNumber = OcaONo.Invalid;
            return OcaStatus.NotImplemented;
        }

        /// <summary>
        /// Copies each model into a newly allocated native record of type N and wraps its pointer
        /// as T. ToList creates every record at once, before the read-only view is returned.
        /// </summary>
        private static unsafe ReadOnlyCollection<T> Wrap<T, N, M>(IEnumerable<M> models, System.Func<IntPtr, T> wrap) where N : unmanaged
        {
            return models.Select(m => wrap((IntPtr)NativeRecords.New<N>(m))).ToList().AsReadOnly();
        }

        public unsafe OcaStatus GetMembers(out ReadOnlyCollection<OcaObjectIdentification> members)
        {
            members = Wrap<OcaObjectIdentification, global::OcaObjectIdentification, ObjectIdentificationModel>(BlockModel.GetMembers(), p => (OcaObjectIdentification)(void*)p);
            return OcaStatus.OK;
        }

        public unsafe OcaStatus GetMembersRecursive(out ReadOnlyCollection<OcaBlockMember> members)
        {
            members = Wrap<OcaBlockMember, global::OcaBlockMember, OcaBlockMemberModel>(BlockModel.GetMembersRecursive(), p => (OcaBlockMember)(void*)p);
            return OcaStatus.OK;
        }

        /// <summary>The registered signal-path handlers may refuse the path unless forced.</summary>
        public unsafe OcaStatus AddSignalPath(OcaSignalPath path, OcaBoolean force, out OcaUint16 idx)
        {
            // The out index is set to 0 first, so it holds a value when a handler refuses the
            // path.
            idx = (OcaUint16)(ushort)0;
            if (null == path)
                throw new ArgumentNullException("path");
            // Iterates a copy, so handlers may register or unregister during the loop. Without
            // force, the first refusing handler's status is returned and the path is not added.
            // With force, every handler is still called and the path is added regardless.
            foreach (IOcaBlock.ISignalPathDelegate handler in m_signalPathHandlers.ToList())
            {
                OcaStatus status = handler.AddSignalPath(this, path);
                if (status != OcaStatus.OK && !(bool)force)
                    return status;
            }
            // The index is the lowest free one chosen by the model.
            idx = (OcaUint16)BlockModel.AddSignalPath(NativeRecords.Of<OcaSignalPathModel>((OcaSignalPath.__Internal*)path));
            return OcaStatus.OK;
        }

        /// <summary>
        /// Each path model is copied onto the native heap and wrapped. Keys keep the model's
        /// numbering, including the renumbering of nested paths when recursive is set.
        /// </summary>
        private unsafe IDictionary<OcaUint16, OcaSignalPath> Paths(bool recursive)
        {
            return BlockModel.GetSignalPaths(recursive).ToDictionary(p => (OcaUint16)p.Key, p => (OcaSignalPath)(OcaSignalPath.__Internal*)NativeHeap.New(p.Value));
        }

        public OcaStatus GetSignalPaths(out IDictionary<OcaUint16, OcaSignalPath> members)
        {
            members = Paths(false);
            return OcaStatus.OK;
        }

        public OcaStatus GetSignalPathsRecursive(out IDictionary<OcaUint16, OcaSignalPath> members)
        {
            members = Paths(true);
            return OcaStatus.OK;
        }

        /// <summary>The device hosts no library volumes: no parameter set was applied or stored.</summary>
        public OcaStatus GetMostRecentParamSetIdentifier(out OcaLibVolIdentifier identifier)
        {
            identifier = null;
            return OcaStatus.NotImplemented;
        }

        public OcaStatus GetCurrentParamSetData(out OcaLibVolData_ParamSet data)
        {
            data = null;
            return OcaStatus.NotImplemented;
        }

        public unsafe OcaStatus GetGlobalType(out OcaGlobalBlockTypeIdentifier globalType)
        {
            globalType = (OcaGlobalBlockTypeIdentifier)(void*)NativeRecords.New<global::OcaGlobalBlockTypeIdentifier>(BlockModel.GlobalType);
            return OcaStatus.OK;
        }

        /// <summary>A block not built from a factory has no prototype objects.</summary>
        public OcaStatus GetONoMap(out IDictionary<OcaProtoONo, OcaONo> oNoMap)
        {
            oNoMap = new Dictionary<OcaProtoONo, OcaONo>();
            return OcaStatus.OK;
        }

        /// <summary>
        /// A null name or class ID throws. The comparison type and flags are narrowed to byte and
        /// ushort, and the class ID is converted to a ushort array before the model search.
        /// </summary>
        private unsafe OcaStatus Find(OcaString searchName, OcaStringComparisonType nameComparisonType, OcaClassID searchClassID, OcaObjectSearchResultFlags resultFlags, bool recursive, bool byLabel, out ReadOnlyCollection<OcaObjectSearchResult> result)
        {
            if (null == searchName)
                throw new ArgumentNullException("searchName");
            if (null == searchClassID)
                throw new ArgumentNullException("searchClassID");
            result = Wrap<OcaObjectSearchResult, global::OcaObjectSearchResult, OcaObjectSearchResultModel>(
                BlockModel.Find(searchName.Value, (byte)nameComparisonType, global::OcaClassID.Of(searchClassID.op_Implicit()), (ushort)resultFlags, recursive, byLabel),
                p => (OcaObjectSearchResult)(void*)p);
            return OcaStatus.OK;
        }

        public OcaStatus FindObjectsByRole(OcaString searchName, OcaStringComparisonType nameComparisonType, OcaClassID searchClassID, OcaObjectSearchResultFlags resultFlags, out ReadOnlyCollection<OcaObjectSearchResult> result)
        {
            return Find(searchName, nameComparisonType, searchClassID, resultFlags, false, false, out result);
        }

        public OcaStatus FindObjectsByRoleRecursive(OcaString searchName, OcaStringComparisonType nameComparisonType, OcaClassID searchClassID, OcaObjectSearchResultFlags resultFlags, out ReadOnlyCollection<OcaObjectSearchResult> result)
        {
            return Find(searchName, nameComparisonType, searchClassID, resultFlags, true, false, out result);
        }

        public OcaStatus FindObjectsByLabelRecursive(OcaString searchName, OcaStringComparisonType nameComparisonType, OcaClassID searchClassID, OcaObjectSearchResultFlags resultFlags, out ReadOnlyCollection<OcaObjectSearchResult> result)
        {
            return Find(searchName, nameComparisonType, searchClassID, resultFlags, true, true, out result);
        }

        public OcaStatus FindObjectsByPath(OcaNamePath searchPath, OcaObjectSearchResultFlags resultFlags, out ReadOnlyCollection<OcaObjectSearchResult> result)
        {
            result = new List<OcaObjectSearchResult>().AsReadOnly();
            return OcaStatus.NotImplemented;
        }

        public OcaBoolean AddObjects(IEnumerable<Oca.Ocf.Interfaces.IOcaBlockObject> objects)
        {
            // Every object is attempted even after one fails; the result is true only when all of
            // them were added.
            bool all = true;
            foreach (Oca.Ocf.Interfaces.IOcaBlockObject o in objects)
                all &= (bool)AddObject(o);
            return (OcaBoolean)all;
        }

        public void RemoveObjects(IEnumerable<OcaONo> oNos)
        {
            foreach (OcaONo oNo in oNos)
                RemoveObject(oNo);
        }

        public unsafe IOcaRoot GetObject(OcaONo oNo)
        {
            // Looks the number up in the device objects of the block's director. Returns null when
            // there are none or the number is unknown; otherwise it wraps the result of
            // m.New<OcaRoot>() in an OcaRootGetObject.
            OcaRootModel m = OcaDeviceObjects.Of(BlockModel.Director)?.Get((uint)oNo);
            return m == null ? null : new OcaRootGetObject(m.New<global::OcaRoot>());
        }

        private static bool Register<T>(List<T> handlers, T handler)
        {
            // Refuses null and any handler already in the list, checking both under the list's
            // lock.
            lock (handlers)
            {
                if (handler == null || handlers.Contains(handler))
                    return false;
                handlers.Add(handler);
                return true;
            }
        }

        private static bool Unregister<T>(List<T> handlers, T handler)
        {
            lock (handlers)
                return handlers.Remove(handler);
        }

        public bool RegisterConstructMemberHandler(IOcaBlock.IConstructMemberDelegate constructMemberDelegate) { return Register(m_constructMemberHandlers, constructMemberDelegate); }
        public bool UnregisterConstructMemberHandler(IOcaBlock.IConstructMemberDelegate constructMemberDelegate) { return Unregister(m_constructMemberHandlers, constructMemberDelegate); }
        public bool RegisterSignalPathHandler(IOcaBlock.ISignalPathDelegate signalPathDelegate) { return Register(m_signalPathHandlers, signalPathDelegate); }
        public bool UnregisterSignalPathHandler(IOcaBlock.ISignalPathDelegate signalPathDelegate) { return Unregister(m_signalPathHandlers, signalPathDelegate); }
        public bool RegisterParamSetHandler(IOcaBlock.IParamSetDelegate paramSetDelegate) { return Register(m_paramSetHandlers, paramSetDelegate); }
        public bool UnregisterParamSetHandler(IOcaBlock.IParamSetDelegate paramSetDelegate) { return Unregister(m_paramSetHandlers, paramSetDelegate); }
    }
}
