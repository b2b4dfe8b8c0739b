/*
 * Stores new values of control-class properties by encoding them in OCP.1 form and handing them to
 * the object's root model. Each class setter names its class and property as strings. OcaSetters
 * resolves that pair to a level and index through OcaPropertyIDs, then calls SetProperty with a
 * writer delegate built by a small helper such as F, U8 or R. List and bitstring properties are
 * edited by reading the stored bytes, changing one item or bit, and writing the whole value back.
 * The using static import lets the setters call these helpers unqualified.
 */
using System;
using System.Collections.Generic;
using static OcaSetters;


/// <summary>
/// These structs carry nothing but a Model handle; the setters below do not use them and reach each
/// object through OcaRootModel.Of on the OcaRoot pointer.
/// </summary>
internal struct OcaBitstringActuator { internal IntPtr Model; }
internal struct OcaBasicActuator { internal IntPtr Model; }
internal struct OcaBooleanActuator { internal IntPtr Model; }
internal struct OcaDelay { internal IntPtr Model; }
internal struct OcaDelayExtended { internal IntPtr Model; }
internal struct OcaDynamics { internal IntPtr Model; }
internal struct OcaDynamicsCurve { internal IntPtr Model; }
internal struct OcaDynamicsDetector { internal IntPtr Model; }
internal struct OcaFilterArbitraryCurve { internal IntPtr Model; }
internal struct OcaFilterClassical { internal IntPtr Model; }
internal struct OcaFilterFIR { internal IntPtr Model; }
internal struct OcaFilterParametric { internal IntPtr Model; }
internal struct OcaFilterPolynomial { internal IntPtr Model; }
internal struct OcaFloat32Actuator { internal IntPtr Model; }
internal struct OcaFloat64Actuator { internal IntPtr Model; }
internal struct OcaFrequencyActuator { internal IntPtr Model; }
internal struct OcaGain { internal IntPtr Model; }
internal struct OcaIdentificationActuator { internal IntPtr Model; }
internal struct OcaInt16Actuator { internal IntPtr Model; }
internal struct OcaInt32Actuator { internal IntPtr Model; }
internal struct OcaInt64Actuator { internal IntPtr Model; }
internal struct OcaInt8Actuator { internal IntPtr Model; }
internal struct OcaMute { internal IntPtr Model; }
internal struct OcaPanBalance { internal IntPtr Model; }
internal struct OcaPolarity { internal IntPtr Model; }
internal struct OcaSignalGenerator { internal IntPtr Model; }
internal struct OcaSignalInput { internal IntPtr Model; }
internal struct OcaSignalOutput { internal IntPtr Model; }
internal struct OcaStringActuator { internal IntPtr Model; }
internal struct OcaSummingPoint { internal IntPtr Model; }
internal struct OcaSwitch { internal IntPtr Model; }
internal struct OcaTemperatureActuator { internal IntPtr Model; }
internal struct OcaUint16Actuator { internal IntPtr Model; }
internal struct OcaUint32Actuator { internal IntPtr Model; }
internal struct OcaUint64Actuator { internal IntPtr Model; }
internal struct OcaUint8Actuator { internal IntPtr Model; }

/// <summary>The setters of the control classes: store the property's new value (OCP.1 encoding) and notify its change.</summary>
internal static unsafe class OcaSetters
{
    /// <summary>The ID of a property of a class (or a base class), from the shared table.</summary>
    internal static LevelIndexModel Id(string cls, string property)
    {
        ushort level, index;
        // A class and property pair missing from the table throws NotSupportedException, so a
        // misspelt name in any setter surfaces as an exception rather than as an OcaStatus.
        if (!OcaPropertyIDs.TryGet(cls, property, false, out level, out index))
            throw new NotSupportedException("No property ID for " + cls + "." + property);
        return new LevelIndexModel { DefLevel = level, Index = index };
    }

    internal static Oca.Occ.DataTypes.Framework.OcaStatus P(void* n, string cls, string property, Action<List<byte>> value)
    {
        // The property is resolved on every call, and the value travels as a delegate that writes
        // its own encoding, so P needs no knowledge of the value's type; the status from
        // SetProperty is cast straight to OcaStatus.
        LevelIndexModel id = Id(cls, property);
        return (Oca.Occ.DataTypes.Framework.OcaStatus)OcaRootModel.Of(n).SetProperty(id.DefLevel, id.Index, value);
    }

    /// <summary>
    /// Each helper from here to Bits captures its argument and returns a writer that appends that
    /// value's OCP.1 bytes to the list it is given; nothing is encoded until the writer is called.
    /// </summary>
    internal static Action<List<byte>> F(float v) { return d => Ocp1Codec.WriteFloat32(d, v); }
    internal static Action<List<byte>> U8(byte v) { return d => Ocp1Codec.WriteUint8(d, v); }
    internal static Action<List<byte>> U16(ushort v) { return d => Ocp1Codec.WriteUint16(d, v); }
    internal static Action<List<byte>> B(bool v) { return d => Ocp1Codec.WriteBoolean(d, v); }
    internal static Action<List<byte>> S(string v) { return d => Ocp1Codec.WriteString(d, v); }
    /// <summary>
    /// R looks up the record through NativeRecords.Of as soon as R is called, while m.Encode runs
    /// only when the returned writer is invoked.
    /// </summary>
    internal static Action<List<byte>> R(void* record) { NativeRecord m = NativeRecords.Of<NativeRecord>(record); return d => d.AddRange(m.Encode()); }
    /// <summary>
    /// A bitstring is written as a uint16 bit count followed by the raw bytes, the same layout Bit
    /// reads back with bits[0] and bits[1] as the count.
    /// </summary>
    internal static Action<List<byte>> Bits(ushort nrBits, byte[] bytes) { return d => { Ocp1Codec.WriteUint16(d, nrBits); Ocp1Codec.WriteBytes(d, bytes); }; }
    /// <summary>
    /// V pairs a property name with its writer so that Multiple can resolve each property by name.
    /// </summary>
    internal static KeyValuePair<string, Action<List<byte>>> V(string property, Action<List<byte>> value) { return new KeyValuePair<string, Action<List<byte>>>(property, value); }

    /// <summary>SetMultiple: bit k of the mask selects the k-th value (the property given with it).</summary>
    internal static Oca.Occ.DataTypes.Framework.OcaStatus Multiple(void* n, string cls, ushort mask, params KeyValuePair<string, Action<List<byte>>>[] values)
    {
        // Values are matched to mask bits by position: with the five OcaFilterClassical values, a
        // mask of 0x0005 sets Frequency (bit 0) and Shape (bit 2) and skips the rest, and bits at
        // or above values.Length have no effect.
        for (int k = 0; k < values.Length; k++)
        {
            if ((mask & (1 << k)) != 0)
                P(n, cls, values[k].Key, values[k].Value);
        }
        // The status of each P call is not kept, and a missing property ID throws, so the result
        // is OK whenever no exception occurs.
        return Oca.Occ.DataTypes.Framework.OcaStatus.OK;
    }

    /// <summary>Replaces one item of a list property (uint16 count, items).</summary>
    internal static Oca.Occ.DataTypes.Framework.OcaStatus Item<T>(void* n, string cls, string property, ushort item, Action<List<byte>> value, Ocp1Codec.Reader<T> read)
    {
        // Item rewrites the whole list: it decodes the stored bytes once to learn the count and
        // check the index, then walks them again to copy every item except the chosen one.
        LevelIndexModel id = Id(cls, property);
        byte[] list = OcaRootModel.Of(n).GetProperty(id.DefLevel, id.Index);
        int p = 0;
        List<T> items;
        // A missing property, bytes that do not decode as a list, or an index at or past the count
        // give ParameterOutOfRange without writing anything; for example, index 3 on a three-item
        // list is rejected.
        if (list == null || !Ocp1Codec.ReadList(list, ref p, read, out items) || item >= items.Count)
            return Oca.Occ.DataTypes.Framework.OcaStatus.ParameterOutOfRange;
        var d = new List<byte>();
        // The count is copied unchanged because one item is replaced, not added or removed.
        Ocp1Codec.WriteUint16(d, (ushort)items.Count);
        // ReadList left p at the end of the list, so the second pass restarts at 2, just past the
        // uint16 count.
        p = 2;
        for (int k = 0; k < items.Count; k++)
        {
            int start = p;
            T ignored;
            // Items such as strings vary in length, so each is decoded again only to find where it
            // ends; the decoded value itself is discarded.
            read(list, ref p, out ignored);
            // For index 1 of a three-name list the output is the count 3, item 0's original bytes,
            // the new encoding, then item 2's original bytes.
            if (k == item)
                value(d);
            else
                d.AddRange(new ArraySegment<byte>(list, start, p - start));
        }
        // The rebuilt bytes are stored through P like any other value, so the result is the status
        // SetProperty returns.
        return P(n, cls, property, x => x.AddRange(d));
    }

    /// <summary>The items of a list property (uint16 count, records).</summary>
    internal static List<T> Items<T>(void* n, string cls, string property) where T : NativeRecord, new()
    {
        LevelIndexModel id = Id(cls, property);
        T[] items = null;
        // A property with no stored bytes is read as {0, 0}, a uint16 count of zero; each item is
        // decoded into a T record by io.Rec.
        new Ocp1Io(OcaRootModel.Of(n).GetProperty(id.DefLevel, id.Index) ?? new byte[] { 0, 0 }).List(ref items, (io, a, i) => io.Rec(ref a[i]));
        // The decoded array is copied into a new List, so changes to the result do not touch the
        // stored property until SetItems is called.
        return new List<T>(items);
    }

    internal static Oca.Occ.DataTypes.Framework.OcaStatus SetItems<T>(void* n, string cls, string property, List<T> items) where T : NativeRecord
    {
        // The whole list property is replaced, with each record contributing its own Encode output
        // through WriteList.
        return P(n, cls, property, d => Ocp1Codec.WriteList(d, items, (x, m) => x.AddRange(m.Encode())));
    }

    /// <summary>Sets one bit of the bitstring actuator's Bitstring (first bit = MSB of byte 0).</summary>
    internal static Oca.Occ.DataTypes.Framework.OcaStatus Bit(void* n, ushort bit, bool value)
    {
        LevelIndexModel id = Id("OcaBitstringActuator", "Bitstring");
        byte[] bits = OcaRootModel.Of(n).GetProperty(id.DefLevel, id.Index);
        // The first two bytes hold the bit count, high byte first; a missing property or a bit
        // index at or beyond that count gives ParameterOutOfRange, for example bit 16 of a 16-bit
        // string.
        if (bits == null || bit >= (bits[0] << 8 | bits[1]))
            return Oca.Occ.DataTypes.Framework.OcaStatus.ParameterOutOfRange;
        // The change is made on a copy, so the array GetProperty returned is not modified before P
        // stores the new value.
        bits = (byte[])bits.Clone();
        // Bit b lives in byte 2 + b/8 under mask 0x80 shifted right by b mod 8: bit 10 uses byte 3
        // with mask 0x20, and bit 0 uses byte 2 with mask 0x80.
        if (value)
            bits[2 + (bit >> 3)] |= (byte)(0x80 >> (bit & 7));
        else
            bits[2 + (bit >> 3)] &= (byte)~(0x80 >> (bit & 7));
        // The full array, count prefix included, is written back as the new value.
        return P(n, "OcaBitstringActuator", "Bitstring", d => d.AddRange(bits));
    }
}

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.DataTypes.Worker;

    public abstract partial class OcaGain
    {
        /// <summary>
        /// OcaDB converts to float for F, so the gain is stored as an OCP.1 float32.
        /// </summary>
        private static unsafe OcaStatus _ocagain_setgain(global::OcaRoot* n, OcaDB v) { return P(n, "OcaGain", "Gain",F(v)); }
    }

    public abstract partial class OcaMute
    {
        /// <summary>
        /// Enum states are cast to byte and stored as a single uint8, as in every enum setter
        /// below.
        /// </summary>
        private static unsafe OcaStatus _ocamute_setstate(global::OcaRoot* n, OcaMuteState v) { return P(n, "OcaMute", "State",U8((byte)v)); }
    }

    public abstract partial class OcaPolarity
    {
        private static unsafe OcaStatus _ocapolarity_setstate(global::OcaRoot* n, OcaPolarityState v) { return P(n, "OcaPolarity", "State",U8((byte)v)); }
    }

    public abstract partial class OcaSwitch
    {
        /// <summary>
        /// The switch position is stored as a uint16.
        /// </summary>
        private static unsafe OcaStatus _ocaswitch_setposition(global::OcaRoot* n, OcaUint16 v) { return P(n, "OcaSwitch", "Position",U16((ushort)v)); }
        /// <summary>
        /// A position name is one item of the PositionNames list; ReadString is passed only so Item
        /// can measure each stored name, and an index past the list gives ParameterOutOfRange.
        /// </summary>
        private static unsafe OcaStatus _ocaswitch_setpositionname(global::OcaRoot* n, OcaUint16 i, global::OcaString* v) { return Item<string>(n,"OcaSwitch","PositionNames",(ushort)i,S(global::OcaString.Of(v)),Ocp1Codec.ReadString); }
        /// <summary>
        /// This uses the same item replacement on the PositionEnable list, with ReadBoolean
        /// measuring each stored item.
        /// </summary>
        private static unsafe OcaStatus _ocaswitch_setpositionenabled(global::OcaRoot* n, OcaUint16 i, OcaBoolean v) { return Item<bool>(n,"OcaSwitch","PositionEnable",(ushort)i,B((bool)v),Ocp1Codec.ReadBoolean); }
    }

    public abstract partial class OcaPanBalance
    {
        private static unsafe OcaStatus _ocapanbalance_setposition(global::OcaRoot* n, OcaFloat32 v) { return P(n, "OcaPanBalance", "Position",F(v)); }
        private static unsafe OcaStatus _ocapanbalance_setmidpointgain(global::OcaRoot* n, OcaDB v) { return P(n, "OcaPanBalance", "MidpointGain",F(v)); }
    }

    public abstract partial class OcaDelay
    {
        private static unsafe OcaStatus OcaDelay_SetDelayTime(global::OcaRoot* n, float v) { return P(n, "OcaDelay", "DelayTime",F(v)); }
    }

    public abstract partial class OcaFrequencyActuator
    {
        private static unsafe OcaStatus _ocafrequencyactuator_setfrequency(global::OcaRoot* n, OcaFrequency v) { return P(n, "OcaFrequencyActuator", "Frequency",F(v)); }
    }

    public abstract partial class OcaFilterClassical
    {
        private static unsafe OcaStatus OcaFilterClassical_SetFrequency(global::OcaRoot* n, float v) { return P(n, "OcaFilterClassical", "Frequency",F(v)); }
        /// <summary>
        /// Passband and Shape are enums stored as one uint8 each, while Order is written as a
        /// uint16.
        /// </summary>
        private static unsafe OcaStatus OcaFilterClassical_SetPassband(global::OcaRoot* n, OcaFilterPassband v) { return P(n, "OcaFilterClassical", "Passband",U8((byte)v)); }
        private static unsafe OcaStatus OcaFilterClassical_SetShape(global::OcaRoot* n, OcaClassicalFilterShape v) { return P(n, "OcaFilterClassical", "Shape",U8((byte)v)); }
        private static unsafe OcaStatus OcaFilterClassical_SetOrder(global::OcaRoot* n, ushort v) { return P(n, "OcaFilterClassical", "Order",U16(v)); }
        private static unsafe OcaStatus OcaFilterClassical_SetParameter(global::OcaRoot* n, float v) { return P(n, "OcaFilterClassical", "Parameter",F(v)); }
        /// <summary>
        /// The argument order a to e fixes each property's mask bit: Frequency 0, Passband 1, Shape
        /// 2, Order 3, Parameter 4.
        /// </summary>
        private static unsafe OcaStatus OcaFilterClassical_SetMultiple(global::OcaRoot* n, OcaParameterMask m, float a, OcaFilterPassband b, OcaClassicalFilterShape c, ushort d, float e) { return Multiple(n,"OcaFilterClassical",(ushort)m,V("Frequency",F(a)),V("Passband",U8((byte)b)),V("Shape",U8((byte)c)),V("Order",U16(d)),V("Parameter",F(e))); }
    }

    public abstract partial class OcaFilterParametric
    {
        private static unsafe OcaStatus _ocafilterparametric_setfrequency(global::OcaRoot* n, OcaFrequency v) { return P(n, "OcaFilterParametric", "Frequency",F(v)); }
        private static unsafe OcaStatus _ocafilterparametric_setshape(global::OcaRoot* n, OcaParametricEQShape v) { return P(n, "OcaFilterParametric", "Shape",U8((byte)v)); }
        private static unsafe OcaStatus _ocafilterparametric_setwidthparameter(global::OcaRoot* n, OcaFloat32 v) { return P(n, "OcaFilterParametric", "WidthParameter",F(v)); }
        private static unsafe OcaStatus _ocafilterparametric_setinbandgain(global::OcaRoot* n, OcaDB v) { return P(n, "OcaFilterParametric", "InbandGain",F(v)); }
        private static unsafe OcaStatus _ocafilterparametric_setshapeparameter(global::OcaRoot* n, OcaFloat32 v) { return P(n, "OcaFilterParametric", "ShapeParameter",F(v)); }
        /// <summary>
        /// Mask bits follow the argument order: Frequency 0, Shape 1, WidthParameter 2, InbandGain
        /// 3, ShapeParameter 4.
        /// </summary>
        private static unsafe OcaStatus _ocafilterparametric_setmultiple(global::OcaRoot* n, OcaParameterMask m, OcaFrequency a, OcaParametricEQShape b, OcaFloat32 c, OcaDB d, OcaFloat32 e) { return Multiple(n,"OcaFilterParametric",(ushort)m,V("Frequency",F(a)),V("Shape",U8((byte)b)),V("WidthParameter",F(c)),V("InbandGain",F(d)),V("ShapeParameter",F(e))); }
    }

    public abstract partial class OcaFilterPolynomial
    {
        private static unsafe OcaStatus _ocafilterpolynomial_setsamplerate(global::OcaRoot* n, OcaFrequency v) { return P(n, "OcaFilterPolynomial", "SampleRate",F(v)); }
    }

    public abstract partial class OcaFilterFIR
    {
        private static unsafe OcaStatus OcaFilterFIR_SetSampleRate(global::OcaRoot* n, float v) { return P(n, "OcaFilterFIR", "SampleRate",F(v)); }
    }

    public abstract partial class OcaFilterArbitraryCurve
    {
        /// <summary>
        /// The transfer function is a native record, so it is encoded through R with its own
        /// Encode.
        /// </summary>
        private static unsafe OcaStatus OcaFilterArbitraryCurve_SetTransferFunction(global::OcaRoot* n, global::OcaTransferFunction* v) { return P(n, "OcaFilterArbitraryCurve", "TransferFunction",R(v)); }
        private static unsafe OcaStatus OcaFilterArbitraryCurve_SetSampleRate(global::OcaRoot* n, float v) { return P(n, "OcaFilterArbitraryCurve", "SampleRate",F(v)); }
    }

    public abstract partial class OcaDynamics
    {
        private static unsafe OcaStatus OcaDynamics_SetFunction(global::OcaRoot* n, OcaDynamicsFunction v) { return P(n, "OcaDynamics", "Function",U8((byte)v)); }
        private static unsafe OcaStatus OcaDynamics_SetRatio(global::OcaRoot* n, float v) { return P(n, "OcaDynamics", "Ratio",F(v)); }
        /// <summary>
        /// Threshold is a record rather than a float, so R resolves it as a NativeRecord and stores
        /// its encoding.
        /// </summary>
        private static unsafe OcaStatus OcaDynamics_SetThreshold(global::OcaRoot* n, global::OcaDBr* v) { return P(n, "OcaDynamics", "Threshold",R(v)); }
        private static unsafe OcaStatus OcaDynamics_SetThresholdPresentationUnits(global::OcaRoot* n, OcaPresentationUnit v) { return P(n, "OcaDynamics", "ThresholdPresentationUnits",U8((byte)v)); }
        private static unsafe OcaStatus OcaDynamics_SetDetectorLaw(global::OcaRoot* n, OcaLevelDetectionLaw v) { return P(n, "OcaDynamics", "DetectorLaw",U8((byte)v)); }
        private static unsafe OcaStatus OcaDynamics_SetAttackTime(global::OcaRoot* n, float v) { return P(n, "OcaDynamics", "AttackTime",F(v)); }
        private static unsafe OcaStatus OcaDynamics_SetReleaseTime(global::OcaRoot* n, float v) { return P(n, "OcaDynamics", "ReleaseTime",F(v)); }
        private static unsafe OcaStatus OcaDynamics_SetHoldTime(global::OcaRoot* n, float v) { return P(n, "OcaDynamics", "HoldTime",F(v)); }
        private static unsafe OcaStatus OcaDynamics_SetDynamicGainCeiling(global::OcaRoot* n, float v) { return P(n, "OcaDynamics", "DynamicGainCeiling",F(v)); }
        private static unsafe OcaStatus OcaDynamics_SetDynamicGainFloor(global::OcaRoot* n, float v) { return P(n, "OcaDynamics", "DynamicGainFloor",F(v)); }
        private static unsafe OcaStatus OcaDynamics_SetKneeParameter(global::OcaRoot* n, float v) { return P(n, "OcaDynamics", "KneeParameter",F(v)); }
        private static unsafe OcaStatus OcaDynamics_SetSlope(global::OcaRoot* n, float v) { return P(n, "OcaDynamics", "Slope",F(v)); }
        /// <summary>
        /// All eleven writers are built before Multiple checks the mask, so R resolves the
        /// threshold record b even when bit 1 is clear; a mask of 0x0011 sets Function (bit 0) and
        /// AttackTime (bit 4).
        /// </summary>
        private static unsafe OcaStatus OcaDynamics_SetMultiple(global::OcaRoot* n, OcaParameterMask m, OcaDynamicsFunction a, global::OcaDBr* b, OcaPresentationUnit c, OcaLevelDetectionLaw d, float e, float f, float g, float h, float i, float j, float k) { return Multiple(n,"OcaDynamics",(ushort)m,V("Function",U8((byte)a)),V("Threshold",R(b)),V("ThresholdPresentationUnits",U8((byte)c)),V("DetectorLaw",U8((byte)d)),V("AttackTime",F(e)),V("ReleaseTime",F(f)),V("HoldTime",F(g)),V("DynamicGainCeiling",F(h)),V("DynamicGainFloor",F(i)),V("KneeParameter",F(j)),V("Slope",F(k))); }
    }

    public abstract partial class OcaDynamicsDetector
    {
        /// <summary>
        /// The property name looked up for this class is DetectionLaw.
        /// </summary>
        private static unsafe OcaStatus OcaDynamicsDetector_SetLaw(global::OcaRoot* n, OcaLevelDetectionLaw v) { return P(n, "OcaDynamicsDetector", "DetectionLaw",U8((byte)v)); }
        private static unsafe OcaStatus OcaDynamicsDetector_SetAttackTime(global::OcaRoot* n, float v) { return P(n, "OcaDynamicsDetector", "AttackTime",F(v)); }
        private static unsafe OcaStatus OcaDynamicsDetector_SetReleaseTime(global::OcaRoot* n, float v) { return P(n, "OcaDynamicsDetector", "ReleaseTime",F(v)); }
        private static unsafe OcaStatus OcaDynamicsDetector_SetHoldTime(global::OcaRoot* n, float v) { return P(n, "OcaDynamicsDetector", "HoldTime",F(v)); }
        /// <summary>
        /// Mask bits: DetectionLaw 0, AttackTime 1, ReleaseTime 2, HoldTime 3.
        /// </summary>
        private static unsafe OcaStatus OcaDynamicsDetector_SetMultiple(global::OcaRoot* n, OcaParameterMask m, OcaLevelDetectionLaw a, float b, float c, float d) { return Multiple(n,"OcaDynamicsDetector",(ushort)m,V("DetectionLaw",U8((byte)a)),V("AttackTime",F(b)),V("ReleaseTime",F(c)),V("HoldTime",F(d))); }
    }

    public abstract partial class OcaDynamicsCurve
    {
        /// <summary>
        /// The segment count is stored as a single uint8.
        /// </summary>
        private static unsafe OcaStatus OcaDynamicsCurve_SetNSegments(global::OcaRoot* n, OcaUint8 v) { return P(n, "OcaDynamicsCurve", "NSegments",U8((byte)v)); }
        private static unsafe OcaStatus OcaDynamicsCurve_SetDynamicGainCeiling(global::OcaRoot* n, float v) { return P(n, "OcaDynamicsCurve", "DynamicGainCeiling",F(v)); }
        private static unsafe OcaStatus OcaDynamicsCurve_SetDynamicGainFloor(global::OcaRoot* n, float v) { return P(n, "OcaDynamicsCurve", "DynamicGainFloor",F(v)); }
    }

    public abstract partial class OcaSignalGenerator
    {
        private static unsafe OcaStatus _ocasignalgenerator_setfrequency1(global::OcaRoot* n, OcaFrequency v) { return P(n, "OcaSignalGenerator", "Frequency1",F(v)); }
        private static unsafe OcaStatus _ocasignalgenerator_setfrequency2(global::OcaRoot* n, OcaFrequency v) { return P(n, "OcaSignalGenerator", "Frequency2",F(v)); }
        private static unsafe OcaStatus _ocasignalgenerator_setlevel(global::OcaRoot* n, OcaDBz v) { return P(n, "OcaSignalGenerator", "Level",F(v)); }
        private static unsafe OcaStatus _ocasignalgenerator_setwaveform(global::OcaRoot* n, OcaWaveformType v) { return P(n, "OcaSignalGenerator", "Waveform",U8((byte)v)); }
        private static unsafe OcaStatus _ocasignalgenerator_setsweeptype(global::OcaRoot* n, OcaSweepType v) { return P(n, "OcaSignalGenerator", "SweepType",U8((byte)v)); }
        private static unsafe OcaStatus _ocasignalgenerator_setsweeptime(global::OcaRoot* n, OcaTimeInterval v) { return P(n, "OcaSignalGenerator", "SweepTime",F(v)); }
        private static unsafe OcaStatus _ocasignalgenerator_setsweeprepeat(global::OcaRoot* n, OcaBoolean v) { return P(n, "OcaSignalGenerator", "SweepRepeat",B((bool)v)); }
        /// <summary>
        /// Mask bits follow the argument order: Frequency1 0, Frequency2 1, Level 2, Waveform 3,
        /// SweepType 4, SweepTime 5, SweepRepeat 6; a mask of 0x0003 sets only the two frequencies.
        /// </summary>
        private static unsafe OcaStatus _ocasignalgenerator_setmultiple(global::OcaRoot* n, OcaParameterMask m, OcaFrequency a, OcaFrequency b, OcaDBz c, OcaWaveformType d, OcaSweepType e, OcaTimeInterval f, OcaBoolean g) { return Multiple(n,"OcaSignalGenerator",(ushort)m,V("Frequency1",F(a)),V("Frequency2",F(b)),V("Level",F(c)),V("Waveform",U8((byte)d)),V("SweepType",U8((byte)e)),V("SweepTime",F(f)),V("SweepRepeat",B((bool)g))); }
    }

    public abstract partial class OcaTemperatureActuator
    {
        private static unsafe OcaStatus _ocatemperatureactuator_settemperature(global::OcaRoot* n, OcaTemperature v) { return P(n, "OcaTemperatureActuator", "Temperature",F(v)); }
    }

    public abstract partial class OcaIdentificationActuator
    {
        private static unsafe OcaStatus _ocaidentificationactuator_setactive(global::OcaRoot* n, OcaBoolean v, byte changeType) { return P(n, "OcaIdentificationActuator", "Active",B((bool)v)); }
    }

    public abstract partial class OcaBooleanActuator
    {
        private static unsafe OcaStatus OcaBooleanActuator_SetSetting(global::OcaRoot* n, OcaBoolean v) { return P(n, "OcaBooleanActuator", "Setting",B((bool)v)); }
    }

    public abstract partial class OcaInt8Actuator
    {
        /// <summary>
        /// Signed and wider types have no short helper in OcaSetters, so the writer is an inline
        /// lambda on the matching Ocp1Codec call, with the value cast to its CLR type first.
        /// </summary>
        private static unsafe OcaStatus _ocaint8actuator_setsetting(global::OcaRoot* n, OcaInt8 v) { return P(n, "OcaInt8Actuator", "Setting",d => Ocp1Codec.WriteInt8(d, (sbyte)v)); }
    }

    public abstract partial class OcaInt16Actuator
    {
        private static unsafe OcaStatus _ocaint16actuator_setsetting(global::OcaRoot* n, OcaInt16 v) { return P(n, "OcaInt16Actuator", "Setting",d => Ocp1Codec.WriteInt16(d, (short)v)); }
    }

    public abstract partial class OcaInt32Actuator
    {
        private static unsafe OcaStatus _ocaint32actuator_setsetting(global::OcaRoot* n, OcaInt32 v) { return P(n, "OcaInt32Actuator", "Setting",d => Ocp1Codec.WriteInt32(d, (int)v)); }
    }

    public abstract partial class OcaInt64Actuator
    {
        private static unsafe OcaStatus _ocaint64actuator_setsetting(global::OcaRoot* n, OcaInt64 v) { return P(n, "OcaInt64Actuator", "Setting",d => Ocp1Codec.WriteInt64(d, (long)v)); }
    }

    public abstract partial class OcaUint8Actuator
    {
        private static unsafe OcaStatus _ocauint8actuator_setsetting(global::OcaRoot* n, OcaUint8 v) { return P(n, "OcaUint8Actuator", "Setting",U8((byte)v)); }
    }

    public abstract partial class OcaUint16Actuator
    {
        private static unsafe OcaStatus _ocauint16actuator_setsetting(global::OcaRoot* n, OcaUint16 v) { return P(n, "OcaUint16Actuator", "Setting",U16((ushort)v)); }
    }

    public abstract partial class OcaUint32Actuator
    {
        private static unsafe OcaStatus _ocauint32actuator_setsetting(global::OcaRoot* n, OcaUint32 v) { return P(n, "OcaUint32Actuator", "Setting",d => Ocp1Codec.WriteUint32(d, (uint)v)); }
    }

    public abstract partial class OcaUint64Actuator
    {
        private static unsafe OcaStatus _ocauint64actuator_setsetting(global::OcaRoot* n, OcaUint64 v) { return P(n, "OcaUint64Actuator", "Setting",d => Ocp1Codec.WriteUint64(d, (ulong)v)); }
    }

    public abstract partial class OcaFloat32Actuator
    {
        private static unsafe OcaStatus _ocafloat32actuator_setsetting(global::OcaRoot* n, OcaFloat32 v) { return P(n, "OcaFloat32Actuator", "Setting",F(v)); }
    }

    public abstract partial class OcaFloat64Actuator
    {
        private static unsafe OcaStatus _ocafloat64actuator_setsetting(global::OcaRoot* n, OcaFloat64 v) { return P(n, "OcaFloat64Actuator", "Setting",d => Ocp1Codec.WriteFloat64(d, (double)v)); }
    }

    public abstract partial class OcaStringActuator
    {
        /// <summary>
        /// The native string is turned into a managed string with OcaString.Of before S captures
        /// it.
        /// </summary>
        private static unsafe OcaStatus _ocastringactuator_setsetting(global::OcaRoot* n, global::OcaString* v) { return P(n, "OcaStringActuator", "Setting",S(global::OcaString.Of(v))); }
    }

    public abstract partial class OcaBitstringActuator
    {
        /// <summary>
        /// Single-bit changes go through Bit, which checks the index against the stored bit count.
        /// </summary>
        private static unsafe OcaStatus OcaBitstringActuator_SetBit(global::OcaRoot* n, OcaUint16 i, OcaBoolean v) { return Bit(n,(ushort)i,(bool)v); }
        /// <summary>
        /// The new value's count comes from v-&gt;NrBits and its bytes from OcaBitstring.Of,
        /// written as count then bytes, so the stored bit count is replaced as well, which Bit
        /// never does.
        /// </summary>
        private static unsafe OcaStatus OcaBitstringActuator_SetBitstring(global::OcaRoot* n, global::OcaBitstring* v) { return P(n, "OcaBitstringActuator", "Bitstring",Bits(v->NrBits, global::OcaBitstring.Of(v))); }
    }

}

/// <summary>Native list of OcaBoolean (the switch's position-enabled settings); its model is the bool[].</summary>
internal struct iv { internal IntPtr Model; }

namespace Oca.Occ.DataTypes.Helpers
{
    internal static unsafe partial class BooleanListConverter
    {
        /// <summary>
        /// The count is the length of the bool[] model, widened to uint.
        /// </summary>
        private static uint _ocaswitch_context_getsettingscount(iv* native) { return (uint)NativeHeap.Get<bool[]>(native).Length; }
        /// <summary>
        /// The index is used directly on the array, so an index at or past its length throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static bool _ocaswitch_context_getbooleanvalue(iv* native, ushort index) { return NativeHeap.Get<bool[]>(native)[index]; }
    }
}

namespace Oca.Occ.ControlClasses.Workers.Actuators
{
    using Oca.Occ.DataTypes.Framework;

    public abstract partial class OcaDelayExtended
    {
        /// <summary>
        /// The extended delay value is a native record and is stored through R.
        /// </summary>
        private static unsafe OcaStatus OcaDelayExtended_SetDelayValue(global::OcaRoot* n, global::OcaDelayValue* v) { return P(n, "OcaDelayExtended", "DelayValue", R(v)); }
    }
}
