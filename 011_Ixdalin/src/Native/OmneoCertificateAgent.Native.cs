using System;
using System.Collections.Generic;
using System.IO;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.OpenSsl;
using Org.BouncyCastle.Security;

internal struct OmneoCertificateAgent { internal IntPtr Model; }

/// <summary>
/// The device side of an OMNEO certificate agent: its key pairs (key data and key, as imported or generated) and
/// certificates, each by alias. A generated key pair is RSA of the options' key size: public key and private key
/// as PEM, the private key encrypted with the options' passphrase when there is one.
/// </summary>
internal sealed unsafe class OmneoCertificateAgentModel : OcaAgentModel
{
    /// <summary>Smallest RSA key a key pair is generated with (smaller sizes are a parameter error).</summary>
    private const uint MinimumKeySize = 512;

    internal sealed class KeyPair
    {
        internal string KeyData;
        internal string Key;
    }

    internal static readonly OcaMethodTable Table = new OcaMethodTable(AgentMethods);
    internal readonly Dictionary<string, KeyPair> KeyPairs = new Dictionary<string, KeyPair>();
    internal readonly Dictionary<string, string> Certificates = new Dictionary<string, string>();

    static OmneoCertificateAgentModel()
    {
        M("GenerateKeyPair", (a, c) => a.GenerateKeyPair(S(c), c.Rec<OmneoCertificateKeyPairOptionsModel>()));
        M("ImportKeyPair", (a, c) => a.ImportKeyPair(S(c), S(c), S(c)));
        M("DeleteKeyPair", (a, c) => Remove(a.KeyPairs, S(c)));
        M("ImportCertificate", (a, c) => a.ImportCertificate(S(c), S(c)));
        M("DeleteCertificate", (a, c) => Remove(a.Certificates, S(c)));
    }

    private static void M(string method, Func<OmneoCertificateAgentModel, Ocp1Call, byte> fn)
    {
        OmneoMethodIDs.M(Table, OmneoMethodIDs.CertificateAgent, method, (o, c) => fn((OmneoCertificateAgentModel)o, c), true);
    }

    private static string S(Ocp1Call c) { return c.Read<string>(Ocp1Codec.ReadString); }

    internal override OcaMethodTable Methods { get { return Table; } }

    internal static OmneoCertificateAgentModel Of(void* native) { return NativeHeap.Get<OmneoCertificateAgentModel>(native); }

    internal byte GenerateKeyPair(string alias, OmneoCertificateKeyPairOptionsModel options)
    {
        if (options.KeySize < MinimumKeySize)
            return ParameterError;
        var generator = new RsaKeyPairGenerator();
        generator.Init(new KeyGenerationParameters(new SecureRandom(), (int)options.KeySize));
        AsymmetricCipherKeyPair pair = generator.GenerateKeyPair();
        return ImportKeyPair(alias, Pem(pair.Public, null), Pem(pair.Private, options.Passphrase));
    }

    private static string Pem(AsymmetricKeyParameter key, string passphrase)
    {
        var text = new StringWriter();
        var pem = new PemWriter(text);
        if (string.IsNullOrEmpty(passphrase))
            pem.WriteObject(key);
        else
            pem.WriteObject(key, "AES-256-CBC", passphrase.ToCharArray(), new SecureRandom());
        return text.ToString();
    }

    /// <summary>Stores the key pair under the alias, replacing the one it had.</summary>
    internal byte ImportKeyPair(string alias, string keyData, string key)
    {
        lock (KeyPairs)
            KeyPairs[alias] = new KeyPair { KeyData = keyData, Key = key };
        return Ocp1Status.OK;
    }

    internal byte ImportCertificate(string alias, string certData)
    {
        lock (Certificates)
            Certificates[alias] = certData;
        return Ocp1Status.OK;
    }

    /// <summary>Deletes what the alias holds; a parameter error when it holds nothing.</summary>
    internal static byte Remove<T>(Dictionary<string, T> entries, string alias)
    {
        lock (entries)
            return entries.Remove(alias) ? Ocp1Status.OK : ParameterError;
    }
}

internal unsafe partial class Module1
{
    internal static OcaStatus jcn(OmneoCertificateAgent* agent, OcaString* alias, OmneoCertificateKeyPairOptions* options)
    {
        return (OcaStatus)OmneoCertificateAgentModel.Of(agent).GenerateKeyPair(OcaString.Of(alias), NativeRecords.Of<OmneoCertificateKeyPairOptionsModel>(options));
    }

    internal static OcaStatus jco(OmneoCertificateAgent* agent, OcaString* alias, OcaString* keyData, OcaString* key)
    {
        return (OcaStatus)OmneoCertificateAgentModel.Of(agent).ImportKeyPair(OcaString.Of(alias), OcaString.Of(keyData), OcaString.Of(key));
    }

    internal static OcaStatus jcq(OmneoCertificateAgent* agent, OcaString* alias) { return (OcaStatus)OmneoCertificateAgentModel.Remove(OmneoCertificateAgentModel.Of(agent).KeyPairs, OcaString.Of(alias)); }
    internal static OcaStatus jct(OmneoCertificateAgent* agent, OcaString* alias, OcaString* certData) { return (OcaStatus)OmneoCertificateAgentModel.Of(agent).ImportCertificate(OcaString.Of(alias), OcaString.Of(certData)); }
    internal static OcaStatus jcv(OmneoCertificateAgent* agent, OcaString* alias) { return (OcaStatus)OmneoCertificateAgentModel.Remove(OmneoCertificateAgentModel.Of(agent).Certificates, OcaString.Of(alias)); }
}
