/*
 * Keeps ST 2110 stream parameters in an encoded blob held by an OcaMediaStreamParametersModel and
 * exposes them to native and managed callers. Single-stream parameters are read and changed
 * through the AES67 field layout. The redundant variant decodes the whole record, AES67 fields
 * plus two secondary addresses, on every access and re-encodes it on every change. The static
 * classes in Omneo.DataTypes give pointer-level getters and two setters, and the managed classes
 * wrap the string getters as OcaString properties while keeping themselves alive across each
 * native read.
 */
using System;

/// <summary>Native halves of the ST 2110 stream parameters: the base OcaMediaStreamParameters block (its blob model).</summary>
internal struct OmneoMediaStreamParametersSt2110
{
    internal IntPtr Model;
}

internal struct OmneoMediaStreamParametersSt2110Redundant
{
    internal IntPtr Model;
}

/// <summary>
/// The redundant ST 2110 stream parameters the blob holds: the single-stream fields (the same SDP fields as
/// AES67's, <see cref="OcaMediaStreamParametersAes67Fields"/>), then the secondary origin and destination addresses.
/// </summary>
internal sealed class OmneoMediaStreamParametersSt2110RedundantFields : NativeRecord
{
    /// <summary>
    /// Starts as a fresh object so a record built for an empty blob has default fields rather than
    /// a null primary part.
    /// </summary>
    internal OcaMediaStreamParametersAes67Fields Primary = new OcaMediaStreamParametersAes67Fields();
    /// <summary>
    /// Empty by default, so the secondary getters on a never-written blob return empty strings.
    /// </summary>
    internal string OriginAddressSecondary = string.Empty, DestinationAddressSecondary = string.Empty;

    /// <summary>
    /// The call order fixes the layout, AES67 record first and then the two secondary strings, and
    /// must stay in step with any blob already stored.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.Rec(ref Primary);
        io.Str(ref OriginAddressSecondary);
        io.Str(ref DestinationAddressSecondary);
    }

    /// <summary>
    /// Each call decodes a fresh copy from the model's Value bytes, and a zero-length blob yields a
    /// default record instead of being decoded. Edits to the returned object are not kept unless
    /// made through Set.
    /// </summary>
    internal static unsafe OmneoMediaStreamParametersSt2110RedundantFields Of(void* p)
    {
        byte[] blob = NativeRecords.Of<OcaMediaStreamParametersModel>(p).Value;
        return blob.Length == 0 ? new OmneoMediaStreamParametersSt2110RedundantFields() : Decode<OmneoMediaStreamParametersSt2110RedundantFields>(blob);
    }

    /// <summary>
    /// Read-modify-write: decodes the current record and lets change edit only the primary fields.
    /// It then encodes the whole record, secondaries included, and attaches a new model to p.
    /// </summary>
    internal static unsafe void Set(void* p, Action<OcaMediaStreamParametersAes67Fields> change)
    {
        OmneoMediaStreamParametersSt2110RedundantFields f = Of(p);
        change(f.Primary);
        NativeHeap.Attach(p, new OcaMediaStreamParametersModel { Value = f.Encode() });
    }
}

namespace Omneo.DataTypes
{
    /// <summary>
    /// Same name as the global struct, which is why every pointer type here is written with
    /// global::.
    /// </summary>
    internal static unsafe class OmneoMediaStreamParametersSt2110
    {
        /// <summary>
        /// Reads the single-stream blob with the AES67 field layout by reinterpreting the pointer.
        /// </summary>
        private static OcaMediaStreamParametersAes67Fields F(global::OmneoMediaStreamParametersSt2110* p) { return OcaMediaStreamParametersAes67Fields.Of((global::OcaMediaStreamParametersAes67*)p); }

        internal static ushort getSdpVersion(global::OmneoMediaStreamParametersSt2110* p) { return F(p).SdpVersion; }
        /// <summary>
        /// String getters build a new native OcaString from the decoded field on each call.
        /// </summary>
        internal static global::OcaString* getUserName(global::OmneoMediaStreamParametersSt2110* p) { return global::OcaString.New(F(p).UserName); }
        internal static ulong getSessionId(global::OmneoMediaStreamParametersSt2110* p) { return F(p).SessionID; }
        internal static ulong getSessionVersion(global::OmneoMediaStreamParametersSt2110* p) { return F(p).SessionVersion; }
        internal static global::OcaString* getOriginAddress(global::OmneoMediaStreamParametersSt2110* p) { return global::OcaString.New(F(p).OriginAddress); }
        internal static global::OcaString* getSessionName(global::OmneoMediaStreamParametersSt2110* p) { return global::OcaString.New(F(p).SessionName); }
        internal static global::OcaString* getDestinationAddress(global::OmneoMediaStreamParametersSt2110* p) { return global::OcaString.New(F(p).DestinationAddress); }
        internal static byte getTimeToLive(global::OmneoMediaStreamParametersSt2110* p) { return F(p).TimeToLive; }
        internal static global::OcaString* getMediaLabel(global::OmneoMediaStreamParametersSt2110* p) { return global::OcaString.New(F(p).MediaLabel); }
        internal static float getPacketTime(global::OmneoMediaStreamParametersSt2110* p) { return F(p).PacketTime; }
        internal static uint getOffset(global::OmneoMediaStreamParametersSt2110* p) { return F(p).Offset; }
        internal static float getLinkOffset(global::OmneoMediaStreamParametersSt2110* p) { return F(p).LinkOffset; }
        /// <summary>
        /// LinkOffset and PayloadType are the only setters; both go through the AES67 Set, which
        /// rewrites the blob.
        /// </summary>
        internal static void setLinkOffset(global::OmneoMediaStreamParametersSt2110* p, float value) { OcaMediaStreamParametersAes67Fields.Set((global::OcaMediaStreamParametersAes67*)p, f => f.LinkOffset = value); }
        internal static byte getPayloadType(global::OmneoMediaStreamParametersSt2110* p) { return F(p).PayloadType; }
        internal static void setPayloadType(global::OmneoMediaStreamParametersSt2110* p, byte value) { OcaMediaStreamParametersAes67Fields.Set((global::OcaMediaStreamParametersAes67*)p, f => f.PayloadType = value); }
    }

    internal static unsafe class OmneoMediaStreamParametersSt2110Redundant
    {
        /// <summary>
        /// Decodes the full redundant record; each getter below triggers its own decode.
        /// </summary>
        private static OmneoMediaStreamParametersSt2110RedundantFields R(global::OmneoMediaStreamParametersSt2110Redundant* p) { return OmneoMediaStreamParametersSt2110RedundantFields.Of(p); }
        /// <summary>
        /// Primary fields of a freshly decoded record, so edits to this object are not stored.
        /// </summary>
        private static OcaMediaStreamParametersAes67Fields F(global::OmneoMediaStreamParametersSt2110Redundant* p) { return R(p).Primary; }

        internal static ushort getSdpVersion(global::OmneoMediaStreamParametersSt2110Redundant* p) { return F(p).SdpVersion; }
        internal static global::OcaString* getUserName(global::OmneoMediaStreamParametersSt2110Redundant* p) { return global::OcaString.New(F(p).UserName); }
        internal static ulong getSessionId(global::OmneoMediaStreamParametersSt2110Redundant* p) { return F(p).SessionID; }
        internal static ulong getSessionVersion(global::OmneoMediaStreamParametersSt2110Redundant* p) { return F(p).SessionVersion; }
        internal static global::OcaString* getOriginAddress(global::OmneoMediaStreamParametersSt2110Redundant* p) { return global::OcaString.New(F(p).OriginAddress); }
        /// <summary>
        /// The secondary addresses come from the redundant record itself, not from its AES67 part.
        /// </summary>
        internal static global::OcaString* getOriginAddressSecondary(global::OmneoMediaStreamParametersSt2110Redundant* p) { return global::OcaString.New(R(p).OriginAddressSecondary); }
        internal static global::OcaString* getSessionName(global::OmneoMediaStreamParametersSt2110Redundant* p) { return global::OcaString.New(F(p).SessionName); }
        internal static global::OcaString* getDestinationAddress(global::OmneoMediaStreamParametersSt2110Redundant* p) { return global::OcaString.New(F(p).DestinationAddress); }
        internal static global::OcaString* getDestinationAddressSecondary(global::OmneoMediaStreamParametersSt2110Redundant* p) { return global::OcaString.New(R(p).DestinationAddressSecondary); }
        internal static byte getTimeToLive(global::OmneoMediaStreamParametersSt2110Redundant* p) { return F(p).TimeToLive; }
        internal static global::OcaString* getMediaLabel(global::OmneoMediaStreamParametersSt2110Redundant* p) { return global::OcaString.New(F(p).MediaLabel); }
        internal static float getPacketTime(global::OmneoMediaStreamParametersSt2110Redundant* p) { return F(p).PacketTime; }
        internal static uint getOffset(global::OmneoMediaStreamParametersSt2110Redundant* p) { return F(p).Offset; }
        internal static float getLinkOffset(global::OmneoMediaStreamParametersSt2110Redundant* p) { return F(p).LinkOffset; }
        /// <summary>
        /// Uses the redundant Set so the secondary addresses survive the rewrite of the primary
        /// fields.
        /// </summary>
        internal static void setLinkOffset(global::OmneoMediaStreamParametersSt2110Redundant* p, float value) { OmneoMediaStreamParametersSt2110RedundantFields.Set(p, f => f.LinkOffset = value); }
        internal static byte getPayloadType(global::OmneoMediaStreamParametersSt2110Redundant* p) { return F(p).PayloadType; }
        internal static void setPayloadType(global::OmneoMediaStreamParametersSt2110Redundant* p, byte value) { OmneoMediaStreamParametersSt2110RedundantFields.Set(p, f => f.PayloadType = value); }
    }
}

namespace Ixdalin.Omneo.DataTypes
{
    using global::Oca.Occ.DataTypes;
    using global::Oca.Occ.DataTypes.Network.MediaStream;
    using N = global::Omneo.DataTypes;

    public sealed unsafe partial class OmneoMediaStreamParametersSt2110
    {
        /// <summary>
        /// Reinterprets the pointer as the base OcaMediaStreamParameters block.
        /// </summary>
        internal OmneoMediaStreamParametersSt2110(global::OmneoMediaStreamParametersSt2110* value)
            : base((global::OcaMediaStreamParameters*)value)
        {
        }

        /// <summary>
        /// Each property calls the static getter with the pointer from op_Implicit() and converts
        /// the result in Str.
        /// </summary>
        public OcaString UserName { get { return Str(N.OmneoMediaStreamParametersSt2110.getUserName(op_Implicit())); } }
        public OcaString OriginAddress { get { return Str(N.OmneoMediaStreamParametersSt2110.getOriginAddress(op_Implicit())); } }
        public OcaString SessionName { get { return Str(N.OmneoMediaStreamParametersSt2110.getSessionName(op_Implicit())); } }
        public OcaString DestinationAddress { get { return Str(N.OmneoMediaStreamParametersSt2110.getDestinationAddress(op_Implicit())); } }
        public OcaString MediaLabel { get { return Str(N.OmneoMediaStreamParametersSt2110.getMediaLabel(op_Implicit())); } }

        /// <summary>
        /// GC.KeepAlive keeps this wrapper reachable until the native getter, evaluated as the
        /// argument, has returned, since the pointer alone does not keep the managed object alive.
        /// </summary>
        private OcaString Str(global::OcaString* value)
        {
            GC.KeepAlive(this);
            return (OcaString)value;
        }

        /// <summary>
        /// Both operands are cast to the base type so the base operator compares them; without the
        /// casts this operator would call itself.
        /// </summary>
        public static bool operator ==(OmneoMediaStreamParametersSt2110 lhs, OmneoMediaStreamParametersSt2110 rhs)
        {
            return (OcaMediaStreamParameters)lhs == (OcaMediaStreamParameters)rhs;
        }
    }

    public sealed unsafe partial class OmneoMediaStreamParametersSt2110Redundant
    {
        /// <summary>
        /// Same reinterpretation as the single-stream wrapper; the secondary-address properties are
        /// the only addition.
        /// </summary>
        internal OmneoMediaStreamParametersSt2110Redundant(global::OmneoMediaStreamParametersSt2110Redundant* value)
            : base((global::OcaMediaStreamParameters*)value)
        {
        }

        public OcaString UserName { get { return Str(N.OmneoMediaStreamParametersSt2110Redundant.getUserName(op_Implicit())); } }
        public OcaString OriginAddress { get { return Str(N.OmneoMediaStreamParametersSt2110Redundant.getOriginAddress(op_Implicit())); } }
        /// <summary>
        /// Decodes the whole record through R to reach the secondary origin.
        /// </summary>
        public OcaString OriginAddressSecondary { get { return Str(N.OmneoMediaStreamParametersSt2110Redundant.getOriginAddressSecondary(op_Implicit())); } }
        public OcaString SessionName { get { return Str(N.OmneoMediaStreamParametersSt2110Redundant.getSessionName(op_Implicit())); } }
        public OcaString DestinationAddress { get { return Str(N.OmneoMediaStreamParametersSt2110Redundant.getDestinationAddress(op_Implicit())); } }
        public OcaString DestinationAddressSecondary { get { return Str(N.OmneoMediaStreamParametersSt2110Redundant.getDestinationAddressSecondary(op_Implicit())); } }
        public OcaString MediaLabel { get { return Str(N.OmneoMediaStreamParametersSt2110Redundant.getMediaLabel(op_Implicit())); } }

        /// <summary>
        /// Same keep-alive reasoning as the single-stream Str: the wrapper must outlive the native
        /// read.
        /// </summary>
        private OcaString Str(global::OcaString* value)
        {
            GC.KeepAlive(this);
            return (OcaString)value;
        }

        /// <summary>
        /// Base comparison through casts, as for the single-stream type, so the call does not
        /// recurse into this operator.
        /// </summary>
        public static bool operator ==(OmneoMediaStreamParametersSt2110Redundant lhs, OmneoMediaStreamParametersSt2110Redundant rhs)
        {
            return (OcaMediaStreamParameters)lhs == (OcaMediaStreamParameters)rhs;
        }
    }
}
