/*
 * Hosts an OcaMatrix on the device side. OcaMatrixModel keeps the grid of member object numbers,
 * its size limits and the current cell, and stores the encoding of each change under a property
 * name with SetProperty. Incoming calls reach the model through MatrixMethods, which decodes the
 * arguments and dispatches by method name. The native OcaMatrix struct forwards the same
 * operations after finding its model through NativeHeap. OcaMatrixConstruct creates and registers
 * the model, then attaches it to the native block. The native OcaBlockFactory edits its list and
 * map properties by decoding them, filtering out matching items and re-encoding the rest.
 */
using System;
using System.Collections.Generic;

/// <summary>OcaMatrix (1.1.5): a grid of member ONos with a current cell (X, Y; 0xFFFF = a whole row or column).</summary>
internal sealed class OcaMatrixModel : OcaWorkerModel
{
    /// <summary>
    /// Accepted in place of an X or Y index: SetCurrentXY lets it past the range check even though
    /// it exceeds any size.
    /// </summary>
    internal const ushort All = 0xFFFF;
    /// <summary>
    /// X and Y start at All. XSize and YSize are the live grid size, and SetSize keeps them within
    /// MinX..MaxX and MinY..MaxY.
    /// </summary>
    internal ushort X = All, Y = All, XSize, YSize, MinX, MaxX, MinY, MaxY;
    /// <summary>
    /// Indexed [x, y]. SetSize replaces it together with XSize and YSize under the same lock, so
    /// its dimensions match them.
    /// </summary>
    internal uint[,] Members = new uint[0, 0];
    /// <summary>The session holding the current-cell lock (SetCurrentXYLock); 0 when unlocked.</summary>
    internal ushort CurrentLockHolder;

    /// <summary>
    /// The table is chained to WorkerMethods. C# evaluates arguments left to right, so x is decoded
    /// before y, and in SetMember the ONo is decoded last. SetCurrentXY and SetCurrentXYLock share
    /// one implementation and differ only in the lock flag.
    /// </summary>
    internal static readonly OcaMethodTable MatrixMethods = new OcaMethodTable("OcaMatrix", WorkerMethods)
        .Get("GetCurrentXY", "X", "Y")
        .M("SetCurrentXY", (o, c) => ((OcaMatrixModel)o).SetCurrentXY(c.Session, c.Read<ushort>(Ocp1Codec.ReadUint16), c.Read<ushort>(Ocp1Codec.ReadUint16), false), true)
        .M("GetSize", (o, c) => ((OcaMatrixModel)o).GetSize(c))
        .M("SetSize", (o, c) => ((OcaMatrixModel)o).SetSize(c.Read<ushort>(Ocp1Codec.ReadUint16), c.Read<ushort>(Ocp1Codec.ReadUint16)), true)
        .Get("GetMembers", "Members")
        .M("GetMember", (o, c) => ((OcaMatrixModel)o).GetMember(c, c.Read<ushort>(Ocp1Codec.ReadUint16), c.Read<ushort>(Ocp1Codec.ReadUint16)))
        .M("SetMember", (o, c) => ((OcaMatrixModel)o).SetMember(c.Read<ushort>(Ocp1Codec.ReadUint16), c.Read<ushort>(Ocp1Codec.ReadUint16), c.Read<uint>(Ocp1Codec.ReadUint32)), true)
        .Get("GetProxy", "Proxy").Set("SetProxy", "Proxy")
        .Get("GetPortsPerRow", "PortsPerRow").Set("SetPortsPerRow", "PortsPerRow")
        .Get("GetPortsPerColumn", "PortsPerColumn").Set("SetPortsPerColumn", "PortsPerColumn")
        .M("SetCurrentXYLock", (o, c) => ((OcaMatrixModel)o).SetCurrentXY(c.Session, c.Read<ushort>(Ocp1Codec.ReadUint16), c.Read<ushort>(Ocp1Codec.ReadUint16), true), true)
        .M("UnlockCurrent", (o, c) => ((OcaMatrixModel)o).UnlockCurrent(c.Session), true);

    internal OcaMatrixModel(ushort minX, ushort maxX, ushort minY, ushort maxY, byte portsPerRow, byte portsPerColumn)
    {
        ClassID = new ushort[] { 1, 1, 5 };
        MinX = minX;
        MaxX = maxX;
        MinY = minY;
        MaxY = maxY;
        SetProperty("X", d => Ocp1Codec.WriteUint16(d, X));
        SetProperty("Y", d => Ocp1Codec.WriteUint16(d, Y));
        // Starts the grid at its minimum size, which also records XSize, YSize and Members as
        // properties. SetSize refuses only when minX > maxX or minY > maxY, and then the grid
        // stays 0 by 0.
        SetSize(minX, minY);
        SetProperty("Proxy", d => Ocp1Codec.WriteUint32(d, 0));
        // These encoders capture the constructor's values. The native setters replace them with
        // encoders of the new value.
        SetProperty("PortsPerRow", d => Ocp1Codec.WriteUint8(d, portsPerRow));
        SetProperty("PortsPerColumn", d => Ocp1Codec.WriteUint8(d, portsPerColumn));
    }

    internal override OcaMethodTable Methods { get { return MatrixMethods; } }

    /// <summary>
    /// The lock is checked before the range, so another session gets Locked even for out-of-range
    /// values. With XSize 4, x may be 0..3 or 0xFFFF; x = 4 returns ParameterOutOfRange and changes
    /// nothing. A call with lockCurrent false does not release a lock the caller already holds.
    /// </summary>
    internal byte SetCurrentXY(ushort session, ushort x, ushort y, bool lockCurrent)
    {
        lock (this)
        {
            if (CurrentLockHolder != 0 && CurrentLockHolder != session)
                return Locked;
            if ((x >= XSize && x != All) || (y >= YSize && y != All))
                return ParameterOutOfRange;
            X = x;
            Y = y;
            if (lockCurrent)
                CurrentLockHolder = session;
        }
        // Encodes the validated x and y captured here, not the fields. The status returned is the
        // one from the Y update.
        SetProperty("X", d => Ocp1Codec.WriteUint16(d, x));
        return SetProperty("Y", d => Ocp1Codec.WriteUint16(d, y));
    }

    internal byte UnlockCurrent(ushort session)
    {
        lock (this)
        {
            // The holder, any session when nothing is locked, or LocalSession may clear the lock;
            // every other session gets Locked.
            if (CurrentLockHolder != 0 && CurrentLockHolder != session && session != LocalSession)
                return Locked;
            CurrentLockHolder = 0;
        }
        return Ocp1Status.OK;
    }

    private byte GetSize(Ocp1Call c)
    {
        // Writes six uint16 values in this order. Each iteration has its own v, so each lambda
        // writes the value from its own pass.
        foreach (ushort v in new[] { XSize, YSize, MinX, MaxX, MinY, MaxY })
            c.Out(d => Ocp1Codec.WriteUint16(d, v));
        return Ocp1Status.OK;
    }

    /// <summary>Resizes the grid within the limits, keeping the members that still fit.</summary>
    internal byte SetSize(ushort xSize, ushort ySize)
    {
        lock (this)
        {
            if (xSize < MinX || xSize > MaxX || ySize < MinY || ySize > MaxY)
                return ParameterOutOfRange;
            var members = new uint[xSize, ySize];
            // Copies only the overlap of the old and new grids. Resizing 3x2 to 2x4 keeps the
            // cells with x < 2 and y < 2, and the new cells start at 0.
            for (int x = 0; x < Math.Min(xSize, XSize); x++)
                for (int y = 0; y < Math.Min(ySize, YSize); y++)
                    members[x, y] = Members[x, y];
            Members = members;
            XSize = xSize;
            YSize = ySize;
        }
        SetProperty("XSize", d => Ocp1Codec.WriteUint16(d, xSize));
        SetProperty("YSize", d => Ocp1Codec.WriteUint16(d, ySize));
        // WriteMembers is passed as a delegate and takes the lock itself, so it reads the grid as
        // it stands when it runs.
        return SetProperty("Members", WriteMembers);
    }

    /// <summary>OcaList2D: uint16 x count, uint16 y count, then the items row by row.</summary>
    private void WriteMembers(List<byte> d)
    {
        lock (this)
        {
            Ocp1Codec.WriteUint16(d, XSize);
            Ocp1Codec.WriteUint16(d, YSize);
            // x is the outer loop and y the inner, so a 2x2 grid is written as [0,0], [0,1],
            // [1,0], [1,1].
            for (int x = 0; x < XSize; x++)
                for (int y = 0; y < YSize; y++)
                    Ocp1Codec.WriteUint32(d, Members[x, y]);
        }
    }

    private byte GetMember(Ocp1Call c, ushort x, ushort y)
    {
        lock (this)
        {
            // The All marker is not accepted here; only real indices pass.
            if (x >= XSize || y >= YSize)
                return ParameterOutOfRange;
            uint oNo = Members[x, y];
            return c.Out(d => Ocp1Codec.WriteUint32(d, oNo));
        }
    }

    internal byte SetMember(ushort x, ushort y, uint oNo)
    {
        lock (this)
        {
            if (x >= XSize || y >= YSize)
                return ParameterOutOfRange;
            // Any uint is stored; the code makes no check against registered objects.
            Members[x, y] = oNo;
        }
        return SetProperty("Members", WriteMembers);
    }
}

/// <summary>Native OcaMatrix: the member functions the wrapper calls on the matrix's model.</summary>
internal unsafe struct OcaMatrix
{
    internal IntPtr Model;

    /// <summary>
    /// Pins this struct to take its address, which NativeHeap.Get maps back to the model that
    /// OcaMatrixConstruct attached.
    /// </summary>
    private OcaMatrixModel M { get { fixed (OcaMatrix* p = &this) return (OcaMatrixModel)NativeHeap.Get(p); } }

    internal byte SetCurrentXY(ushort session, ushort x, ushort y) { return M.SetCurrentXY(session, x, y, false); }
    internal byte SetCurrentXYLock(ushort session, ushort x, ushort y) { return M.SetCurrentXY(session, x, y, true); }
    internal byte UnlockCurrent(ushort session) { return M.UnlockCurrent(session); }
    internal byte SetSize(ushort xSize, ushort ySize) { return M.SetSize(xSize, ySize); }
    internal byte SetMember(ushort x, ushort y, uint oNo) { return M.SetMember(x, y, oNo); }
    /// <summary>
    /// Replaces the stored encoder with one that captures the new value.
    /// </summary>
    internal byte SetProxy(uint oNo) { return M.SetProperty("Proxy", d => Ocp1Codec.WriteUint32(d, oNo)); }
    internal byte SetPortsPerRow(byte ports) { return M.SetProperty("PortsPerRow", d => Ocp1Codec.WriteUint8(d, ports)); }
    internal byte SetPortsPerColumn(byte ports) { return M.SetProperty("PortsPerColumn", d => Ocp1Codec.WriteUint8(d, ports)); }
}

internal struct OcaReusableBlock { internal IntPtr Model; }

internal static unsafe partial class Module1
{
    /// <summary>Builds a matrix in the given block and hosts it in the director under its object number.</summary>
    internal static global::OcaMatrix* OcaMatrixConstruct(global::OcaMatrix* block, global::NativeOcfHostInterface* host, global::IOcaDirector* director, uint oNo, OcaString* role,
                                                          ushort minX, ushort maxX, ushort minY, ushort maxY, byte portsPerRow, byte portsPerColumn)
    {
        var model = new OcaMatrixModel(minX, maxX, minY, maxY, portsPerRow, portsPerColumn) { ONo = oNo, Role = global::OcaString.Of(role) };
        // Registration comes before attaching, so a clash on oNo throws before the block is bound
        // to the model.
        if (!OcaDeviceObjects.Register(OcaDirectorNative.Of(director), model))
            throw new InvalidOperationException("Object number " + oNo + " is already in use");
        return (global::OcaMatrix*)NativeHeap.Attach(block, model);
    }
}

/// <summary>Native OcaBlockFactory: removes prototype ports, members and signal paths from its properties.</summary>
internal unsafe struct OcaBlockFactory
{
    internal IntPtr Model;

    private OcaRootModel M { get { fixed (OcaBlockFactory* p = &this) return OcaRootModel.Of(p); } }

    internal byte UndefineProtoPort(OcaProtoPortID* id)
    {
        // The native ID is converted to its model so Equals can compare it with each stored
        // ProtoID. Every port that matches is removed.
        OcaProtoPortIDModel protoID = NativeRecords.Of<OcaProtoPortIDModel>(id);
        return Remove<OcaProtoPortModel>("ProtoPorts", p => p.ProtoID.Equals(protoID));
    }

    internal byte UndefineProtoMember(uint protoONo) { return Remove<OcaProtoObjectIdentificationModel>("ProtoMembers", m => m.PONo == protoONo); }

    /// <summary>ProtoSignalPaths: a map of uint16 index to OcaProtoSignalPath.</summary>
    internal byte UndefineProtoSignalPath(ushort index)
    {
        var paths = new List<KeyValuePair<ushort, OcaProtoSignalPathModel>>();
        // A missing property is read as an empty map.
        var io = new Ocp1Io(M.GetProperty("ProtoSignalPaths") ?? new byte[] { 0, 0 });
        ushort count = 0;
        io.U16(ref count);
        for (int i = 0; i < count; i++)
        {
            ushort key = 0;
            OcaProtoSignalPathModel path = null;
            io.U16(ref key);
            // Each record is read in full even when it is dropped, which keeps the reader aligned
            // on the next key.
            io.Rec(ref path);
            if (key != index)
                paths.Add(new KeyValuePair<ushort, OcaProtoSignalPathModel>(key, path));
        }
        // If nothing was removed, no key matched. With keys {1, 2, 5}, index 3 returns
        // ParameterError and leaves the property as is, while index 2 leaves {1, 5}. Duplicate
        // keys equal to index are all dropped.
        if (paths.Count == count)
            return OcaRootModel.ParameterError;
        return M.SetProperty("ProtoSignalPaths", d =>
        {
            // Rewrites the map as the new count followed by the kept key/record pairs in their
            // original order.
            Ocp1Codec.WriteUint16(d, (ushort)paths.Count);
            foreach (KeyValuePair<ushort, OcaProtoSignalPathModel> p in paths)
            {
                Ocp1Codec.WriteUint16(d, p.Key);
                d.AddRange(p.Value.Encode());
            }
        });
    }

    internal byte SetGlobalType(OcaGlobalBlockTypeIdentifier* globalType) { return M.SetProperty("GlobalType", NativeRecords.Of<NativeRecord>(globalType).Encode()); }

    /// <summary>Drops the items of a list property that match; ParameterError when none does.</summary>
    private byte Remove<T>(string property, Func<T, bool> match) where T : NativeRecord, new()
    {
        T[] items = null;
        // An absent property decodes as an empty list, and each item is read as a record of T.
        new Ocp1Io(M.GetProperty(property) ?? new byte[] { 0, 0 }).List(ref items, (io, a, i) => io.Rec(ref a[i]));
        T[] kept = Array.FindAll(items, x => !match(x));
        // Every matching item is removed; when none matches, the property is left untouched.
        if (kept.Length == items.Length)
            return OcaRootModel.ParameterError;
        return M.SetProperty(property, d => Ocp1Codec.WriteList(d, kept, (x, m) => x.AddRange(m.Encode())));
    }
}
