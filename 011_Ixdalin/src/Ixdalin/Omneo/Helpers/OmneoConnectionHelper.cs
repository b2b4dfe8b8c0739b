/*
 * Wraps a native connection helper. The constructor checks its three arguments, allocates a
 * 32-byte native buffer and builds the native helper in it from the two host interfaces and the
 * controller. It keeps the resulting pointer in m_native, which ConnectInsecure passes to native
 * code to open a session. Dispose(bool) routes to either DestroyHelper or FinalizeHelper, and
 * GeneratePrivateKey is a static call that works without an instance.
 */
using System;

namespace Ixdalin.Omneo.Helpers
{
    using System.Runtime.InteropServices;
    using Oca.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Framework;

    /// <summary>
    /// Managed wrapper around the native Omneo connection helper.
    /// </summary>
    public partial class OmneoConnectionHelper : IDisposable
    {
        /// <summary>
        /// Counts constructions across all instances; it is incremented only after all three
        /// argument checks pass.
        /// </summary>
        private static int s_instanceCount;

        private static IntPtr s_connectionCallback;

        private bool m_bDisposed;

        /// <summary>
        /// Stays IntPtr.Zero when Allocate returns zero, and ConnectInsecure passes it to native
        /// code without a check.
        /// </summary>
        private IntPtr m_native;

        static OmneoConnectionHelper()
        {
            s_instanceCount = 0;
            s_connectionCallback = IntPtr.Zero;
        }

        public OmneoConnectionHelper(OcfHostInterface ocfHostInterface,
                                     Ocp1HostInterface ocp1HostInterface,
                                     IOcaCommandHandlerController controller)
        {
            m_bDisposed = false;
            m_native = IntPtr.Zero;

            if (ocfHostInterface == null)
            {
                throw new ArgumentNullException("ocfHostInterface");
            }
            if (ocp1HostInterface == null)
            {
                throw new ArgumentNullException("ocp1HostInterface");
            }
            if (controller == null)
            {
                throw new ArgumentNullException("controller");
            }
            s_instanceCount++;
            IntPtr pTempNative = NativeMethods.Allocate(32);
            // The flag becomes true in both branches unless an exception occurs, so the finally
            // block frees the 32-byte buffer only when ConstructConnectionHelper throws.
            bool bConstructionSuccessful = false;
            IntPtr pNative;
            try
            {
                if (pTempNative != IntPtr.Zero)
                {
                    pNative = NativeMethods.ConstructConnectionHelper(pTempNative, ocfHostInterface, ocp1HostInterface, controller);
                    bConstructionSuccessful = true;
                }
                else
                {
                    pNative = IntPtr.Zero;
                    bConstructionSuccessful = true;
                }
            }
            finally
            {
                if (!bConstructionSuccessful)
                {
                    NativeMethods.Delete(pTempNative, 32);
                }
            }
            m_native = pNative;
        }

        /// <summary>
        /// Interface for supplying the key material of a secure connection.
        /// </summary>
        public interface IConnectionCallback
        {
            byte[] GetPrivateKey(string hostOrIp, ushort port);

            byte[] GetCertificate(string hostOrIp, ushort port);
        }

        /// <summary>
        /// A bit set, so a status can combine values, for example UsedFactoryDefault |
        /// UsedFactoryDefaultIdentity = 3. There is no value 8.
        /// </summary>
        [Flags]
        public enum PskStatus
        {
            None = 0,
            UsedFactoryDefault = 1,
            UsedFactoryDefaultIdentity = 2,
            UsedSelectedIdentity = 4,
            UsedStaticCertificate = 16,
        }

        /// <summary>
        /// Gives derived classes the native pointer; this class reads m_native directly.
        /// </summary>
        protected virtual IntPtr Native
        {
            get
            {
                return m_native;
            }
        }

        // Generate a private key (DER encoded)
        public static byte[] GeneratePrivateKey()
        {
            // The native call fills this 2048-byte unmanaged buffer and returns a byte count. Only
            // a positive count is copied into a managed array of exactly that length, so zero or a
            // negative count gives null. The buffer is freed on both paths.
            IntPtr privateKey = NativeMethods.AllocateBytes(2048);
            int result = NativeMethods.GeneratePrivateKey(2048, privateKey);

            byte[] privateKeyCli = null;

            if (result > 0)
            {
                privateKeyCli = new byte[result];
                Marshal.Copy(privateKey, privateKeyCli, 0, result);
            }
            Marshal.FreeHGlobal(privateKey);
            return privateKeyCli;
        }

        public OcaSessionID ConnectInsecure(OcaONo networkONo,
                                            OcaString destHostOrIPAddress,
                                            OcaUint16 port,
                                            SocketNetworkProtocolType socketNetworkProtocolType,
                                            Ocp1ServiceBrowser serviceBrowser,
                                            OcaString deviceName)
        {
            if (destHostOrIPAddress == null)
            {
                throw new ArgumentNullException("destHostOrIPAddress");
            }
            if (deviceName == null)
            {
                throw new ArgumentNullException("deviceName");
            }

            // serviceBrowser is not checked and is passed through unchanged. The wrapper values
            // are cast to uint and ushort for the native call, and the returned ushort becomes the
            // session ID.
            ushort result = NativeMethods.ConnectInsecure(m_native, (uint)networkONo, destHostOrIPAddress, (ushort)port, socketNetworkProtocolType, serviceBrowser, deviceName);
            return (OcaSessionID)result;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Explicit disposal runs DestroyHelper, while the finalizer path, with disposing
            // false, runs FinalizeHelper.
            if (disposing)
            {
                DestroyHelper();
            }
            else
            {
                FinalizeHelper();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after Dispose(true) stops the FinalizeHelper path from also
            // running later for this object.
            GC.SuppressFinalize(this);
        }
    }
}
