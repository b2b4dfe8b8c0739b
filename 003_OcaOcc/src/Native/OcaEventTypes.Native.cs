/*
 * Declares opaque handles for native lists, maps and one two-dimensional list, each holding only a
 * Model pointer, and tells OcaEventReader how to decode each one's payload from an Ocp1Call. The
 * static constructor builds the primitive readers once, then pairs each handle type with a reader
 * composed from List, Map, Rec and OcaList2DModel.Read. Every reader is a Func<Ocp1Call, object>
 * that reads from the call in sequence. RecordOf builds a reader by naming convention for record
 * natives whose model is a NativeRecord. OcaList2DModel holds a decoded two-dimensional list as
 * two counts and a flat item array.
 */
using System;
using System.Reflection;

// Native lists and maps the event handlers receive: the model is an object[] of the items' models (a map: a
// KeyValuePair<object, object>[]).
internal struct OcaWorkerProxyOcaPortList { internal IntPtr Model; }
internal struct OcaMediaTransportNetworkProxyOcaPortList { internal IntPtr Model; }
internal struct OcaBlockProxyOcaObjectIdentificationList { internal IntPtr Model; }
/// <summary>
/// Handles named with a key_value pair, such as Uint16_OcaSignalPathMap, are paired with a Map
/// reader and decoded as key/value pairs; all the others are paired with List.
/// </summary>
internal struct OcaBlockProxyOcaUint16_OcaSignalPathMap { internal IntPtr Model; }
internal struct OcaBlockFactoryProxyOcaProtoPortList { internal IntPtr Model; }
internal struct OcaBlockFactoryProxyOcaProtoObjectIdentificationList { internal IntPtr Model; }
internal struct OcaBlockFactoryProxyOcaUint16_OcaProtoSignalPathMap { internal IntPtr Model; }
internal struct OcaCodingManagerProxyOcaMediaCodingSchemeID_OcaStringMap { internal IntPtr Model; }
internal struct OcaDeviceManagerProxyOcaManagerDescriptorList { internal IntPtr Model; }
internal struct OcaFirmwareManagerProxyOcaVersionList { internal IntPtr Model; }
internal struct OcaDeviceTimeManagerProxyOcaONoList { internal IntPtr Model; }
internal struct OcaMediaClockManagerProxyOcaONoList { internal IntPtr Model; }
internal struct OcaNetworkManagerProxyOcaONoList { internal IntPtr Model; }
internal struct OcaPowerManagerProxyOcaONoList { internal IntPtr Model; }
internal struct OcaNetworkProxyOcaONoList { internal IntPtr Model; }
internal struct OcaStreamNetworkProxyOcaONoList { internal IntPtr Model; }
internal struct NativeOcaNoList { internal IntPtr Model; }
internal struct OcaMediaClockManagerProxyOcaMediaClockTypeList { internal IntPtr Model; }
internal struct OcaDynamicsCurveProxyOcaDBrList { internal IntPtr Model; }
internal struct OcaFilterFIRProxyOcaFloat32List { internal IntPtr Model; }
internal struct OcaFilterPolynomialProxyOcaFloat32List { internal IntPtr Model; }
internal struct NativeFloat64List { internal IntPtr Model; }
internal struct OcaSwitchProxyOcaBooleanList { internal IntPtr Model; }
internal struct OcaSwitchProxyOcaStringList { internal IntPtr Model; }
internal struct OcaNetworkMediaPortIxlatoProxyOcaStringList { internal IntPtr Model; }
internal struct OcaNetworkMediaPortIxlatoProxyOcaEncodingList { internal IntPtr Model; }
internal struct OcaNetworkSignalChannelIxlatoProxyOcaEncodingList { internal IntPtr Model; }
internal struct OcaNetworkMediaPortProxyOcaNetworkMediaConnectionList { internal IntPtr Model; }
internal struct OcaNetworkMediaPortProxyOcaUint16_OcaPortIDMap { internal IntPtr Model; }
internal struct OcaNumericObserverListProxyOcaPropertyList { internal IntPtr Model; }
internal struct OcaStreamConnectorProxyOcaStreamConnectorPinIndex_OcaONoMap { internal IntPtr Model; }
internal struct OcaStreamConnectorProxyOcaStreamList { internal IntPtr Model; }
internal struct OcaApplicationNetworkProxyOcaNetworkSystemInterfaceDescriptorList { internal IntPtr Model; }
internal struct OcaNetworkProxyOcaNetworkSystemInterfaceIDList { internal IntPtr Model; }
internal struct OcaStreamNetworkProxyOcaNetworkSystemInterfaceIDList { internal IntPtr Model; }
internal struct OcaGrouperProxyOcaGrouperGroupList { internal IntPtr Model; }
internal struct OcaGrouperProxyOcaGrouperCitizenList { internal IntPtr Model; }
internal struct OcaGrouperProxyOcaGrouperEnrollmentList { internal IntPtr Model; }
internal struct OcaLibraryManagerProxyOcaLibraryIdentifierList { internal IntPtr Model; }
internal struct OcaNetworkIxlatoProxyOcaUint16_OcaNetworkIxlatoFlowMap { internal IntPtr Model; }
internal struct OcaNetworkSignalChannelProxyOcaONo_OcaStreamConnectorPinIndexMap { internal IntPtr Model; }

/// <summary>A native two-dimensional list (OcaList2D); its model is an <see cref="OcaList2DModel"/>.</summary>
internal struct OcaList<T> where T : unmanaged { internal IntPtr Model; }
/// <summary>
/// Serves as the type argument of OcaList&lt;T&gt;. The OcaList&lt;OcaBlockMatrixMember&gt; reader
/// decodes each item with the uint reader, so no reader of its own is paired with this struct.
/// </summary>
internal struct OcaBlockMatrixMember { internal IntPtr Model; }

/// <summary>OcaList2D: nX, nY, then the items row by row.</summary>
internal sealed class OcaList2DModel
{
    /// <summary>
    /// These are the dimensions read from the wire, NX first. NX * NY is the item count, so if
    /// either is zero Items is empty and no item is read.
    /// </summary>
    internal ushort NX, NY;
    internal object[] Items;

    /// <summary>
    /// Returns a reader rather than a model, so it can be paired with a type the same way List and
    /// Map are. For example, NX = 2 and NY = 3 reads two uint16 counts and then six items in order.
    /// </summary>
    internal static Func<Ocp1Call, object> Read(Func<Ocp1Call, object> item)
    {
        return c =>
        {
            var m = new OcaList2DModel { NX = c.Read<ushort>(Ocp1Codec.ReadUint16), NY = c.Read<ushort>(Ocp1Codec.ReadUint16) };
            // The array is sized from the header alone, before any item is read.
            m.Items = new object[m.NX * m.NY];
            for (int i = 0; i < m.Items.Length; i++)
                m.Items[i] = item(c);
            return m;
        };
    }
}

/// <summary>How the event handlers read the models of these natives and of the records without an XModel of their own name.</summary>
internal sealed partial class OcaEventReader
{
    /// <summary>
    /// Runs once, before OcaEventReader is first used, so every reader below is in place before any
    /// payload is decoded through it.
    /// </summary>
    static OcaEventReader()
    {
        // The primitive readers are built once here and shared by every List and Map that needs
        // them.
        Func<Ocp1Call, object> u8 = Value(typeof(byte)), u16 = Value(typeof(ushort)), u32 = Value(typeof(uint)), f32 = Value(typeof(float)),
            f64 = Value(typeof(double)), b = Value(typeof(bool)), s = Value(typeof(string));
        Model<OcaString>(s);
        Model<OcaBlob>(c => c.Read<byte[]>(Ocp1Codec.ReadBlob));
        Model<OcaProperty>(Rec<PropertyModel>);
        Model<OcaGlobalBlockTypeIdentifier>(Rec<GlobalBlockTypeIdentifierModel>);
        Model<Oca.Occ.DataTypes.Network.Media.OcaStreamConnectorID.__Internal>(Rec<OcaStreamIDModel>);
        Model<OcaWorkerProxyOcaPortList>(List(Rec<OcaPortModel>));
        Model<OcaMediaTransportNetworkProxyOcaPortList>(List(Rec<OcaPortModel>));
        Model<OcaBlockProxyOcaObjectIdentificationList>(List(Rec<ObjectIdentificationModel>));
        // Map takes the key reader first and the value reader second; here the keys are uint16 and
        // the values are signal-path records.
        Model<OcaBlockProxyOcaUint16_OcaSignalPathMap>(Map(u16, Rec<OcaSignalPathModel>));
        Model<OcaBlockFactoryProxyOcaProtoPortList>(List(Rec<OcaProtoPortModel>));
        Model<OcaBlockFactoryProxyOcaProtoObjectIdentificationList>(List(Rec<OcaProtoObjectIdentificationModel>));
        Model<OcaBlockFactoryProxyOcaUint16_OcaProtoSignalPathMap>(Map(u16, Rec<OcaProtoSignalPathModel>));
        Model<OcaCodingManagerProxyOcaMediaCodingSchemeID_OcaStringMap>(Map(u16, s));
        Model<OcaDeviceManagerProxyOcaManagerDescriptorList>(List(Rec<OcaManagerDescriptorModel>));
        Model<OcaFirmwareManagerProxyOcaVersionList>(List(Rec<VersionModel>));
        // These seven types are stored in s_models directly and share one List(u32) reader,
        // because the loop holds Type values rather than type arguments for Model<T>.
        foreach (Type t in new[] { typeof(OcaDeviceTimeManagerProxyOcaONoList), typeof(OcaMediaClockManagerProxyOcaONoList), typeof(OcaNetworkManagerProxyOcaONoList),
                                   typeof(OcaPowerManagerProxyOcaONoList), typeof(OcaNetworkProxyOcaONoList), typeof(OcaStreamNetworkProxyOcaONoList), typeof(NativeOcaNoList) })
            s_models[t] = List(u32);
        Model<OcaMediaClockManagerProxyOcaMediaClockTypeList>(List(u8));
        Model<OcaDynamicsCurveProxyOcaDBrList>(List(Rec<OcaDBrModel>));
        Model<OcaFilterFIRProxyOcaFloat32List>(List(f32));
        Model<OcaFilterPolynomialProxyOcaFloat32List>(List(f32));
        Model<NativeFloat64List>(List(f64));
        Model<OcaSwitchProxyOcaBooleanList>(List(b));
        Model<OcaSwitchProxyOcaStringList>(List(s));
        Model<OcaNetworkMediaPortIxlatoProxyOcaStringList>(List(s));
        Model<OcaNetworkMediaPortIxlatoProxyOcaEncodingList>(List(u8));
        Model<OcaNetworkSignalChannelIxlatoProxyOcaEncodingList>(List(u8));
        Model<OcaNetworkMediaPortProxyOcaNetworkMediaConnectionList>(List(Rec<OcaNetworkMediaConnectionModel>));
        Model<OcaNetworkMediaPortProxyOcaUint16_OcaPortIDMap>(Map(u16, Rec<OcaPortIDModel>));
        Model<OcaNumericObserverListProxyOcaPropertyList>(List(Rec<PropertyModel>));
        // The pin-index map reads uint16 keys to uint values; the signal-channel map at the end is
        // the reverse, with uint keys and uint16 values.
        Model<OcaStreamConnectorProxyOcaStreamConnectorPinIndex_OcaONoMap>(Map(u16, u32));
        Model<OcaStreamConnectorProxyOcaStreamList>(List(Rec<OcaStreamModel>));
        Model<OcaApplicationNetworkProxyOcaNetworkSystemInterfaceDescriptorList>(List(Rec<OcaNetworkSystemInterfaceDescriptorModel>));
        Model<OcaNetworkProxyOcaNetworkSystemInterfaceIDList>(List(Rec<OcaNetworkSystemInterfaceIDModel>));
        Model<OcaStreamNetworkProxyOcaNetworkSystemInterfaceIDList>(List(Rec<OcaNetworkSystemInterfaceIDModel>));
        Model<OcaGrouperProxyOcaGrouperGroupList>(List(Rec<OcaGrouperGroupModel>));
        Model<OcaGrouperProxyOcaGrouperCitizenList>(List(Rec<OcaGrouperCitizenModel>));
        Model<OcaGrouperProxyOcaGrouperEnrollmentList>(List(Rec<OcaGrouperEnrollmentModel>));
        Model<OcaLibraryManagerProxyOcaLibraryIdentifierList>(List(Rec<OcaLibraryIdentifierModel>));
        Model<OcaNetworkIxlatoProxyOcaUint16_OcaNetworkIxlatoFlowMap>(Map(u16, Rec<OcaNetworkIxlatoFlowModel>));
        Model<OcaNetworkSignalChannelProxyOcaONo_OcaStreamConnectorPinIndexMap>(Map(u32, u16));
        // Block matrix members form a two-dimensional list: OcaList2DModel.Read wraps the uint
        // reader, and the resulting model's Items come from that reader.
        Model<OcaList<OcaBlockMatrixMember>>(OcaList2DModel.Read(u32));
    }

    /// <summary>A record native X whose model is the NativeRecord XModel.</summary>
    private static Func<Ocp1Call, object> RecordOf(Type native)
    {
        // The model is found by convention: for a native named X, the type "XModel" is looked up
        // in this assembly by that bare name, so only a model with no namespace matches.
        Type model = typeof(OcaEventReader).Assembly.GetType(native.Name + "Model");
        // A null result means no record model applies, either because no such type exists or
        // because it is not a NativeRecord.
        if (model == null || !typeof(NativeRecord).IsAssignableFrom(model))
            return null;
        // Closes the private static generic Rec over the model that was found; this is the same
        // method used as Rec<PropertyModel> in the static constructor.
        MethodInfo rec = typeof(OcaEventReader).GetMethod("Rec", BindingFlags.Static | BindingFlags.NonPublic).MakeGenericMethod(model);
        // The delegate binds to the closed static method with no target, so Rec's signature must
        // fit Func<Ocp1Call, object>, as its method-group uses above require.
        return (Func<Ocp1Call, object>)Delegate.CreateDelegate(typeof(Func<Ocp1Call, object>), rec);
    }
}
