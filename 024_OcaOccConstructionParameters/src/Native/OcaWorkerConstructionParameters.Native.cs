/*
 * This file moves a worker's port list to and from OCP.1, one port at a time. OcaPortList.Item
 * runs a single array slot through an Ocp1Io: owner, mode, index and name pass through the same
 * calls whether writing or reading, and when reading, the slot is replaced by a port built from
 * the decoded values. The worker's Visit gives Item to f.List as the per-port callback, and een
 * returns Ports as stored.
 */
using System;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.BlockMatrix;
using Oca.Occ.DataTypes.Framework;

/// <summary>Native OcaPortList; its model is an array of (immutable) managed ports.</summary>
internal struct OcaPortList
{
    internal IntPtr Model;

    /// <summary>One port in OCP.1: owner ONo, port ID (mode, index), name.</summary>
    internal static void Item(Ocp1Io io, global::Oca.Occ.DataTypes.BlockMatrix.OcaPort[] ports, int i)
    {
        var port = ports[i];
        // A null slot goes out as owner 0, mode 0, index 0 and a null name.
        uint owner = port == null ? 0 : (uint)port.Owner;
        byte mode = port == null ? (byte)0 : (byte)port.ID.Mode;
        ushort index = port == null ? (ushort)0 : (ushort)port.ID.Index;
        string name = port == null ? null : port.Name.ToString();
        io.U32(ref owner);
        io.U8(ref mode);
        io.U16(ref index);
        io.Str(ref name);
        if (io.Reading)
        {
            ports[i] = new global::Oca.Occ.DataTypes.BlockMatrix.OcaPort((OcaONo)owner, new global::Oca.Occ.DataTypes.BlockMatrix.OcaPortID((global::Oca.Occ.DataTypes.BlockMatrix.OcaPortMode)mode, (OcaUint16)index), new global::Oca.Occ.DataTypes.OcaString(name));
        }
    }
}

internal unsafe struct OcaWorkerConstructionParameters
{
    internal OcaRootConstructionParameters Base;
    internal OcaPortList* Ports;

    internal static void Visit(OcaWorkerConstructionParameters* p, CpFields f)
    {
        f.List<OcaPortList, global::Oca.Occ.DataTypes.BlockMatrix.OcaPort>(ref p->Ports, OcaPortList.Item);
    }
}

internal unsafe partial class Module1
{
    internal static OcaPortList* een(OcaWorkerConstructionParameters* p) { return p->Ports; }
}
