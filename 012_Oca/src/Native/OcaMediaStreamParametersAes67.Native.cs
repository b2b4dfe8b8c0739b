/*
 * Exposes the AES67 stream parameters as separate fields; the parameters themselves are kept as an
 * OCP.1 blob in an OcaMediaStreamParametersModel. OcaMediaStreamParametersAes67Fields decodes the
 * blob on each read. On a write it decodes the blob, changes one field, re-encodes it and attaches
 * a new model to the block. Each Module1 accessor reads or writes one field through it, and the
 * managed class wraps the string accessors as OcaString properties.
 */
using System;
using System.Runtime.Serialization;

/// <summary>Native half of Oca.Aes67.DataTypes.OcaMediaStreamParametersAes67: the base's block (its blob model).</summary>
internal struct OcaMediaStreamParametersAes67
{
    internal IntPtr Model;
}

/// <summary>The AES67 stream parameters the blob of an OcaMediaStreamParameters holds, in OCP.1 order.</summary>
internal sealed class OcaMediaStreamParametersAes67Fields : NativeRecord
{
    /// <summary>
    /// Io's call order, not this declaration order, fixes the blob layout; adding or moving a call
    /// there changes every encoded blob.
    /// </summary>
    internal ushort SdpVersion;
    /// <summary>
    /// String fields start empty, so a blank record, as Of returns for an empty blob, has no null
    /// strings.
    /// </summary>
    internal string UserName = string.Empty;
    internal ulong SessionID, SessionVersion;
    internal string OriginAddress = string.Empty, SessionName = string.Empty, DestinationAddress = string.Empty;
    internal byte TimeToLive;
    internal string MediaLabel = string.Empty;
    internal float PacketTime;
    internal uint Offset;
    internal float LinkOffset;
    internal byte PayloadType;

    /// <summary>
    /// The order of these calls is the blob layout: a U16, a string, two U64s, three strings, a U8,
    /// a string, an F32, a U32, an F32 and a final U8.
    /// </summary>
    internal override void Io(Ocp1Io io)
    {
        io.U16(ref SdpVersion);
        io.Str(ref UserName);
        io.U64(ref SessionID);
        io.U64(ref SessionVersion);
        io.Str(ref OriginAddress);
        io.Str(ref SessionName);
        io.Str(ref DestinationAddress);
        io.U8(ref TimeToLive);
        io.Str(ref MediaLabel);
        io.F32(ref PacketTime);
        io.U32(ref Offset);
        io.F32(ref LinkOffset);
        io.U8(ref PayloadType);
    }

    /// <summary>
    /// Every call decodes the whole blob, so each accessor pays for a full decode. An empty blob
    /// skips decoding and yields a record with zero numbers and empty strings.
    /// </summary>
    internal static unsafe OcaMediaStreamParametersAes67Fields Of(OcaMediaStreamParametersAes67* p)
    {
        byte[] blob = NativeRecords.Of<OcaMediaStreamParametersModel>(p).Value;
        return blob.Length == 0 ? new OcaMediaStreamParametersAes67Fields() : Decode<OcaMediaStreamParametersAes67Fields>(blob);
    }

    /// <summary>Gives the block a new blob model with one field changed (models are shared by copies, never changed in place).</summary>
    internal static unsafe void Set(OcaMediaStreamParametersAes67* p, Action<OcaMediaStreamParametersAes67Fields> change)
    {
        // Read, change, re-encode: the other fields come back from the decode as they were, so
        // only the field the action sets differs in the new blob.
        OcaMediaStreamParametersAes67Fields f = Of(p);
        change(f);
        // A new model is attached instead of editing the old one, so other blocks still holding
        // the old model keep their old values.
        NativeHeap.Attach(p, new OcaMediaStreamParametersModel { Value = f.Encode() });
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// Each getter decodes the blob for a single field; the string getters wrap their value in a
    /// new native OcaString.
    /// </summary>
    internal static ushort bkm(OcaMediaStreamParametersAes67* p) { return OcaMediaStreamParametersAes67Fields.Of(p).SdpVersion; }
    internal static OcaString* bkn(OcaMediaStreamParametersAes67* p) { return OcaString.New(OcaMediaStreamParametersAes67Fields.Of(p).UserName); }
    internal static ulong bko(OcaMediaStreamParametersAes67* p) { return OcaMediaStreamParametersAes67Fields.Of(p).SessionID; }
    internal static ulong bkp(OcaMediaStreamParametersAes67* p) { return OcaMediaStreamParametersAes67Fields.Of(p).SessionVersion; }
    internal static OcaString* bkq(OcaMediaStreamParametersAes67* p) { return OcaString.New(OcaMediaStreamParametersAes67Fields.Of(p).OriginAddress); }
    internal static OcaString* bkr(OcaMediaStreamParametersAes67* p) { return OcaString.New(OcaMediaStreamParametersAes67Fields.Of(p).SessionName); }
    internal static OcaString* bks(OcaMediaStreamParametersAes67* p) { return OcaString.New(OcaMediaStreamParametersAes67Fields.Of(p).DestinationAddress); }
    internal static byte bkt(OcaMediaStreamParametersAes67* p) { return OcaMediaStreamParametersAes67Fields.Of(p).TimeToLive; }
    internal static OcaString* bku(OcaMediaStreamParametersAes67* p) { return OcaString.New(OcaMediaStreamParametersAes67Fields.Of(p).MediaLabel); }
    internal static float bkv(OcaMediaStreamParametersAes67* p) { return OcaMediaStreamParametersAes67Fields.Of(p).PacketTime; }
    internal static uint bkw(OcaMediaStreamParametersAes67* p) { return OcaMediaStreamParametersAes67Fields.Of(p).Offset; }
    internal static float bkx(OcaMediaStreamParametersAes67* p) { return OcaMediaStreamParametersAes67Fields.Of(p).LinkOffset; }
    /// <summary>
    /// LinkOffset and PayloadType are the only fields with setters here, and each write re-encodes
    /// the whole blob.
    /// </summary>
    internal static void bky(OcaMediaStreamParametersAes67* p, float value) { OcaMediaStreamParametersAes67Fields.Set(p, f => f.LinkOffset = value); }
    internal static byte bkz(OcaMediaStreamParametersAes67* p) { return OcaMediaStreamParametersAes67Fields.Of(p).PayloadType; }
    internal static void bla(OcaMediaStreamParametersAes67* p, byte value) { OcaMediaStreamParametersAes67Fields.Set(p, f => f.PayloadType = value); }
}

namespace Oca.Aes67.DataTypes
{
    using global::Oca.Occ.DataTypes.Network.MediaStream;

    public sealed unsafe partial class OcaMediaStreamParametersAes67
    {
        /// <summary>
        /// Hands the block to the base as an OcaMediaStreamParameters pointer; both types use the
        /// same blob-model block.
        /// </summary>
        internal unsafe OcaMediaStreamParametersAes67(global::OcaMediaStreamParametersAes67* value)
            : base((global::OcaMediaStreamParameters*)value)
        {
        }

        private OcaMediaStreamParametersAes67(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Each read decodes the blob again and asks for a new native OcaString before wrapping it.
        /// </summary>
        public global::Oca.Occ.DataTypes.OcaString UserName { get { return Str(Module1.bkn(Aes67Native)); } }
        public global::Oca.Occ.DataTypes.OcaString OriginAddress { get { return Str(Module1.bkq(Aes67Native)); } }
        public global::Oca.Occ.DataTypes.OcaString SessionName { get { return Str(Module1.bkr(Aes67Native)); } }
        public global::Oca.Occ.DataTypes.OcaString DestinationAddress { get { return Str(Module1.bks(Aes67Native)); } }
        public global::Oca.Occ.DataTypes.OcaString MediaLabel { get { return Str(Module1.bku(Aes67Native)); } }

        private global::OcaMediaStreamParametersAes67* Aes67Native { get { return (global::OcaMediaStreamParametersAes67*)Native; } }

        /// <summary>
        /// GC.KeepAlive keeps this wrapper, and so its native block, reachable until the Module1
        /// read through Aes67Native has finished.
        /// </summary>
        private global::Oca.Occ.DataTypes.OcaString Str(global::OcaString* value)
        {
            GC.KeepAlive(this);
            return (global::Oca.Occ.DataTypes.OcaString)(void*)value;
        }

        /// <summary>
        /// The casts make the base operator run instead of this one, so equality is whatever the
        /// base decides and the operator does not call itself.
        /// </summary>
        public static bool operator ==(OcaMediaStreamParametersAes67 lhs, OcaMediaStreamParametersAes67 rhs)
        {
            return (OcaMediaStreamParameters)lhs == (OcaMediaStreamParameters)rhs;
        }
    }
}
