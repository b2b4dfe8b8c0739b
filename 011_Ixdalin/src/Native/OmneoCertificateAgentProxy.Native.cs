/*
 * Builds the certificate agent proxy on a native block made for its target object and session, and
 * sends each key-pair and certificate command through one shared call helper. Commands go by name
 * under the certificate agent's method IDs, with their OcaString arguments unwrapped to plain
 * strings. Each End method passes its handle to the same completion call, so the begin and end
 * halves of a command are matched only by that handle.
 */
using System;

internal struct OmneoCertificateAgentProxy
{
    internal IntPtr Model;
}

namespace Ixdalin.Omneo
{
    using Ixdalin.Omneo.DataTypes;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    public partial class OmneoCertificateAgentProxy
    {
        public unsafe OmneoCertificateAgentProxy(IOcaCommandHandlerController controller, OcaSessionID sessionID, OcaONo targetONo)
            : base(controller)
        {
            // If creating the native block throws, the base part set up by the base constructor is
            // disposed before the exception is rethrown.
            try
            {
                Native = OmneoAgentProxyNative.New<global::OmneoCertificateAgentProxy>(controller, sessionID, targetONo);
            }
            catch (Exception)
            {
                base.Dispose(true);
                throw;
            }
        }

        private static unsafe class NativeMethods
        {
            /// <summary>
            /// Call and End are the only paths to the native proxy; every command method below is a
            /// one-line wrapper over one of them.
            /// </summary>
            private static OcaStatus Call(OmneoCertificateAgentProxy p, string method, params object[] args) { return OcaProxyNative.Call(p.Native, OmneoMethodIDs.CertificateAgent, method, args); }
            private static OcaStatus End(OmneoCertificateAgentProxy p, OcaUint32 handle) { return OcaProxyNative.End(p.Native, (uint)handle); }

            internal static OcaStatus OmneoCertificateAgentProxy_GenerateKeyPair(OmneoCertificateAgentProxy p, OcaString alias, OmneoCertificateKeyPairOptions options) { return Call(p, "GenerateKeyPair", alias.Value, options); }
            /// <summary>
            /// Alias, key data and key go out as three string arguments in this order.
            /// </summary>
            internal static OcaStatus OmneoCertificateAgentProxy_ImportKeyPair(OmneoCertificateAgentProxy p, OcaString alias, OcaString keyData, OcaString key) { return Call(p, "ImportKeyPair", alias.Value, keyData.Value, key.Value); }
            internal static OcaStatus OmneoCertificateAgentProxy_DeleteKeyPair(OmneoCertificateAgentProxy p, OcaString alias) { return Call(p, "DeleteKeyPair", alias.Value); }
            internal static OcaStatus OmneoCertificateAgentProxy_ImportCertificate(OmneoCertificateAgentProxy p, OcaString alias, OcaString certData) { return Call(p, "ImportCertificate", alias.Value, certData.Value); }
            internal static OcaStatus OmneoCertificateAgentProxy_DeleteCertificate(OmneoCertificateAgentProxy p, OcaString alias) { return Call(p, "DeleteCertificate", alias.Value); }
            internal static OcaStatus OmneoCertificateAgentProxy_EndGenerateKeyPair(OmneoCertificateAgentProxy p, OcaUint32 handle) { return End(p, handle); }
            internal static OcaStatus OmneoCertificateAgentProxy_EndImportKeyPair(OmneoCertificateAgentProxy p, OcaUint32 handle) { return End(p, handle); }
            internal static OcaStatus OmneoCertificateAgentProxy_EndDeleteKeyPair(OmneoCertificateAgentProxy p, OcaUint32 handle) { return End(p, handle); }
            internal static OcaStatus OmneoCertificateAgentProxy_EndImportCertificate(OmneoCertificateAgentProxy p, OcaUint32 handle) { return End(p, handle); }
            internal static OcaStatus OmneoCertificateAgentProxy_EndDeleteCertificate(OmneoCertificateAgentProxy p, OcaUint32 handle) { return End(p, handle); }
        }
    }
}
