/*
 * Resets an OCA/OCP.1 device over the network and checks that it comes back up. The reset runs as
 * a state machine, one state per call to ExecuteUploadStep, until that method returns false. Idle
 * hooks the connection-lost and device-discovery events and reads the device's registration type
 * and domain name. Connecting opens an OCA session, and SendingReset sends a fresh random reset
 * key followed by the reset message. WaitingForResetFinished reconnects until the device reports a
 * usable state or 180 s have passed. Meanwhile the event handlers can change Port, the
 * registration type and the shared session ID, and Finished unhooks them and reports Failed or
 * Finished according to m_bFailed.
 */
namespace Ixdalin.Omneo.FirmwareUploadTool.Upload.DeviceReset
{
    using System;
    using System.Net;
    using System.Security.Cryptography;
    using Ixdalin.CAP.OCP.Data;
    using Ixdalin.Omneo.Helpers;
    using Ixdalin.Omneo.HostInterface.Interfaces;
    using Oca.Ocf.Interfaces; 

    using Oca.Occ.ControlClasses.Managers;
    using Oca.Occ.DataTypes;
    using Oca.Occ.DataTypes.Management;
    using Oca.Occ.DataTypes.Network;
    using Oca.Occ.DataTypes.Framework;
    using Oca.Occ.Proxies.Managers;
    using Oca.Ocp1;
    using Oca.HostInterface.Interfaces;

    /// <summary>
    /// compatible with all devices with OCA/OCP.1 type.
    /// Handles the device reset that NAEs require to become operational after upload.
    /// </summary>
    public class GenericDeviceReset : BaseClass, IFirmwareImageUploader, IFirmwareUploadManagerUser
    {
        /// <summary>
        /// Passed to every ObjectDisposedException thrown by the members below.
        /// </summary>
        private const string OBJECT_NAME = "GenericDeviceReset";
        /// <summary>
        /// Limit in milliseconds for Connect, counted from its first call. Once exceeded, the state
        /// moves to Finished as a failure.
        /// </summary>
        private const int INITIAL_CONNECT_TIME_OUT = 120000; // 120s

        /// <summary>
        /// 0x2710 is 10000 ms. SendReset blocks for this long after the reset message is accepted,
        /// and WaitForResetFinished backdates its start time by the same amount so that its timeout
        /// counts from the reset message.
        /// </summary>
        private const int WAIT_FOR_RESET_MESSAGE_ACTIVATION = 0x2710; // 10s
        /// <summary>
        /// Limit in milliseconds for getting a good state from the device after the reset,
        /// including the 10000 ms wait. It is also the upper bound passed to the progress
        /// calculation.
        /// </summary>
        private const int RESET_TIME_OUT = 180000; // 3 minutes
        /// <summary>
        /// The same port goes into the network address passed to SetResetKey and into
        /// SendResetMessageToDevice, so the key and the message are tied to one port.
        /// </summary>
        private static readonly OcaUint16 RESET_PORT = (OcaUint16)22973;
        /// <summary>
        /// States run in declaration order, except that any state can jump straight to Finished on
        /// failure. A state repeats on later steps until its method changes m_uploadState.
        /// </summary>
        private enum UploadState
        {
            Idle,
            Connecting,
            SendingReset,
            WaitingForResetFinished,
            Finished
        }

#pragma warning disable CS0067
        public event EventHandler<UploadEventArgs> UploadStatus;

        public event EventHandler<ProgressEventArgs> UploadProgress;
#pragma warning restore CS0067

        /// <summary>
        /// Reported in every status and progress event this class raises.
        /// </summary>
        public OcpComponent ComponentType
        {
            get
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                return OcpComponent.OmneoGeneric;
            }
        }

        /// <summary>
        /// int.MaxValue means this uploader puts no limit of its own on concurrent uploads.
        /// </summary>
        public int MaximumConcurrentUploads
        {
            get
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                return int.MaxValue;
            }
        }

        public bool UseIpV6
        {
            get
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                return m_useIpV6;
            }

            set
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                m_useIpV6 = value;
            }
        }

        public string HostOrIpAddress
        {
            get
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                return m_hostOrIpAddress;
            }

            set
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                m_hostOrIpAddress = value;
            }
        }

        /// <summary>
        /// Can be rewritten by Connect, WaitForResetFinished and OnDeviceDiscovered when the device
        /// turns up on another port, so later connection attempts use the new port. Like the other
        /// setters, it throws once disposed, and this also applies to those internal writes.
        /// </summary>
        public int Port
        {
            get
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                return m_port;
            }

            set
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                m_port = value;
            }
        }

        public IPAddress LocalIPAddress
        {
            get
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                return m_localIPAddress;
            }

            set
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                m_localIPAddress = value;
            }
        }

        public bool Secure
        {
            get
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                return m_secure;
            }

            set
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                m_secure = value;
            }
        }

        private bool m_useIpV6;
        private string m_hostOrIpAddress;
        private int m_port;
        private IPAddress m_localIPAddress;
        private bool m_secure;
        /// <summary>
        /// Advanced only by ExecuteUploadStep and the step methods it calls.
        /// </summary>
        private UploadState m_uploadState = UploadState.Idle;
        /// <summary>
        /// Set by the connection attempts and reset to Invalid by OnOcaConnectionLost when the
        /// session drops. SendReset treats Invalid as having no connection.
        /// </summary>
        private OcaSessionID m_ocaSessionID;
        /// <summary>
        /// Created in SendReset and in WaitForResetFinished, and disposed at the end of the same
        /// call. Dispose covers the case where it is still set.
        /// </summary>
        private OcaDeviceManagerProxy m_ocaDeviceManagerProxy;
        /// <summary>
        /// DateTime.MinValue, the default, means Connect has not run yet. The first call stamps the
        /// current time here.
        /// </summary>
        private DateTime m_startInitialConnectTime;
        /// <summary>
        /// Set on every failure path. Finish reads it to choose between the Failed and Finished
        /// statuses.
        /// </summary>
        private bool m_bFailed;
        /// <summary>
        /// Read from the upload manager in the Idle step and updated by OnDeviceDiscovered. Connect
        /// and SendReset accept only the two OCA registration types, and WaitForResetFinished also
        /// checks for the safe registration.
        /// </summary>
        private string m_registrationType;
        private string m_domainName;
        /// <summary>
        /// DateTime.MinValue means WaitForResetFinished has not run yet. The first call sets this
        /// to 10000 ms before the current time.
        /// </summary>
        private DateTime m_startResetTime;
        /// <summary>
        /// Must be set through SetFirmwareUploadManager before the first step. Without it, Idle
        /// hooks no events and the connection steps fail or time out.
        /// </summary>
        private IFirmwareUploadManager m_firmwareUploadManager;

        #region IFirmwareImageUploader members

        public void SetData(byte[] data, int crc)
        {
            if (Disposed)
            {
                throw new ObjectDisposedException(OBJECT_NAME);
            }
        }

        /// <summary>
        /// Runs exactly one state per call and returns false only after the Finished state has run.
        /// The caller is expected to keep calling until then.
        /// </summary>
        public bool ExecuteUploadStep()
        {
            if (Disposed)
            {
                throw new ObjectDisposedException(OBJECT_NAME);
            }

            bool bContinue = true;

            switch (m_uploadState)
            {
                case UploadState.Idle:
                    // Both events are hooked only when the controller exists here. Finished
                    // unhooks them under the same check, which keeps the subscribe and unsubscribe
                    // calls paired.
                    if((m_firmwareUploadManager != null) && (m_firmwareUploadManager.CommandHandlerController != null))
                    {
                        m_firmwareUploadManager.CommandHandlerController.ConnectionLost += OnOcaConnectionLost;
                        // The device is looked up by HostOrIpAddress, so that property must be set
                        // before the first step.
                        m_registrationType = m_firmwareUploadManager.GetDeviceRegistrationType(HostOrIpAddress);
                        m_domainName = m_firmwareUploadManager.GetDeviceDomainName(HostOrIpAddress);
                        m_firmwareUploadManager.DeviceDiscovered += OnDeviceDiscovered;
                    }
                    // Moves to Connecting even without an upload manager. In that case the
                    // registration type stays null and Connect fails on its first attempt.
                    m_uploadState = UploadState.Connecting;
                    break;

                case UploadState.Connecting:
                    Connect();
                    break;

                case UploadState.SendingReset:
                    SendReset();
                    break;

                case UploadState.WaitingForResetFinished:
                    WaitForResetFinished();
                    break;

                case UploadState.Finished:
                    // The handlers are removed before Finish raises the status event, so no
                    // discovery or connection-lost callbacks reach this instance after the result
                    // is reported.
                    if ((m_firmwareUploadManager != null) && (m_firmwareUploadManager.CommandHandlerController != null))
                    {
                        m_firmwareUploadManager.CommandHandlerController.ConnectionLost -= OnOcaConnectionLost;
                        m_firmwareUploadManager.DeviceDiscovered -= OnDeviceDiscovered;
                    }
                    Finish();
                    bContinue = false;
                    break;

                default:
                    break;
            }

            return bContinue;
        }

        public void SetFirmwareUploadManager(IFirmwareUploadManager firmwareUploadManager)
        {
            // A null argument is rejected here rather than failing later inside a step.
            m_firmwareUploadManager = firmwareUploadManager ?? throw new ArgumentNullException("firmwareUploadManager");
        }

        /// <summary>
        /// The proxy is disposed only on an explicit dispose, but the reference is cleared in both
        /// cases. The base Dispose runs in finally, so Disposed becomes true even if disposing the
        /// proxy throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!Disposed)
                {
                    if (disposing)
                    {
                        (m_ocaDeviceManagerProxy)?.Dispose();
                    }

                    m_ocaDeviceManagerProxy = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Makes one connection attempt per step. On success it moves to SendingReset. On an
        /// invalid session it leaves the state unchanged, so the next step tries again, until
        /// INITIAL_CONNECT_TIME_OUT has passed since the first attempt.
        /// </summary>
        private void Connect()
        {
            if (DateTime.MinValue == m_startInitialConnectTime)
            {
                m_startInitialConnectTime = DateTime.Now;
            }

            // For example, if the first attempt was stamped at 0 ms, a call at 120001 ms elapsed
            // fails here before any further attempt.
            if ((DateTime.Now - m_startInitialConnectTime).TotalMilliseconds > INITIAL_CONNECT_TIME_OUT)
            {
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError("Could not connect to reset {0}:{1}", HostOrIpAddress, Port);
                return;
            }

            OcfHostInterface.LogInfo("Trying to make a{0} connection to {1}:{2}", Secure ? " secure" : "n insecure", HostOrIpAddress, Port);

            // Only the two OCA registration types can be reset by this class. Any other value,
            // including null when no manager was available at Idle, ends the process as failed.
            if (!(FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase) ||
                FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase)))
            {
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError("Unknown registration type {0} during Connect on {1}:{2}", m_registrationType, HostOrIpAddress, Port);
                return;
            }

            // Cleared before the attempt so that a failed attempt leaves Invalid behind rather
            // than an older session ID.
            m_ocaSessionID = OcaSessionID.Invalid;

            if ((m_firmwareUploadManager == null) || (HostOrIpAddress == null))
            {
                OcfHostInterface.LogError("No upload manager available");
                // Returns without marking a failure, so the state stays Connecting and the step
                // repeats until the timeout above.
                return;
            }

            OmneoServiceBrowser ocp1NetworkServiceBrowser = null;
            // The service browser is optional; without a domain name, Connect is called with a
            // null browser.
            if ((m_registrationType != null) && (m_domainName != null))
            {
                ocp1NetworkServiceBrowser =
                    m_firmwareUploadManager.GetServiceBrowser(m_registrationType, m_domainName) as OmneoServiceBrowser;
            }

            var pskIdentity = m_firmwareUploadManager.PskIdentity;


            m_ocaSessionID = m_firmwareUploadManager.Connect(HostOrIpAddress, Port, SocketNetworkProtocolType.Tcp,
                        ocp1NetworkServiceBrowser, HostOrIpAddress, Secure, pskIdentity);

            if (OcaSessionID.Invalid != m_ocaSessionID)
            {
                OcfHostInterface.LogInfo("Connected to {0}:{1} secure {2} (session = {3})", HostOrIpAddress, Port, Secure, m_ocaSessionID);
                m_uploadState = UploadState.SendingReset;
            }
            else
            {
                // On a failed connection the port the manager now knows for the device is compared
                // with Port. A difference updates Port, so the next attempt targets the new port.
                ushort actualPort = m_firmwareUploadManager.GetDevicePort(m_hostOrIpAddress);

                if (actualPort != Port)
                {
                    OcfHostInterface.LogInfo("Device {0} detected a port change from port {1} to port {2}", HostOrIpAddress, Port, actualPort);
                    Port = actualPort;
                }
            }
        }

        /// <summary>
        /// Prepares and sends the reset over the session opened by Connect. If SetResetKey and the
        /// reset message both succeed, the state moves to WaitingForResetFinished; every other
        /// outcome marks a failure. The device manager proxy created here is disposed before
        /// returning on all paths that reach its creation.
        /// </summary>
        private void SendReset()
        {
            // The registration type is checked again because OnDeviceDiscovered may have changed
            // it since Connect.
            if (!(FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase) ||
                FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase)))
            {
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError("Unknown registration type {0} during SendReset on {1}:{2}", m_registrationType, HostOrIpAddress, Port);
                return;
            }

            // Copied locally so that both proxies and the check below use the same session ID,
            // even if OnOcaConnectionLost clears the field during this step.
            OcaSessionID sessionId = m_ocaSessionID;

            // A connection lost after Connect leaves the session Invalid, and that also lands here
            // as a failure.
            if ((m_firmwareUploadManager == null) ||
                (m_firmwareUploadManager.CommandHandlerController == null) ||
                (OcaSessionID.Invalid == sessionId))
            {
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError("Reset key could not be set on {0}:{1}. No connection available", HostOrIpAddress, Port);
                return;
            }
            
            OcfHostInterface.LogInfo("Preparing reset of {0}:{1}", HostOrIpAddress, Port);

            // send new random key using SetResetKey not SendResetMessage because:
            // SetResetKey causes a new key to be created in NAE. If this matches the length
            // the upload tool uses, then this should be the same key.
            // Sending a random key using SendResetMessage was failing on the NAE due to the
            // random key being the incorrect length.
            var randomGeneratedKey = new byte[OcaDeviceManager.ResetKeyLength];
            // A cryptographic generator fills the key, so each reset uses a new key of exactly
            // ResetKeyLength bytes.
            using (var randomNumberGenerator = RandomNumberGenerator.Create())
            {
                randomNumberGenerator.GetBytes(randomGeneratedKey);
            }
            OcaBlobFixedLen resetKey = new OcaBlobFixedLen(OcaDeviceManager.ResetKeyLength, randomGeneratedKey);

            var portNetworkAddress = new Ocp1NetworkAddress(new OcaString(string.Empty), RESET_PORT);

            m_ocaDeviceManagerProxy = new OcaDeviceManagerProxy(m_firmwareUploadManager.CommandHandlerController, sessionId);

            // A device still in the Updating state is first taken out of it through the firmware
            // manager. Failures of GetState or EndUpdateProcess are only logged, and the reset
            // continues.
            OcaStatus status = m_ocaDeviceManagerProxy.GetState(out OcaDeviceState deviceState);
            if (status == OcaStatus.OK)
            {
                if (deviceState.HasFlag(OcaDeviceState.Updating))
                {
                    OcfHostInterface.LogInfo("Device {0}:{1} currently in updating state. Ending update", HostOrIpAddress, Port);
                    using (OcaFirmwareManagerProxy firmwareManagerProxy = new OcaFirmwareManagerProxy(m_firmwareUploadManager.CommandHandlerController, sessionId))
                    {
                        status = firmwareManagerProxy.EndUpdateProcess();
                        if (status != OcaStatus.OK)
                        {
                            OcfHostInterface.LogWarning("Unable to end update process on {0}:{1}. EndUpdateProcess return code {2}", HostOrIpAddress, Port, status);
                        }
                    }
                }
            }
            else
            {
                OcfHostInterface.LogWarning("Unable to retrieve device state on {0}:{1}. GetState return code {2}", HostOrIpAddress, Port, status);
            }

            // The key must be stored on the device before the reset message carrying the same key
            // is sent below.
            status = m_ocaDeviceManagerProxy.SetResetKey(resetKey, portNetworkAddress);
            if (status == OcaStatus.OK)
            {
                // The root block is disposed when this block ends. If it is null, or the network
                // object cannot be cast, the step fails and the state moves to Finished.
                using (var rootBlock = m_firmwareUploadManager.RootBlock)
                {
                    if (rootBlock != null)
                    {
                        using (var ocaRoot = rootBlock.GetObject(FirmwareUploadManagerHelpers.FWUT_OCA_NETWORK_ONO))
                        {
                            using (var ocpNetwork = Ocp1Network.TryCast(ocaRoot))
                            {
                                if (ocpNetwork != null)
                                {
                                    // Sends with m_ocaSessionID, which may differ from the local
                                    // copy if the connection was lost in the meantime.
                                    if (ocpNetwork.SendResetMessageToDevice(m_ocaSessionID, RESET_PORT, resetKey))
                                    {
                                        // Blocks the calling thread for 10000 ms before the
                                        // reconnect polling begins.
                                        System.Threading.Thread.Sleep(WAIT_FOR_RESET_MESSAGE_ACTIVATION);
                                        m_uploadState = UploadState.WaitingForResetFinished;
                                    }
                                    else
                                    {
                                        m_bFailed = true;
                                        m_uploadState = UploadState.Finished;
                                        OcfHostInterface.LogInfo("Reset message sent to {0}:{1}.", HostOrIpAddress, Port);
                                    }
                                }
                                else
                                {
                                    m_bFailed = true;
                                    m_uploadState = UploadState.Finished;
                                    OcfHostInterface.LogError("No valid IP network could be found in the tool.");
                                }
                            }
                        }
                    }
                    else
                    {
                        m_bFailed = true;
                        m_uploadState = UploadState.Finished;
                        OcfHostInterface.LogError("No root block available to reset {0}:{1}.", HostOrIpAddress, Port);
                    }
                }
            }
            else
            {
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError("Reset key could not be set on {0}:{1}. SetResetKey return code {2}", HostOrIpAddress, Port, status);
            }

            m_ocaDeviceManagerProxy.Dispose();
            m_ocaDeviceManagerProxy = null;
        }

        /// <summary>
        /// Makes one reconnect attempt per step and reports progress toward RESET_TIME_OUT. It ends
        /// as a success only when GetState returns OK with the Initializing, Operational or
        /// Disabled flag set. A ProcessingFailed status, a failed connection, or a null or empty
        /// registration type leaves the state unchanged, so the next step tries again. Each session
        /// opened here is disconnected in the same call.
        /// </summary>
        private void WaitForResetFinished()
        {
            if (DateTime.MinValue == m_startResetTime)
            {
                m_startResetTime = DateTime.Now;
                // For example, a first call at time T sets the start to T minus 10000 ms, so time
                // begins near 10000. The timeout then fires once more than 180000 ms have passed
                // since the reset message, roughly 170 s of polling.
                m_startResetTime = m_startResetTime.AddMilliseconds(-WAIT_FOR_RESET_MESSAGE_ACTIVATION);
            }

            var time = (DateTime.Now - m_startResetTime).TotalMilliseconds;

            if (time > RESET_TIME_OUT)
            {
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError("Could not reconnect after reset during WaitForResetFinished on {0}:{1}",
                    HostOrIpAddress, Port);

                return;
            }

            // Elapsed milliseconds and the 180000 ms limit are mapped to a value between 0 and
            // 100.
            NotifyUploadProgress(ProgressCalculator.CalculateAsymptoticProgress(0, 100, time, RESET_TIME_OUT));

            if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase) ||
                FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
            {
                OcfHostInterface.LogInfo("Trying to make a new {0} connection to {1}:{2}", Secure ? "secure" : "insecure", HostOrIpAddress, Port);

                if ((m_firmwareUploadManager == null) || (HostOrIpAddress == null))
                {
                    OcfHostInterface.LogError("No upload manager available", Array.Empty<object>());
                    // Returns without marking a failure, so the step repeats until RESET_TIME_OUT.
                    return;
                }

                var ocp1NetworkServiceBrowser = m_firmwareUploadManager.GetServiceBrowser(m_registrationType, m_domainName) as OmneoServiceBrowser;
                var pskIdentity = m_firmwareUploadManager.PskIdentity;
                m_ocaSessionID = m_firmwareUploadManager.Connect(HostOrIpAddress, Port, SocketNetworkProtocolType.Tcp,
                    ocp1NetworkServiceBrowser, HostOrIpAddress, Secure, pskIdentity);

                OcaSessionID sessionId = m_ocaSessionID;

                if (OcaSessionID.Invalid != sessionId)
                {
                    OcfHostInterface.LogInfo("Connected to {0}:{1} after reset (session = {2})", HostOrIpAddress, Port, sessionId);
                    m_ocaDeviceManagerProxy = new OcaDeviceManagerProxy(m_firmwareUploadManager.CommandHandlerController, sessionId);
                    // deviceState is included in the error log below even when status is not OK.
                    OcaStatus status = m_ocaDeviceManagerProxy.GetState(out OcaDeviceState deviceState);
                    if ((status == OcaStatus.OK) &&
                        (deviceState.HasFlag(OcaDeviceState.Initializing) || deviceState.HasFlag(OcaDeviceState.Operational) || deviceState.HasFlag(OcaDeviceState.Disabled)))
                    {
                        // Device in valid state. All good
                        m_uploadState = UploadState.Finished;
                        OcfHostInterface.LogInfo("Device on {0}:{1} restarted correctly", HostOrIpAddress, Port);
                    }
                    else if (OcaStatus.ProcessingFailed != status)
                    {
                        // Device in bad state
                        m_bFailed = true;
                        m_uploadState = UploadState.Finished;
                        OcfHostInterface.LogError("Device on {0}:{1} did not start correctly. State request return code {2} and state {3}", HostOrIpAddress, Port, status, deviceState);
                    }
                    // else continue to try and get state

                    m_ocaDeviceManagerProxy.Dispose();
                    m_ocaDeviceManagerProxy = null;

                    // The session is closed whatever the outcome, so each retry opens a fresh
                    // connection. The field is then cleared to show that no session is held.
                    m_firmwareUploadManager.CommandHandlerController?.Disconnect(sessionId);
                    OcfHostInterface.LogInfo("Disonnected from device on {0}:{1} (session = {2})", HostOrIpAddress, Port, sessionId);
                    m_ocaSessionID = OcaSessionID.Invalid;
                }
                else
                {
                    // As in Connect, a port the device now reports replaces Port for the next
                    // attempt.
                    ushort actualPort = m_firmwareUploadManager.GetDevicePort(m_hostOrIpAddress);
                    if (actualPort != Port)
                    {
                        OcfHostInterface.LogInfo("Device {0} detected a port change from port {1} to port {2}", HostOrIpAddress, Port, actualPort);
                        Port = actualPort;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(m_registrationType))
            {
                // While waiting, the registration type can change through OnDeviceDiscovered. This
                // string is compared as it stands, and a device that re-registers with it ends the
                // process as failed without further connection attempts.
                if ("_ixlato-safe._udp.".Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    // Device has registered as a safe device - no point trying to connect
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                    OcfHostInterface.LogError("Device on {0}:{1} did not start correctly.", HostOrIpAddress, Port);
                    return;
                }

                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError("Unknown registration type {0} during WaitForResetFinished on {1}:{2}", m_registrationType, HostOrIpAddress, Port);
            }
        }

        /// <summary>
        /// Called only from the Finished state. A success also reports progress 100 after the
        /// status event.
        /// </summary>
        private void Finish()
        {
            if (m_bFailed)
            {
                NotifyUploadStatus(FirmwareUploadStatus.Failed);
            }
            else
            {
                NotifyUploadStatus(FirmwareUploadStatus.Finished);
                NotifyUploadProgress(100.0);
            }
        }

        /// <summary>
        /// Both notify methods read ComponentType, which throws if the object has already been
        /// disposed.
        /// </summary>
        private void NotifyUploadStatus(FirmwareUploadStatus status)
        {
            UploadStatus?.Invoke(this, new UploadEventArgs(ComponentType, HostOrIpAddress, Port, status));
        }

        private void NotifyUploadProgress(double progress)
        {
            UploadProgress?.Invoke(this, new ProgressEventArgs(ComponentType, HostOrIpAddress, Port, progress));
        }

        /// <summary>
        /// Handles additions only, matched case-insensitively by host name or IP address. A
        /// matching device overwrites Port and m_registrationType, which the pending connect, reset
        /// and wait steps then use.
        /// </summary>
        private void OnDeviceDiscovered(object sender, DiscoveredDeviceEventArgs e)
        {
            if (Disposed)
            {
                return;
            }

            if (!e.Added)
            {
                return;
            }

            if (!(e.HostName.Equals(HostOrIpAddress, StringComparison.OrdinalIgnoreCase) ||
                e.HostIpAddress.Equals(HostOrIpAddress, StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }

            ushort discoveredPort = e.Port;

            if (discoveredPort != Port)
            {
                OcfHostInterface.LogInfo("Port changed for {0} ({1}) from {2} to {3}", e.HostIpAddress, HostOrIpAddress, Port, discoveredPort);
                Port = discoveredPort;
            }

            if (m_registrationType != e.RegistrationType)
            {
                OcfHostInterface.LogInfo("Registration type changed from {0} to {1} for {2} ({3}) {4}:{5}",
                    m_registrationType, e.RegistrationType, e.HostIpAddress, HostOrIpAddress, e.HostName, e.Port);
                m_registrationType = e.RegistrationType;
            }
        }

        /// <summary>
        /// Reacts only to the session this instance holds. It disconnects that session and sets it
        /// to Invalid, which makes a pending SendReset fail and a Connect or wait step reconnect.
        /// </summary>
        private void OnOcaConnectionLost(object sender, Oca.Ocf.ConnectionLostEventArgs e)
        {
            if (m_ocaSessionID == e.SessionID)
            {
                OcfHostInterface.LogInfo("OCA connection lost for {0}:{1} (session = {2})", HostOrIpAddress, Port, m_ocaSessionID);
                if((m_firmwareUploadManager != null) && (m_firmwareUploadManager.CommandHandlerController != null))
                {
                    m_firmwareUploadManager.CommandHandlerController.Disconnect(m_ocaSessionID);
                }
                else
                {
                    OcfHostInterface.LogWarning("Firmware Upload Manager not set, so disconnect not executed");
                }
                m_ocaSessionID = OcaSessionID.Invalid;
            }
        }

        #endregion
    }
}
