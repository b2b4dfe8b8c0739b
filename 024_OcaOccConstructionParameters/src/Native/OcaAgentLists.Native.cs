using System;
using System.Collections.Generic;

/// <summary>Native list of OcaMediaClockRate; its model is an OcaMediaClockRateModel[].</summary>
internal struct OcaMediaClockRateList
{
    internal IntPtr Model;

    internal static void Io(Ocp1Io io, OcaMediaClockRateModel[] items, int i)
    {
        io.Rec(ref items[i]);
    }
}

/// <summary>Native map ONo -> list of OcaMediaClockRate; its model is an array of pairs (OCP.1: uint16 count, then key, list).</summary>
internal struct OcaMediaClockRateMap
{
    internal IntPtr Model;

    internal static void Io(Ocp1Io io, KeyValuePair<uint, OcaMediaClockRateModel[]>[] items, int i)
    {
        uint key = items[i].Key;
        OcaMediaClockRateModel[] rates = items[i].Value;
        io.U32(ref key);
        io.List(ref rates, OcaMediaClockRateList.Io);
        items[i] = new KeyValuePair<uint, OcaMediaClockRateModel[]>(key, rates);
    }
}

/// <summary>Native list of OcaNetworkSystemInterfaceID; its model is an OcaNetworkSystemInterfaceIDModel[].</summary>
internal struct OcaNetworkSystemInterfaceIDList
{
    internal IntPtr Model;

    internal static void Io(Ocp1Io io, OcaNetworkSystemInterfaceIDModel[] items, int i)
    {
        io.Rec(ref items[i]);
    }
}

/// <summary>Native list of OcaProperty; its model is a PropertyModel[].</summary>
internal struct OcaPropertyList
{
    internal IntPtr Model;

    internal static void Io(Ocp1Io io, PropertyModel[] items, int i)
    {
        io.Rec(ref items[i]);
    }
}

/// <summary>Native map uint16 -> OcaPortID; its model is an array of pairs.</summary>
internal struct OcaPortIDMap
{
    internal IntPtr Model;

    internal static void Io(Ocp1Io io, KeyValuePair<ushort, OcaPortIDModel>[] items, int i)
    {
        ushort key = items[i].Key;
        OcaPortIDModel id = items[i].Value;
        io.U16(ref key);
        io.Rec(ref id);
        items[i] = new KeyValuePair<ushort, OcaPortIDModel>(key, id);
    }
}
