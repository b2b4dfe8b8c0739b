/*
 * Opens OCP.1 sessions for the connection helper and makes the RSA key and self-signed certificate
 * a controller can present over TLS. A native block holds a model with the host interfaces and the
 * controller engine; every connect method looks that model up first and throws
 * ObjectDisposedException when none is attached. Secure connects try a pre-shared key for the
 * chosen identity, then the factory default key, then a client certificate from the static
 * callback, and report through a status flag which one succeeded. Certificate sessions are opened
 * here over a BouncyCastle TLS stream and then handed to the engine.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tls;
using Org.BouncyCastle.Tls.Crypto;
using Org.BouncyCastle.Tls.Crypto.Impl.BC;
using Org.BouncyCastle.Utilities;
using Org.BouncyCastle.X509;

namespace Ixdalin.Omneo.Helpers
{
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;
    using Ixdalin.Omneo.HostInterface.Interfaces;

    /// <summary>The native connection helper: where its sessions go and where its keys come from.</summary>
    internal sealed class OmneoConnectionHelperModel
    {
        internal OcfHostInterface Ocf;
        internal Ocp1HostInterface Ocp1;
        internal Ocp1ControllerEngine Engine;
    }

    internal static unsafe class NativeMethods
    {
        internal static IntPtr Allocate(int size) { return (IntPtr)NativeHeap.New((ulong)size); }
        internal static void Delete(IntPtr block, int size) { NativeHeap.Delete((void*)block); }
        internal static IntPtr AllocateBytes(int size) { return Marshal.AllocHGlobal(size); }

        internal static IntPtr ConstructConnectionHelper(IntPtr block, OcfHostInterface ocf, Ocp1HostInterface ocp1, IOcaCommandHandlerController controller)
        {
            // The engine is read from the controller here and kept in the model; the connect
            // methods use that stored engine.
            return (IntPtr)NativeHeap.Attach((void*)block, new OmneoConnectionHelperModel { Ocf = ocf, Ocp1 = ocp1, Engine = controller.op_Implicit()->Engine });
        }

        private static OmneoConnectionHelperModel Of(IntPtr native)
        {
            // No model means the block was never given one or has been deleted, so callers get
            // ObjectDisposedException instead of a null model.
            var m = NativeHeap.Get<OmneoConnectionHelperModel>((void*)native);
            if (m == null)
                throw new ObjectDisposedException("OmneoConnectionHelper");
            return m;
        }

        internal static ushort ConnectInsecure(IntPtr native, uint networkONo, OcaString host, ushort port, SocketNetworkProtocolType protocolType,
                                               Ocp1ServiceBrowser serviceBrowser, OcaString deviceName)
        {
            // Passes true as the third argument for any protocol other than Tcp, and false with no
            // identity or key for the rest.
            return Of(native).Engine.Connect(host.Value, port, protocolType != SocketNetworkProtocolType.Tcp, false, null, null);
        }

        /// <summary>
        /// TLS with the selected identity (its key: psk, else the PSK store's), then with the factory default PSK,
        /// then with the tool's certificate from the callback; status tells which was used.
        /// </summary>
        internal static ushort ConnectSecure(IntPtr native, string host, ushort port, string identity, byte[] psk,
                                             OmneoConnectionHelper.IConnectionCallback callback, out OmneoConnectionHelper.PskStatus status)
        {
            var m = Of(native);
            string defaultIdentity = OmneoHostInterface.DefaultPskIdentity;
            // The stored key for the default identity wins over the built-in factory key; an empty
            // key counts as none, so the fallback step is skipped for it.
            byte[] factoryPsk = m.Ocf.GetPsk(defaultIdentity) ?? OmneoHostInterface.GetFactoryDefaultPsk();
            if (factoryPsk != null && factoryPsk.Length == 0)
                factoryPsk = null;
            // An explicit psk wins over the one stored for the identity; with neither, the first
            // attempt is skipped.
            byte[] key = psk ?? m.Ocf.GetPsk(identity);
            status = OmneoConnectionHelper.PskStatus.None;
            ushort id = 0;
            // An id of 0 means the attempt failed, which is also what the method returns when
            // every step fails, with status left at None.
            if (key != null && (id = m.Engine.Connect(host, port, false, true, identity, key)) != 0)
            {
                // Example: the default identity in any letter case, with a key byte-for-byte equal
                // to the factory key, reports UsedFactoryDefaultIdentity plus UsedFactoryDefault.
                status = string.Equals(identity, defaultIdentity, StringComparison.OrdinalIgnoreCase)
                    ? OmneoConnectionHelper.PskStatus.UsedFactoryDefaultIdentity : OmneoConnectionHelper.PskStatus.UsedSelectedIdentity;
                if (factoryPsk != null && Arrays.AreEqual(key, factoryPsk))
                    status |= OmneoConnectionHelper.PskStatus.UsedFactoryDefault;
                return id;
            }
            // The fallback is skipped when the first attempt already used the default identity
            // with the factory key, since it would repeat the same connect.
            if (factoryPsk != null && !(key != null && identity == defaultIdentity && Arrays.AreEqual(key, factoryPsk))
                && (id = m.Engine.Connect(host, port, false, true, defaultIdentity, factoryPsk)) != 0)
            {
                status = OmneoConnectionHelper.PskStatus.UsedFactoryDefault | OmneoConnectionHelper.PskStatus.UsedFactoryDefaultIdentity;
                return id;
            }
            // The callback is asked only after both key attempts fail; it must supply both key and
            // certificate or no certificate connect is tried.
            byte[] privateKey = callback?.GetPrivateKey(host, port), certificate = callback?.GetCertificate(host, port);
            if (privateKey != null && certificate != null && (id = ConnectCertificate(m.Engine, host, port, privateKey, certificate)) != 0)
                status = OmneoConnectionHelper.PskStatus.UsedStaticCertificate;
            return id;
        }

        /// <summary>TLS authenticated by the tool's certificate (DER) and private key (PKCS#8 DER).</summary>
        private static ushort ConnectCertificate(Ocp1ControllerEngine engine, string host, ushort port, byte[] privateKey, byte[] certificate)
        {
            IPAddress address;
            // A host that is not a literal address is resolved by DNS and only its first IPv4
            // address is used; a lookup error or no IPv4 result returns 0.
            if (!IPAddress.TryParse(host, out address))
            {
                try { address = Array.Find(Dns.GetHostAddresses(host), a => a.AddressFamily == AddressFamily.InterNetwork); }
                catch (SocketException) { return 0; }
                if (address == null)
                    return 0;
            }
            var socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            Ocp1Transport transport;
            try
            {
                socket.Connect(new IPEndPoint(address, port));
                // The stream does not own the socket, so closing it on failure is left to the
                // catch block.
                var protocol = new TlsClientProtocol(new NetworkStream(socket, false));
                // The handshake runs here; any exception from connecting or the handshake closes
                // the socket and returns 0.
                protocol.Connect(new CertificateClient(new BcTlsCrypto(new SecureRandom()), privateKey, certificate));
                transport = new Ocp1StreamTransport(socket, protocol.Stream);
            }
            catch (Exception)
            {
                socket.Close();
                return 0;
            }
            // The engine's heartbeat interval is read once and used both for the new session and
            // for a keep-alive sent at once when it is not 0.
            uint heartbeat = engine.HeartbeatMilliseconds;
            ushort id = engine.AddSession(transport, true, heartbeat);
            if (heartbeat != 0)
                engine.GetSession(id)?.Send(Ocp1Pdu.KeepAlive(heartbeat));
            return id;
        }

        private sealed class CertificateClient : DefaultTlsClient
        {
            private readonly byte[] m_key, m_certificate;

            internal CertificateClient(TlsCrypto crypto, byte[] key, byte[] certificate) : base(crypto)
            {
                m_key = key;
                m_certificate = certificate;
            }

            public override TlsAuthentication GetAuthentication()
            {
                return new Authentication(this);
            }

            private sealed class Authentication : TlsAuthentication
            {
                private readonly CertificateClient m_client;

                internal Authentication(CertificateClient client) { m_client = client; }

                public void NotifyServerCertificate(TlsServerCertificate serverCertificate) { }

                public TlsCredentials GetClientCredentials(CertificateRequest certificateRequest)
                {
                    var crypto = (BcTlsCrypto)m_client.Crypto;
                    // The client presents a chain of just its own certificate and signs with the
                    // PKCS#8 key using RSA with SHA-256, so the key must be RSA.
                    var chain = new Certificate(new TlsCertificate[] { crypto.CreateCertificate(m_client.m_certificate) });
                    return new BcDefaultTlsCredentialedSigner(new TlsCryptoParameters(m_client.m_context), crypto, PrivateKeyFactory.CreateKey(m_client.m_key),
                                                              chain, new SignatureAndHashAlgorithm(HashAlgorithm.sha256, SignatureAlgorithm.rsa));
                }
            }
        }

        /// <summary>An RSA key of keySize bits, PKCS#8 DER, into buffer (at most keySize bytes); its length, or 0.</summary>
        internal static int GeneratePrivateKey(int keySize, IntPtr buffer)
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), keySize));
            byte[] der = PrivateKeyInfoFactory.CreatePrivateKeyInfo(generator.GenerateKeyPair().Private).GetDerEncoded();
            // Example: for keySize 2048 the PKCS#8 DER of the key is about 1.2 KB, under the
            // 2048-byte limit; this check returns 0 rather than copy past a buffer of keySize
            // bytes.
            if (der.Length > keySize)
                return 0;
            Marshal.Copy(der, 0, buffer, der.Length);
            return der.Length;
        }

        /// <summary>A self-signed certificate (DER) for the RSA private key (PKCS#8 DER).</summary>
        internal static byte[] GenerateCertificate(byte[] privateKey)
        {
            // The cast requires an RSA key in CRT form; the certificate's public key is rebuilt
            // from its modulus and public exponent.
            var key = (RsaPrivateCrtKeyParameters)PrivateKeyFactory.CreateKey(privateKey);
            var name = new X509Name("CN=OCA Controller");
            var generator = new X509V3CertificateGenerator();
            generator.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            // Validity starts a day back so a peer whose clock runs slightly behind still accepts
            // it, and runs twenty years forward.
            generator.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            generator.SetNotAfter(DateTime.UtcNow.AddYears(20));
            generator.SetPublicKey(new RsaKeyParameters(false, key.Modulus, key.PublicExponent));
            return generator.Generate(new Asn1SignatureFactory("SHA256WITHRSA", key)).GetEncoded();
        }
    }

    public partial class OmneoConnectionHelper
    {
        /// <summary>Supplies the tool's private key and certificate for secure connections; null for none.</summary>
        public static IConnectionCallback ConnectionCallback
        {
            // The callback is held through a GCHandle stored as an IntPtr, which keeps it alive
            // and lets it be recovered from the handle alone.
            get { return s_connectionCallback == IntPtr.Zero ? null : (IConnectionCallback)GCHandle.FromIntPtr(s_connectionCallback).Target; }
            set
            {
                IntPtr old = s_connectionCallback;
                // The new handle is stored before the old one is freed; assigning null frees the
                // old handle and leaves none.
                s_connectionCallback = value == null ? IntPtr.Zero : GCHandle.ToIntPtr(GCHandle.Alloc(value));
                if (old != IntPtr.Zero)
                    GCHandle.FromIntPtr(old).Free();
            }
        }

        /// <summary>Opens a TLS session; pskStatus tells which key or certificate got it.</summary>
        public OcaSessionID ConnectSecure(OcaONo networkONo, OcaString destHostOrIPAddress, OcaUint16 port, SocketNetworkProtocolType socketNetworkProtocolType,
                                          Ocp1ServiceBrowser serviceBrowser, OcaString deviceName, OcaString pskIdentity, byte[] psk,
                                          OcaString certificatesPath, ref PskStatus pskStatus)
        {
            if (destHostOrIPAddress == null)
                throw new ArgumentNullException("destHostOrIPAddress");
            if (deviceName == null)
                throw new ArgumentNullException("deviceName");
            if (pskIdentity == null)
                throw new ArgumentNullException("pskIdentity");
            // pskStatus is overwritten through the out parameter of the native call, whatever it
            // held before.
            return (OcaSessionID)NativeMethods.ConnectSecure(m_native, destHostOrIPAddress.Value, (ushort)port, pskIdentity.Value, psk, ConnectionCallback, out pskStatus);
        }

        public static byte[] GenerateCertificate(byte[] privateKey)
        {
            if (privateKey == null)
                throw new ArgumentNullException("privateKey");
            return NativeMethods.GenerateCertificate(privateKey);
        }

        private void DestroyHelper()
        {
            FinalizeHelper();
            m_bDisposed = true;
        }

        private void FinalizeHelper()
        {
            // Zeroing m_native after the delete makes a second call do nothing, so the instance
            // count drops once per helper.
            if (m_native != IntPtr.Zero)
            {
                NativeMethods.Delete(m_native, 32);
                m_native = IntPtr.Zero;
                s_instanceCount--;
            }
        }
    }
}
