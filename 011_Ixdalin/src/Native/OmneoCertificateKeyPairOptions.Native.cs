/*
 * Backs the key-pair options data type with a native block pointing at a model of key size and
 * passphrase. The module entry points build, copy, destroy, compare and write blocks through the
 * shared record helpers, and the managed class reads the passphrase from the attached model.
 */
using System;

internal struct OmneoCertificateKeyPairOptions
{
    internal IntPtr Model;
}

/// <summary>Model of an OmneoCertificateKeyPairOptions (OCP.1: KeySize as uint32, Passphrase as OcaString).</summary>
internal sealed class OmneoCertificateKeyPairOptionsModel : NativeRecord
{
    internal uint KeySize;
    internal string Passphrase;

    internal override void Io(Ocp1Io io)
    {
        io.U32(ref KeySize);
        io.Str(ref Passphrase);
    }
}

internal unsafe partial class Module1
{
    internal static OmneoCertificateKeyPairOptions* jci(OmneoCertificateKeyPairOptions* block, OmneoCertificateKeyPairOptions* source) { return NativeRecords.Copy(block, source); }
    /// <summary>
    /// This overload builds a new model from the key size and the passphrase read from its native
    /// string, rather than copying another block.
    /// </summary>
    internal static OmneoCertificateKeyPairOptions* jci(OmneoCertificateKeyPairOptions* block, uint keySize, OcaString* passphrase) { return NativeRecords.Make<OmneoCertificateKeyPairOptions>(block, new OmneoCertificateKeyPairOptionsModel { KeySize = keySize, Passphrase = NativeRecords.Str(passphrase) }); }
    internal static void jcj(OmneoCertificateKeyPairOptions* value) { NativeRecords.Destroy(value); }
    internal static uint knj(OmneoCertificateKeyPairOptions* value) { return NativeRecords.Of<OmneoCertificateKeyPairOptionsModel>(value).KeySize; }
    internal static bool knh(OmneoCertificateKeyPairOptions* lhs, OmneoCertificateKeyPairOptions* rhs) { return NativeRecords.Equal(lhs, rhs); }
    internal static void knl(OmneoCertificateKeyPairOptions* value, byte** destination, IOcaWriter* writer) { NativeRecords.Write(value, destination, writer); }
}

namespace Ixdalin.Omneo.DataTypes
{
    using Oca.Occ.DataTypes;

    public sealed partial class OmneoCertificateKeyPairOptions
    {
        private unsafe OmneoCertificateKeyPairOptions(global::OmneoCertificateKeyPairOptions* native) { m_native = native; }

        /// <summary>
        /// GC.KeepAlive keeps this wrapper reachable until the model has been read, so nothing tied
        /// to its collection can release m_native mid-read.
        /// </summary>
        public unsafe OcaString Passphrase { get { var v = new OcaString(NativeRecords.Of<OmneoCertificateKeyPairOptionsModel>(m_native).Passphrase); GC.KeepAlive(this); return v; } }
    }
}
