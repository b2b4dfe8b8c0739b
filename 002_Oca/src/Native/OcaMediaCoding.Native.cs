/*
 * Keeps a coding scheme ID, a codec parameter string and a clock object number in
 * OcaMediaCodingModel behind an IntPtr. The flat functions here are private statics of the public
 * class itself. Three constructors each fill a caller block from a different subset of fields, and
 * any field left out keeps the model default. Other functions read fields, compare, encode and
 * destruct. The sink and source connector models reuse this model type for their codings list and
 * their current coding.
 */
using System;
using System.Runtime.Serialization;

/// <summary>Native half of Oca.Occ.DataTypes.Network.MediaCoding.OcaMediaCoding.</summary>
internal struct OcaMediaCoding
{
    internal IntPtr Model;
}

/// <summary>OcaMediaCoding: CodingSchemeID (uint16), CodecParameters (OcaString), ClockONo (uint32).</summary>
internal sealed class OcaMediaCodingModel : NativeRecord
{
    internal ushort CodingSchemeID;
    internal string CodecParameters = string.Empty;
    internal uint ClockONo;

    internal override void Io(Ocp1Io io)
    {
        io.U16(ref CodingSchemeID);
        io.Str(ref CodecParameters);
        io.U32(ref ClockONo);
    }
}

namespace Oca.Occ.DataTypes.Network.MediaCoding
{
    public sealed partial class OcaMediaCoding
    {
        internal unsafe OcaMediaCoding(global::OcaMediaCoding* value)
        {
            m_native = value;
        }

        private unsafe OcaMediaCoding(SerializationInfo info, StreamingContext context)
        {
            m_native = NativeRecords.FromStream<global::OcaMediaCoding, OcaMediaCodingModel>(info);
        }

        private static unsafe global::OcaMediaCoding* OcaMediaCoding_Copy(global::OcaMediaCoding* block, global::OcaMediaCoding* source) { return NativeRecords.Copy(block, source); }
        /// <summary>
        /// CodingSchemeID is not set, so it stays 0; for example, codec parameters "x" with clock 5
        /// give the record (0, "x", 5).
        /// </summary>
        private static unsafe global::OcaMediaCoding* OcaMediaCoding_NewC(global::OcaMediaCoding* block, global::OcaString* codecParameters, uint clockONo) { return NativeRecords.Make<global::OcaMediaCoding>(block, new OcaMediaCodingModel { CodecParameters = NativeRecords.Str(codecParameters), ClockONo = clockONo }); }
        /// <summary>
        /// Only the parameter string is set, so the scheme ID and the clock object number both stay
        /// 0.
        /// </summary>
        private static unsafe global::OcaMediaCoding* OcaMediaCoding_NewD(global::OcaMediaCoding* block, global::OcaString* codecParameters) { return NativeRecords.Make<global::OcaMediaCoding>(block, new OcaMediaCodingModel { CodecParameters = NativeRecords.Str(codecParameters) }); }
        /// <summary>
        /// CodecParameters keeps its string.Empty default, so a record built here never holds a
        /// null string.
        /// </summary>
        private static unsafe global::OcaMediaCoding* OcaMediaCoding_NewE(global::OcaMediaCoding* block, ushort codingSchemeID, uint clockONo) { return NativeRecords.Make<global::OcaMediaCoding>(block, new OcaMediaCodingModel { CodingSchemeID = codingSchemeID, ClockONo = clockONo }); }
        private static unsafe ushort OcaMediaCoding_get_CodingSchemeID(global::OcaMediaCoding* native) { return NativeRecords.Of<OcaMediaCodingModel>(native).CodingSchemeID; }
        /// <summary>
        /// Converts the stored string back to an OcaString pointer through NativeRecords.NewStr.
        /// </summary>
        private static unsafe global::OcaString* OcaMediaCoding_get_CodecParameters(global::OcaMediaCoding* native) { return NativeRecords.NewStr(NativeRecords.Of<OcaMediaCodingModel>(native).CodecParameters); }
        private static unsafe uint OcaMediaCoding_get_ClockONo(global::OcaMediaCoding* native) { return NativeRecords.Of<OcaMediaCodingModel>(native).ClockONo; }
        private static unsafe bool OcaMediaCoding_op_bool_equal(global::OcaMediaCoding* lhs, global::OcaMediaCoding* rhs) { return NativeRecords.Equal(lhs, rhs); }
        private static unsafe void OcaMediaCoding_Encode(global::OcaMediaCoding* native, byte** destination, IOcaWriter* writer) { NativeRecords.Write(native, destination, writer); }
        private static unsafe void OcaMediaCoding_Destruct(global::OcaMediaCoding* native) { NativeRecords.Destroy(native); }
    }
}
