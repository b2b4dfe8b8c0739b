using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Net;
using System.Threading;
using Ixdalin.CAP.OCP.Data;

using Oca.HostInterface.Interfaces;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Management;
using Oca.Occ.DataTypes.Network;
using Oca.Occ.Proxies;
using Oca.Occ.Proxies.Agents;
using Oca.Occ.Proxies.Managers;
using Oca.Ocf;
using Oca.Ocf.Interfaces;
using Oca.Ocp1;

using Ixdalin.Omneo.HostInterface.Interfaces;
using Ixdalin.Omneo.Helpers;
using Ixdalin.Omneo.Helpers.Tftp;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload.Cap7Zynq
{
    /// <summary>
    /// A firmware uploader for cap7 based capsule boards.
    /// </summary>
    public class Cap7ZynqUploader : BaseClass, IFirmwareImageUploader, IFirmwareUploadManagerUser
    {
        #region Constants

        /// <summary>
        /// This owner's object name.
        /// </summary>
        private const string OBJECT_NAME = "Cap7ZynqUploader";

        #region TimeOut

        /// <summary>
        /// The time out of the initial connect. i.e. it takes some time before the device is actually back and we can connect.
        /// </summary>
        private const int INITIAL_CONNECT_TIME_OUT = 180000;

        /// <summary>
        /// The time out of disconnect, i.e. after the OCA start passive upgrade command. We don't know if this always happens and we have to try again hence the relatively short time-out.
        /// </summary>
        private const int DISCONNECT_TIME_OUT = 30000;

        /// <summary>
        /// The time out of reconnect, i.e. after we got the UDP beacon with indication that we are in the bootloader.
        /// </summary>
        private const int RECONNECT_TIME_OUT = 150000;

        /// <summary>
        /// The time out waiting for the uboot to be running, after the reset command.
        /// </summary>
        private const int RESET_TIME_OUT = 180000;

        /// <summary>
        /// The time out of we need to verify the data.
        /// </summary>
        private const int VERIFY_TIME_OUT = 60000;

        #endregion // TimeOut

        #region ProgressPercentage

        /// <summary>
        /// The percentage at which the upload is started.
        /// </summary>
        private const double START_PROGRESS_PERCENTAGE = 5.0;

        /// <summary>
        /// The percentage at which the bootloader is running.
        /// </summary>
        private const double BOOTLOADER_PROGRESS_PERCENTAGE = 20.0;

        /// <summary>
        /// The percentage for the TFTP download of the u-boot image.
        /// </summary>
        private const double TFTP_PROGRESS_PERCENTAGE = 25.0;

        /// <summary>
        /// The percentage at which the transfer of the data has to be done, i.e. the bootloader is running.
        /// </summary>
        private const double UBOOT_PROGRESS_PERCENTAGE = 30.0;

        /// <summary>
        /// The percentage at which the verification of the data starts.
        /// </summary>
        private const double VERIFY_PROGRESS_PERCENTAGE = 50.0;

        /// <summary>
        /// The percentage at which the bootloader is connected again.
        /// </summary>
        private const double BOOTLOADER_CONNECT_PROGRESS_PERCENTAGE = 55.0;

        /// <summary>
        /// The percentage at which we reset the device.
        /// </summary>
        private const double RESET_PROGRESS_PERCENTAGE = 60.0;

        /// <summary>
        /// The percentage at which the reset is executed.
        /// </summary>
        private const double WAIT_RESET_PROGRESS_PERCENTAGE = 65.0;

        /// <summary>
        /// The percentage at which the uboot is running.
        /// </summary>
        private const double BOOTED_PROGRESS_PERCENTAGE = 75.0;

        /// <summary>
        /// The percentage at which we boot the device.
        /// </summary>
        private const double WAIT_BOOT_PROGRESS_PERCENTAGE = 85.0;

        /// <summary>
        /// The percentage at which the boot is executed.
        /// </summary>
        private const double BOOT_FINISHED_PROGRESS_PERCENTAGE = 95.0;

        /// <summary>
        /// The percentage at which the upload is finished.
        /// </summary>
        private const double FINISHED_PROGRESS_PERCENTAGE = 100.0;

        #endregion // ProgressPercentage

        /// <summary>
        /// Reconfirm delay
        /// </summary>
        private const int RESET_RECONFIRM_DELAY = 2000;

        /// <summary>
        /// The time out waiting for the device to become operational.
        /// </summary>
        private const int WAIT_OPERATIONAL_TIME_OUT = 300000;

        #endregion // Constants

        #region Constructors

        /// <summary>
        /// A new instance of the <c>Cap7ZynqUploader</c> class.
        /// </summary>
        public Cap7ZynqUploader()
        {
            // do nothing
        }

        #endregion

        #region Events

        /// <inheritdoc/>
        public event EventHandler<UploadEventArgs> UploadStatus;

        /// <inheritdoc/>
        public event EventHandler<ProgressEventArgs> UploadProgress;

        #endregion

        #region Properties

        /// <inheritdoc />
        public OcpComponent ComponentType
        {
            get
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                // The capsule value is returned unchanged, and other code casts it through UInt16
                // into the logging component enumeration and the OcaComponent of the passive
                // update request, so those casts rely on the numeric values lining up.
                return OcpComponent.Capsule;
            }
        }

        /// <inheritdoc />
        public int MaximumConcurrentUploads
        {
            get
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }

                // This uploader sets no limit on parallel uploads. Each instance keeps its own
                // state, and the TFTP files it registers carry the device address in their names,
                // so uploads to different devices do not share file names on the server.
                return int.MaxValue;
            }
        }

        /// <inheritdoc />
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

        /// <inheritdoc />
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

                // This value is the key for the manager's registration type, domain and port
                // lookups, for every bootloader command, for the TFTP file names and for the
                // host-name match in OnDeviceDiscovered. It must be set before the first
                // ExecuteUploadStep, because the Idle step already looks the device up by it.
                m_hostOrIpAddress = value;
            }
        }

        /// <inheritdoc />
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

                // Callers are not the only writers: Connect, WaitForBootFinished and
                // OnDeviceDiscovered also overwrite the port when the device shows up on a
                // different one, so the value can change while an upload is running.
                m_port = value;
            }
        }

        /// <inheritdoc />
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

                // This address goes to the bootloader protocol's Initialize and to
                // TftpServerHelper.StartUsingServer in WaitForReconnect. The endpoint that the
                // device is told to fetch from is taken from TftpServerHelper.ServerEndPoint.
                m_localIPAddress = value;
            }
        }

        /// <inheritdoc />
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

                // Secure selects the secure session in Connect and WaitForBootFinished.
                // OnDeviceDiscovered also uses it to map an advertised insecure service port to
                // the secure service port.
                m_secure = value;
            }
        }

        #endregion // Properties

        /// <inheritdoc />
        public void SetData(byte[] data, int crc)
        {
            if (Disposed)
            {
                throw new ObjectDisposedException(OBJECT_NAME);
            }

            // The array is stored by reference and parsed later in WaitForReconnect, after the
            // device has reached its bootloader. CheckParameters only rejects a null or empty
            // array, so the header and section layout are not checked at this point.
            m_imageData = data;
        }

        /// <inheritdoc />
        public bool ExecuteUploadStep()
        {
            if (Disposed)
            {
                throw new ObjectDisposedException(OBJECT_NAME);
            }

            // True tells the caller to keep stepping. Only the Finished branch sets it to false,
            // and it does so after unsubscribing and running Finish.
            bool bContinue = true;

            // Each call does one bounded piece of work for the current state and returns. The
            // waiting states poll the stopwatch or sleep briefly, so the upload moves forward only
            // while the caller keeps calling.
            switch (m_uploadState)
            {
                case UploadState.Idle:
                    // Every time-out below is measured against this stopwatch. The per-phase start
                    // fields record its ElapsedMilliseconds when their phase is first entered.
                    m_timer = new Stopwatch();
                    m_timer.Start();
                    // Subscriptions and device facts are taken only when both the manager and its
                    // command handler controller exist. Without them m_registrationType stays
                    // null, the comparison in Connect matches no known type, and the upload ends
                    // as failed.
                    if ((m_firmwareUploadManager != null)
                             && (m_firmwareUploadManager.CommandHandlerController != null))
                    {
                        m_firmwareUploadManager.CommandHandlerController.ConnectionLost += OnOcaConnectionLost;
                        // The registration type picks the path in Connect: skip straight to the
                        // bootloader wait, or go through OCA first. OnDeviceDiscovered may replace
                        // it later, and that change is what moves the upload from the OCA path to
                        // the bootloader path.
                        m_registrationType = m_firmwareUploadManager.GetDeviceRegistrationType(HostOrIpAddress);
                        m_domainName = m_firmwareUploadManager.GetDeviceDomainName(HostOrIpAddress);
                        // WaitForReconnect polls the discovery updates from this handler, waiting
                        // for the registration type to become the bootloader one.
                        m_firmwareUploadManager.DeviceDiscovered += OnDeviceDiscovered;
                        // The PSK identity is captured once here for the first connection.
                        // WaitForBootFinished reads it from the manager again when it reconnects.
                        m_pskIdentity = m_firmwareUploadManager.PskIdentity;
                    }
                    // The state only advances on this step; the parameter check runs on the next
                    // call.
                    m_uploadState = UploadState.CheckParameters;
                    break;

                case UploadState.CheckParameters:
                    CheckParameters();
                    break;

                case UploadState.Connecting:
                    Connect();
                    break;

                case UploadState.Starting:
                    Start();
                    break;

                case UploadState.WaitingForDisconnect:
                    WaitForDisconnect();
                    break;

                case UploadState.WaitingForReconnect:
                    WaitForReconnect();
                    break;

                case UploadState.SendingData:
                    SendData();
                    break;

                case UploadState.VerifyingData:
                    VerifyData();
                    break;

                case UploadState.Resetting:
                    Reset();
                    break;

                case UploadState.WaitingForResetFinished:
                    WaitForResetFinished();
                    break;

                case UploadState.Booting:
                    Boot();
                    break;

                case UploadState.WaitingForBootFinished:
                    WaitForBootFinished();
                    break;

                case UploadState.Finished:
                    if ((m_firmwareUploadManager != null)
                             && (m_firmwareUploadManager.CommandHandlerController != null))
                    {
                        // Both handlers are detached before Finish, so discovery and
                        // connection-lost callbacks no longer change the state once the upload is
                        // over. The same null checks guard the detach as guarded the attach in the
                        // Idle step.
                        m_firmwareUploadManager.CommandHandlerController.ConnectionLost -= OnOcaConnectionLost;
                        m_firmwareUploadManager.DeviceDiscovered -= OnDeviceDiscovered;
                    }
                    // Finish tears down the bootloader adapter, removes the TFTP files and raises
                    // the final status. It is reached once, on the step that returns false.
                    Finish();
                    bContinue = false;
                    m_timer?.Stop();
                    break;
            }

            return bContinue;
        }

        /// <summary>
        /// Set the firmware upload manager instance of the user.
        /// </summary>
        /// <param name="firmwareUploadManager">The firmware upload manager.</param>
        public void SetFirmwareUploadManager(IFirmwareUploadManager firmwareUploadManager)
        {
            // This must be called before the first step for the OCA path to work, because the Idle
            // step reads the registration type, domain name and PSK identity through this manager.
            // Passing null throws instead of storing it.
            m_firmwareUploadManager = firmwareUploadManager ?? throw new ArgumentNullException("firmwareUploadManager");
        }

        #region Private

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            try
            {
                // The adapter and the wait handle are released only on the first dispose.
                // base.Dispose sits in finally, so it still runs if releasing the adapter throws.
                if (!Disposed)
                {
                    // release unmanaged resources

                    m_bootloaderAdapter?.Dispose();
                    // Clearing the field means the null check in Finish skips Teardown on an
                    // adapter that has already been disposed.
                    m_bootloaderAdapter = null;

                    // release managed resources
                    m_dataTransferFinished.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Checks that there is data to be uploaded.
        /// </summary>
        private void CheckParameters()
        {
            bool bSucces = true;
            // Only presence is checked here. The header bytes and section lengths are validated in
            // WaitForReconnect, which only happens once the device is already in its bootloader.
            if ((m_imageData == null) || (m_imageData.Length == 0))
            {
                OcfHostInterface.LogWarning("No data to be sent to {0}:{1} for component {2}", HostOrIpAddress, Port, (Ixdalin.Omneo.DataTypes.OmneoComponent)(UInt16)ComponentType);
                bSucces = false;
            }

            if (bSucces)
            {
                // Uploading is raised only on this path, once, just before the first connection
                // attempt.
                NotifyUploadStatus(FirmwareUploadStatus.Uploading);
                m_uploadState = UploadState.Connecting;
            }
            else
            {
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
            }
        }

        /// <summary>
        /// Try to make contact with the device.
        /// </summary>
        private void Connect()
        {
            // Check for general time out
            if (m_startInitialConnectTime == 0)
            {
                // The start is recorded on the first attempt and kept through later retries, so
                // the 180000 ms budget covers all connection attempts together.
                m_startInitialConnectTime = m_timer.ElapsedMilliseconds;
            }

            if (m_timer.ElapsedMilliseconds - m_startInitialConnectTime <= INITIAL_CONNECT_TIME_OUT)
            {
                // Try to make a connection
                OcfHostInterface.LogInfo(string.Format("Trying to make a{0} connection to {1}:{2}",
                                (Secure ? " secure" : "n insecure"),
                                HostOrIpAddress,
                                Port));

                // Was in omneo mode?
                if (FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    // A device already registered with the bootloader type skips the OCA session
                    // and the passive update request, and goes straight to waiting in
                    // WaitForReconnect.
                    OcfHostInterface.LogInfo(string.Format("Already in bootloader {0}:{1}.", HostOrIpAddress, Port));
                    m_uploadState = UploadState.WaitingForReconnect;
                }
                // Make an OCA connection
                else if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase)
                          || FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))

                {
                    // The session is cleared before each attempt, so a failed manager Connect
                    // leaves the invalid marker that the checks below test for.
                    m_ocaSessionID = OcaSessionID.Invalid;
                    if (m_firmwareUploadManager != null)
                    {
                        // The browser is chosen by registration type and domain. The as-cast gives
                        // null when the manager returns another browser type, and that null is
                        // passed on to Connect.
                        OmneoServiceBrowser serviceBrowser = m_firmwareUploadManager.GetServiceBrowser(m_registrationType, m_domainName) as OmneoServiceBrowser;
                        m_ocaSessionID = m_firmwareUploadManager.Connect(
                            HostOrIpAddress, Port, SocketNetworkProtocolType.Tcp,
                            serviceBrowser,
                            HostOrIpAddress, Secure, m_pskIdentity);
                        // This one-second pause blocks the stepping thread on every attempt,
                        // whether or not a session was obtained.
                        Thread.Sleep(1000);
                        if (OcaSessionID.Invalid != m_ocaSessionID)
                        {
                            OcaSessionID sessionId = m_ocaSessionID;
                            // The status starts as a failure value, so only a real OK reply from
                            // GetState moves the upload on to Starting.
                            OcaStatus result = OcaStatus.ParameterError;

                            using (OcaDeviceManagerProxy deviceManager = new OcaDeviceManagerProxy(m_firmwareUploadManager.CommandHandlerController, sessionId))
                            {
                                // The device state itself is not examined. Any OK reply shows that
                                // commands get through on the new session.
                                result = deviceManager.GetState(out OcaDeviceState deviceState);
                            }

                            if (OcaStatus.OK == result)
                            {
                                OcfHostInterface.LogInfo(string.Format("Connected to {0}:{1} secure {2} (session = {3}) and successfully sent a first command", HostOrIpAddress, Port, Secure, m_ocaSessionID));
                                m_uploadState = UploadState.Starting;
                            }
                            else
                            {
                                // After a failed first command the session is disconnected and the
                                // step sleeps for 2000 ms. The state stays Connecting, so the next
                                // step tries again inside the initial-connect budget.
                                OcfHostInterface.LogInfo(string.Format("Connected to {0}:{1} secure {2} (session = {3}) but initial command fails, try to reconnect)", HostOrIpAddress, Port, Secure, sessionId));
                                if (OcaSessionID.Invalid != m_ocaSessionID)
                                {
                                    m_firmwareUploadManager.CommandHandlerController?.Disconnect(m_ocaSessionID);
                                    m_ocaSessionID = OcaSessionID.Invalid;
                                }

                                Thread.Sleep(RESET_RECONFIRM_DELAY);
                            }
                        }
                        else if (m_firmwareUploadManager.GetDevicePort(m_hostOrIpAddress) != Port)
                        {
                            // When no session could be made, the manager's record of the device
                            // port is compared with Port. A different port is adopted so the next
                            // attempt uses it; if the ports match, the next step simply retries.
                            UInt16 port = m_firmwareUploadManager.GetDevicePort(m_hostOrIpAddress);
                            OcfHostInterface.LogInfo(string.Format("Device {0} detected a port change from port {1} to port {2}", HostOrIpAddress, Port, port));
                            Port = port;
                        }
                    }
                    else
                    {
                        // Without a manager the state stays Connecting, so this error repeats on
                        // every step until the 180000 ms budget runs out and the upload fails.
                        OcfHostInterface.LogError("No upload manager available");
                    }
                }
                else
                {
                    // Any registration type other than the bootloader type or the two OCA types
                    // ends the upload at once.
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                    OcfHostInterface.LogError(string.Format("Unknown registration type {0} during Connect on {1}:{2}", m_registrationType, HostOrIpAddress, Port));
                }
            }
            else
            {
                // Once the initial-connect budget is spent, the upload fails without touching the
                // device.
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError(string.Format("Could not connect to upload {0} on {1}:{2}", (Ixdalin.Omneo.DataTypes.OmneoComponent)(UInt16)ComponentType, HostOrIpAddress, Port));
            }
        }

        /// <summary>
        /// Start the upload of the data.
        /// </summary>
        private void Start()
        {
            // Has the device returned to bootloader?
            if (FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
            {
                // A registration change reported between Connect and this step can mean the device
                // is already in its bootloader. In that case the passive update request is
                // skipped, but the start progress is still reported.
                OcfHostInterface.LogInfo(string.Format("Already in bootloader {0}:{1}.", HostOrIpAddress, Port));
                NotifyUploadProgress(START_PROGRESS_PERCENTAGE);
                m_uploadState = UploadState.WaitingForReconnect;
            }
            // Do the OCA upload using the start passive update command
            else if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase)
                || FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
            {
                // OnOcaConnectionLost may clear m_ocaSessionID between steps, so the value is
                // copied once and the copy is used for every proxy below.
                OcaSessionID sessionId = m_ocaSessionID;
                if (OcaSessionID.Invalid != sessionId)
                {
                    // Get the MAC address
                    using (OcaNetworkManagerProxy managerProxy = new OcaNetworkManagerProxy(m_firmwareUploadManager.CommandHandlerController, sessionId))
                    {
                        // Only the first network object returned is queried. For each of its
                        // system interfaces the MAC address is formatted, so m_macAddress ends up
                        // holding the address of the last interface in the list.
                        managerProxy.GetNetworks(out ReadOnlyCollection<OcaONo> onos);

                        using (Ocp1NetworkProxy networkProxy = new Ocp1NetworkProxy(m_firmwareUploadManager.CommandHandlerController, sessionId, onos[0]))
                        {
                            networkProxy.GetSystemInterfaces(out ReadOnlyCollection<OcaNetworkSystemInterfaceID> systemInterfaces);
                            foreach (OcaNetworkSystemInterfaceID systemInterfaceID in systemInterfaces)
                            {
                                Ocp1NetworkSystemInterfaceID interfaceID = Ocp1NetworkSystemInterfaceID.CreateFromBase(systemInterfaceID);
                                // Each of the first six MAC bytes becomes two upper-case hex
                                // digits with the invariant culture; for example the bytes 0, 27,
                                // 10, 255, 1 and 2 give 00:1B:0A:FF:01:02.
                                m_macAddress = string.Format(CultureInfo.InvariantCulture, "{0:X2}:{1:X2}:{2:X2}:{3:X2}:{4:X2}:{5:X2}",
                                                interfaceID.MacAddress.GetValue()[0],
                                                interfaceID.MacAddress.GetValue()[1],
                                                interfaceID.MacAddress.GetValue()[2],
                                                interfaceID.MacAddress.GetValue()[3],
                                                interfaceID.MacAddress.GetValue()[4],
                                                interfaceID.MacAddress.GetValue()[5]);
                                OcfHostInterface.LogInfo(string.Format("MAC address {0} for {1} on {2}:{3}.", m_macAddress, (Ixdalin.Omneo.DataTypes.OmneoComponent)(UInt16)ComponentType, HostOrIpAddress, Port));
                            }
                        }
                    }

                    OcfHostInterface.LogInfo(string.Format("Starting {0} upload to {1}:{2}", (Ixdalin.Omneo.DataTypes.OmneoComponent)(UInt16)ComponentType, HostOrIpAddress, Port));
                    NotifyUploadProgress(START_PROGRESS_PERCENTAGE);

                    // The request sends an empty network address with port 0 and an empty string.
                    // The image itself is offered later through TFTP, once the bootloader answers.
                    Ocp1NetworkAddress address = new Ocp1NetworkAddress(new OcaString(String.Empty), (OcaUint16)0);
                    OcaString ocaString = new OcaString(string.Empty);
                    using (OcaFirmwareManagerProxy managerProxy = new OcaFirmwareManagerProxy(m_firmwareUploadManager.CommandHandlerController, sessionId))
                    {
                        // The component is cast through ushort into the OCA component type, so the
                        // request names the same numeric component as ComponentType.
                        OcaStatus result = managerProxy.BeginPassiveComponentUpdate((OcaComponent)(ushort)ComponentType, address, ocaString);

                        // ProcessingFailed is accepted as well as OK and Timeout. All three lead
                        // to waiting for the session to drop; any other status ends the upload as
                        // failed.
                        if ((result == OcaStatus.OK) || (result == OcaStatus.Timeout) || (result == OcaStatus.ProcessingFailed))  // Timeout is a valid response when restarting the Capsule
                        {
                            m_uploadState = UploadState.WaitingForDisconnect;
                        }
                        else
                        {
                            m_bFailed = true;
                            m_uploadState = UploadState.Finished;
                            OcfHostInterface.LogError(string.Format("Uploading could not be started for {0} on {1}:{2}.", (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port));
                        }
                    }
                }
                else
                {
                    // Without a session the upload is marked failed but goes to Resetting. Reset
                    // finishes at once unless the registration type has become the bootloader
                    // type, in which case it still resets and boots the device; the final status
                    // stays Failed either way.
                    m_bFailed = true;
                    m_uploadState = UploadState.Resetting;
                    OcfHostInterface.LogError(string.Format("Uploading could not be started for {0} on {1}:{2}. No valid connection available", (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port));
                }
            }
            else
            {
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError(string.Format("Unknown registration type {0} during Start on {1}:{2}", m_registrationType, HostOrIpAddress, Port));
            }
        }

        /// <summary>
        /// Wait until we have received a disconnect indication from the messenger or we get tired waiting for it.
        /// </summary>
        private void WaitForDisconnect()
        {
            // Start time out handling
            if (m_startDisconnectTime == 0)
            {
                // The disconnect wait starts counting on the first step in this state.
                m_startDisconnectTime = m_timer.ElapsedMilliseconds;
            }

            // The wait ends after 30000 ms, or sooner once OnOcaConnectionLost has cleared the
            // session. Both ways lead to WaitingForReconnect, which then waits for the bootloader
            // registration type.
            if ((m_timer.ElapsedMilliseconds - m_startDisconnectTime > DISCONNECT_TIME_OUT) // Wait for max time out
                       || (OcaSessionID.Invalid == m_ocaSessionID))
            {
                m_uploadState = UploadState.WaitingForReconnect;

                // The session is still valid here only on the time-out path, so only that path is
                // logged.
                if (OcaSessionID.Invalid != m_ocaSessionID)
                {
                    OcfHostInterface.LogInfo(string.Format("Device on {0}:{1} not disconnected after {2} seconds.", HostOrIpAddress, Port, DISCONNECT_TIME_OUT / 1000));
                }
            }
        }

        /// <summary>
        /// Wait for the device to reset itself and connect again to the Messenger.
        /// </summary>
        private void WaitForReconnect()
        {
            if (m_startReconnectTime == 0)
            {
                // The 150000 ms reconnect budget starts on the first step in this state and keeps
                // running across all status polls.
                m_startReconnectTime = m_timer.ElapsedMilliseconds;
            }

            long waitTime = m_timer.ElapsedMilliseconds;
            if (waitTime - m_startReconnectTime <= RECONNECT_TIME_OUT)
            {
                // Progress moves from 5 toward 20 while the wait goes on. For example, 75000 ms
                // into the wait the calculator gets start 5, span 15, elapsed 75000 and limit
                // 150000.
                NotifyUploadProgress(ProgressCalculator.CalculateAsymptoticProgress(START_PROGRESS_PERCENTAGE, BOOTLOADER_PROGRESS_PERCENTAGE - START_PROGRESS_PERCENTAGE, (waitTime - m_startReconnectTime), RECONNECT_TIME_OUT));
                // Nothing is sent until discovery reports the bootloader registration type. Until
                // then each step only sleeps 500 ms in the else branch.
                if (FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    OcfHostInterface.LogInfo(string.Format("Start TFTP session with UDP command {0}:{1}.", HostOrIpAddress, Port));
                    NotifyUploadProgress(BOOTLOADER_PROGRESS_PERCENTAGE);

                    // The adapter is created and initialised with the local address once. Later
                    // states reuse it until Finish tears it down or Dispose releases it.
                    if (m_bootloaderAdapter == null)
                    {
                        m_bootloaderAdapter = new Cap7ZynqBootloaderProtocol();
                        m_bootloaderAdapter.Initialize(m_localIPAddress);
                    }
                    if (m_bootloaderAdapter.Connect(HostOrIpAddress))
                    {
                        Cap7ZynqBootloaderProtocol.UpgradeStatus uStatus = Cap7ZynqBootloaderProtocol.UpgradeStatus.ProgUnknown;
                        Cap7ZynqBootloaderProtocol.NandType pageSize = Cap7ZynqBootloaderProtocol.NandType.None;
                        // Besides the upgrade status, GetStatus reports the flash page size, which
                        // decides below which Linux image section is served to the device.
                        if (m_bootloaderAdapter.GetStatus(HostOrIpAddress, out uStatus, out pageSize))
                        {
                            OcfHostInterface.LogInfo(string.Format("Bootloader status {0}:{1}.", HostOrIpAddress, uStatus));
                            // Files are prepared only when the bootloader reports Idle. Any other
                            // status leaves the state unchanged, so the status is polled again on
                            // the next step within the reconnect budget.
                            if (Cap7ZynqBootloaderProtocol.UpgradeStatus.Idle == uStatus)
                            {
                                NotifyUploadProgress(TFTP_PROGRESS_PERCENTAGE);

                                // The server is shared through the static helper.
                                // m_bTftpServerInUse records that this uploader has to detach its
                                // handlers and release the server in Finish.
                                bool bSuccess = TftpServerHelper.StartUsingServer(m_localIPAddress, PROGRESS_INTERVAL_PERCENTAGE);
                                if (bSuccess)
                                {
                                    // These static events are raised for transfers of any file
                                    // name, so both handlers compare the file name with this
                                    // uploader's names.
                                    TftpServerHelper.SessionProgress += OnSessionProgress;
                                    TftpServerHelper.SessionFinished += OnSessionFinished;

                                    m_bTftpServerInUse = true;
                                }
                                else
                                {
                                    OcfHostInterface.LogError(string.Format("Uploading could not be started for {0} on {1}:{2}. TFTP server not available.",
                                        (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port));
                                }
                                if (bSuccess)
                                {
                                    // Add the data to the file upload list
                                    m_bootImageFileName = "boot" + HostOrIpAddress.Replace('.', '_').Replace(':', '_') + BOOT_IMAGE_FILE_NAME_EXTENSION;
                                    m_linuxImageFileName = "linux" + HostOrIpAddress.Replace('.', '_').Replace(':', '_') + LINUX_IMAGE_FILE_NAME_EXTENSION;
                                    bool bBinaryValid = true;
                                    // The image must start with the four header bytes. A shorter
                                    // image or any mismatching byte fails the upload before any
                                    // file is registered.
                                    for (int i = 0; i < BINARY_HEADER.Length; i++)
                                    {
                                        if ((i >= m_imageData.Length) || (m_imageData[i] != BINARY_HEADER[i]))
                                        {
                                            bBinaryValid = false;
                                            bSuccess = false;
                                            OcfHostInterface.LogError(string.Format("Invalid binary {0} on {1}:{2}.",
                                                (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port));
                                            break;
                                        }
                                    }
                                    if (bBinaryValid)
                                    {
                                        // After the header, the image is a run of sections, each a
                                        // 4-byte little-endian length followed by that many bytes.
                                        // Section 0 is served as the boot file, and section 1 or 2
                                        // as the Linux file when it matches the reported page
                                        // size; any other section is skipped.
                                        bool bLinux = false;
                                        int nBinaryIndex = BINARY_INDEX_BOOT;
                                        int nIndex = BINARY_HEADER.Length;
                                        // Load the rest of the file
                                        while ((nIndex < m_imageData.Length) && bSuccess)
                                        {
                                            // Fewer than four bytes left means a length field is
                                            // cut off, and the image is rejected.
                                            if (m_imageData.Length - nIndex < 4)
                                            {
                                                bSuccess = false;
                                                OcfHostInterface.LogError(string.Format("Invalid binary {0} on {1}:{2}.",
                                                    (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port));
                                                break;
                                            }
                                            // The four bytes are combined least significant first;
                                            // for example 00 10 00 00 gives 0x1000, which is 4096
                                            // bytes.
                                            int nFileSize = ((int)m_imageData[nIndex]) +
                                                            (((int)m_imageData[nIndex + 1]) << 8) +
                                                            (((int)m_imageData[nIndex + 2]) << 16) +
                                                            (((int)m_imageData[nIndex + 3]) << 24);
                                            nIndex = nIndex + 4;
                                            // A negative length, meaning the top bit was set, or a
                                            // length running past the end of the image fails the
                                            // upload. A zero length is accepted and gives an empty
                                            // file.
                                            if ((nFileSize >= 0) && (nFileSize <= m_imageData.Length - nIndex))
                                            {
                                                byte[] fileData = new byte[nFileSize];
                                                // Each section is copied into its own array, which
                                                // is then handed to the TFTP helper under the
                                                // per-device file name.
                                                Array.Copy(m_imageData, nIndex, fileData, 0, nFileSize);
                                                if (nBinaryIndex == BINARY_INDEX_BOOT)
                                                {
                                                    bSuccess = TftpServerHelper.AddData(m_bootImageFileName, fileData);
                                                    OcfHostInterface.LogInfo(string.Format("Registered file '{0}' in TFTP server for {1}", m_bootImageFileName, HostOrIpAddress));
                                                }
                                                else if ((nBinaryIndex == BINARY_INDEX_LINUX_2K && pageSize == Cap7ZynqBootloaderProtocol.NandType.TwoK) ||
                                                         (nBinaryIndex == BINARY_INDEX_LINUX_4K && pageSize == Cap7ZynqBootloaderProtocol.NandType.FourK))
                                                {
                                                    bSuccess = TftpServerHelper.AddData(m_linuxImageFileName, fileData);
                                                    OcfHostInterface.LogInfo(string.Format("Registered file '{0}' {1} in TFTP server for {2}", m_linuxImageFileName, pageSize.ToString(), HostOrIpAddress));
                                                    bLinux = true;
                                                }
                                                // The index advances past every section, registered
                                                // or not, so the section number stays aligned with
                                                // the image layout.
                                                nIndex = nIndex + nFileSize;
                                                ++nBinaryIndex;
                                            }
                                            else
                                            {
                                                bSuccess = false;
                                                OcfHostInterface.LogError(string.Format("Invalid binary {0} on {1}:{2}.",
                                                    (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port));
                                            }
                                        }
                                        // The upload also fails when no Linux section matched the
                                        // page size, for example when the bootloader reported
                                        // NandType.None or the image holds only the boot section.
                                        if (bSuccess) bSuccess = bLinux;
                                    }
                                }

                                // All done, start the upgrade, where we send the TFTP server ip to the device and the
                                // device downloads the files from us using the TFTP client to do the programming
                                if (bSuccess)
                                {
                                    OcfHostInterface.LogInfo(string.Format("Starting {0} upload to {1}:{2}, TFTP server ip: {3}",
                                        (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port, TftpServerHelper.ServerEndPoint.Address));
                                    // The device is sent the TFTP server endpoint and both file
                                    // names, and it fetches the files itself. Progress and
                                    // completion then arrive through OnSessionProgress and
                                    // OnSessionFinished.
                                    if (m_bootloaderAdapter != null)
                                    {
                                        bSuccess = m_bootloaderAdapter.Upgrade(TftpServerHelper.ServerEndPoint, HostOrIpAddress, m_bootImageFileName, m_linuxImageFileName);
                                        if (!bSuccess)
                                        {
                                            OcfHostInterface.LogError(string.Format("Bootloader command upgrade failed for {0}", HostOrIpAddress));
                                        }
                                    }
                                    else
                                    {
                                        OcfHostInterface.LogError(string.Format("Uploading could not be started for {0} on {1}:{2}.",
                                                 (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port));
                                    }
                                }
                                if (bSuccess)
                                {
                                    // From here, completion is detected through the AutoResetEvent
                                    // that OnSessionFinished signals for the Linux file.
                                    m_uploadState = UploadState.SendingData;
                                }
                                else
                                {
                                    // Any failure while preparing files or sending the upgrade
                                    // ends the upload. Finish then removes whichever file names
                                    // were built and releases the server if it was started.
                                    m_bFailed = true;
                                    m_uploadState = UploadState.Finished;
                                }
                            }
                            else
                            {
                                // Wait for idle or connected
                            }
                        }
                        else
                        {
                            OcfHostInterface.LogInfo(string.Format("Bootloader get status command failed for {0}, retry until timeout", HostOrIpAddress));
                        }
                    }
                    else
                    {
                        OcfHostInterface.LogInfo(string.Format("Bootloader connect command failed for {0}, retry until timeout", HostOrIpAddress));
                    }
                }
                else
                {
                    // This sleep spaces out the polls while waiting for discovery to change
                    // m_registrationType to the bootloader type.
                    Thread.Sleep(500);
                }
            }
            else
            {
                // After the reconnect budget runs out, the upload is marked failed but still goes
                // to Resetting. Reset sends reset commands only if the registration type is the
                // bootloader type, and finishes at once otherwise.
                m_bFailed = true;
                m_uploadState = UploadState.Resetting;
                OcfHostInterface.LogError(string.Format("Could not reconnect to upload {0} on {1}:{2}", (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port));
            }
        }

        /// <summary>
        /// Send the data to the device.
        /// </summary>
        private void SendData()
        {
            // Data can only be transferred on the bootloader path; any other registration type
            // fails the upload at once.
            if (FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
            {
                if (m_startTransferTime == 0)
                {
                    m_startTransferTime = m_timer.ElapsedMilliseconds;
                }
                // The 300000 ms transfer window restarts once when the upgrade is reissued after
                // expiry, because m_startTransferTime is set back to 0. A second expiry ends the
                // upload as failed.
                if (m_timer.ElapsedMilliseconds - m_startTransferTime <= 300000)
                {
                    // Each step blocks for up to 10000 ms on the event that OnSessionFinished sets
                    // for the Linux file. The AutoResetEvent resets after a successful wait, so
                    // each signal is consumed by exactly one step.
                    if (m_dataTransferFinished.WaitOne(10000))
                    {
                        // Success moves on to reading back the programming status. Any other
                        // finished state of the Linux transfer fails the upload.
                        if (m_dataTransferFinishedState == TftpFinishedEventArgs.TftpFinishedState.Success)
                        {
                            m_uploadState = UploadState.VerifyingData;
                            OcfHostInterface.LogInfo(string.Format("Sending data finished to upload {0} on {1}:{2}",
                                (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port));
                        }
                        else
                        {
                            m_bFailed = true;
                            m_uploadState = UploadState.Finished;
                            OcfHostInterface.LogError(string.Format("Sending data finished to upload {0} on {1}:{2} with error code {3}",
                                (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port, m_dataTransferFinishedState));
                        }
                    }
                    // The flag is set by the first progress report and is not cleared anywhere in
                    // this class, so this probe runs only until TFTP traffic starts. An Idle
                    // bootloader at that point means it is not fetching yet, and the upgrade
                    // command is sent again.
                    if (!m_bTftpTransferInProgress)
                    {
                        OcfHostInterface.LogWarning(string.Format("No TFTP traffic detected for {0}", HostOrIpAddress));
                        // Request the device status no TFTP traffic
                        if ((m_bootloaderAdapter != null) && m_bootloaderAdapter.Connect(HostOrIpAddress))
                        {
                            Cap7ZynqBootloaderProtocol.UpgradeStatus uStatus = Cap7ZynqBootloaderProtocol.UpgradeStatus.ProgUnknown;
                            Cap7ZynqBootloaderProtocol.NandType pageSize = Cap7ZynqBootloaderProtocol.NandType.None;
                            if (m_bootloaderAdapter.GetStatus(HostOrIpAddress, out uStatus, out pageSize))
                            {
                                OcfHostInterface.LogInfo(string.Format("Bootloader status (TFTP state)  {0}:{1}.", HostOrIpAddress, uStatus));
                                if (Cap7ZynqBootloaderProtocol.UpgradeStatus.Idle == uStatus)
                                {
                                    OcfHostInterface.LogInfo(string.Format("Retrying {0} upload to {1}:{2}, TFTP server ip: {3}",
                                        (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port, TftpServerHelper.ServerEndPoint.Address));
                                    if (!m_bootloaderAdapter.Upgrade(TftpServerHelper.ServerEndPoint, HostOrIpAddress, m_bootImageFileName, m_linuxImageFileName))
                                    {
                                        OcfHostInterface.LogError("Bootloader command upgrade failed");
                                        // Returning keeps the state at SendingData, so the next
                                        // step waits and probes again within the same window.
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                OcfHostInterface.LogInfo(string.Format("Bootloader get status command during TFTP failed, retry until timeout {0}", HostOrIpAddress));
                                // A failed status request is retried on the next step, still
                                // within the current transfer window.
                                return;
                            }
                        }
                    }
                }
                else if (m_bTransferRetried)
                {
                    // The second expiry of the window ends the upload as failed.
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                    OcfHostInterface.LogError(string.Format("TFTP transfer time has expired again for {0}, upload failed.", HostOrIpAddress));
                }
                else
                {
                    OcfHostInterface.LogInfo(string.Format("TFTP transfer time has expired for {0}, retry until timeout.", HostOrIpAddress));
                    // Here the upgrade is sent again whatever status the bootloader reports. If
                    // the adapter is missing or the bootloader cannot be reached,
                    // m_startTransferTime is not zeroed, so the next step still sees the window as
                    // expired and, with this flag set, fails the upload.
                    m_bTransferRetried = true;
                    if ((m_bootloaderAdapter != null) && m_bootloaderAdapter.Connect(HostOrIpAddress))
                    {
                        Cap7ZynqBootloaderProtocol.UpgradeStatus uStatus = Cap7ZynqBootloaderProtocol.UpgradeStatus.ProgUnknown;
                        Cap7ZynqBootloaderProtocol.NandType pageSize = Cap7ZynqBootloaderProtocol.NandType.None;
                        if (m_bootloaderAdapter.GetStatus(HostOrIpAddress, out uStatus, out pageSize))
                        {
                            OcfHostInterface.LogInfo(string.Format("Bootloader status (TFTP state)  {0}:{1}.", HostOrIpAddress, uStatus));
                            OcfHostInterface.LogInfo(string.Format("Retrying {0} upload to {1}:{2}, TFTP server ip: {3}",
                                (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port, TftpServerHelper.ServerEndPoint.Address));
                            m_startTransferTime = 0;
                            if (!m_bootloaderAdapter.Upgrade(TftpServerHelper.ServerEndPoint, HostOrIpAddress, m_bootImageFileName, m_linuxImageFileName))
                            {
                                OcfHostInterface.LogError(string.Format("Bootloader command upgrade failed for {0}", HostOrIpAddress));
                                return;
                            }
                        }
                        else
                        {
                            OcfHostInterface.LogInfo(string.Format("Bootloader get status command during TFTP failed, retry until timeout {0}", HostOrIpAddress));
                            return;
                        }
                    }
                }
            }
            else
            {
                OcfHostInterface.LogInfo(string.Format("Unexpected registration type {0} during WaitForReconnect {1}:{2}.", m_registrationType, HostOrIpAddress, Port));
                // The upload ends as failed when the registration type is no longer the bootloader
                // type during the transfer.
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
            }
        }

        /// <summary>
        /// Verifies that the data is received okay.
        /// </summary>
        private void VerifyData()
        {
            if (m_startVerifyTime == 0)
            {
                // The 60000 ms verify budget starts on the first step in this state.
                m_startVerifyTime = m_timer.ElapsedMilliseconds;
            }

            long verifyTime = m_timer.ElapsedMilliseconds - m_startVerifyTime;
            if (verifyTime <= VERIFY_TIME_OUT)
            {
                // Progress moves from 50 toward 60 over the verify budget; for example, 30000 ms
                // into it the calculator gets start 50, span 10, elapsed 30000 and limit 60000.
                NotifyUploadProgress(ProgressCalculator.CalculateAsymptoticProgress(VERIFY_PROGRESS_PERCENTAGE, RESET_PROGRESS_PERCENTAGE - VERIFY_PROGRESS_PERCENTAGE, verifyTime, VERIFY_TIME_OUT));
                // We can verify the data by reading out the progress
                if (FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    OcfHostInterface.LogInfo(string.Format("VerifyData {0}:{1}.", HostOrIpAddress, Port));

                    // Check that the Bootloader is present and connected
                    if (m_bootloaderAdapter != null)
                    {
                        if (m_bootloaderAdapter.Connect(HostOrIpAddress))
                        {
                            // The progress is set to 55 on every step in which the bootloader
                            // connect succeeds, replacing the value reported just above.
                            NotifyUploadProgress(BOOTLOADER_CONNECT_PROGRESS_PERCENTAGE);
                            Cap7ZynqBootloaderProtocol.UpgradeStatus uStatus = Cap7ZynqBootloaderProtocol.UpgradeStatus.ProgUnknown;
                            Cap7ZynqBootloaderProtocol.NandType pageSize = Cap7ZynqBootloaderProtocol.NandType.None;
                            if (m_bootloaderAdapter.GetStatus(HostOrIpAddress, out uStatus, out pageSize))
                            {
                                // ProgSucceeded moves on to Resetting, and ProgTimeout leaves the
                                // state unchanged to be polled again. Any other status, including
                                // Idle or ProgUnknown, ends the upload as failed.
                                if (Cap7ZynqBootloaderProtocol.UpgradeStatus.ProgSucceeded == uStatus)
                                {
                                    m_uploadState = UploadState.Resetting;
                                }
                                else
                                {
                                    if (Cap7ZynqBootloaderProtocol.UpgradeStatus.ProgTimeout != uStatus)
                                    {
                                        OcfHostInterface.LogInfo(string.Format("Programming failed, resetting device {0}:{1}.", HostOrIpAddress, Port));
                                        m_bFailed = true;
                                        m_uploadState = UploadState.Finished;
                                    }
                                    else
                                    {
                                        // Wait for timeout or succeeded
                                    }
                                }
                            }
                            else
                            {
                                // A failed status request leaves the state unchanged, and the
                                // request is repeated until the verify budget runs out.
                                OcfHostInterface.LogInfo(string.Format("Bootloader get status command failed, retry until timeout {0}", HostOrIpAddress));
                            }
                        }
                        else
                        {
                            OcfHostInterface.LogInfo(string.Format("Bootloader connect command failed, retry until timeout {0}", HostOrIpAddress));
                        }
                    }
                    else
                    {
                        // Without an adapter the status cannot be read, so the upload ends at
                        // once.
                        OcfHostInterface.LogError(string.Format("Unable to get bootloader status {0}:{1}.", HostOrIpAddress, Port));
                        m_bFailed = true;
                        m_uploadState = UploadState.Finished;
                    }
                }
                else
                {
                    OcfHostInterface.LogInfo(string.Format("Unexpected registration type {0} during VerifyData {1}:{2}.", m_registrationType, HostOrIpAddress, Port));
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                }
            }
            else
            {
                // The verify budget has run out without a ProgSucceeded status.
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError(string.Format("Could not reconnect after upload {0} during Verifying on {1}:{2}", (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port));
            }
        }

        /// <summary>
        /// Resets the device
        /// </summary>
        private void Reset()
        {
            // Reset is only possible through the bootloader protocol, so any other registration
            // type ends the upload.
            if (FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
            {
                OcfHostInterface.LogInfo(string.Format("Reset {0}:{1}.", HostOrIpAddress, Port));
                NotifyUploadProgress(RESET_PROGRESS_PERCENTAGE);
                bool bSuccess = true;
                if (m_bootloaderAdapter != null)
                {
                    const int retries = 3; // we need this retry as the device may still be busy processing a non-response message after our first UPDATE request when we send our RESET
                    // The loop stops at the first failed send, and bSuccess stays true only if all
                    // three Reset calls returned true. A fully successful pass therefore always
                    // sends three reset commands.
                    for (int i = 0; i < retries && bSuccess; i++)
                    {
                        bSuccess &= m_bootloaderAdapter.Reset(HostOrIpAddress);
                    }
                }
                else
                {
                    // Without an adapter no reset can be sent, and the failure branch below ends
                    // the upload.
                    bSuccess = false;
                }
                if (bSuccess)
                {
                    // m_startResetTime is not zeroed here, so if Reset is repeated after a
                    // ProgSucceeded status, the wait budget continues from the first reset.
                    m_uploadState = UploadState.WaitingForResetFinished;
                }
                else
                {
                    OcfHostInterface.LogInfo(string.Format("Unable to reset device {0}:{1}.", HostOrIpAddress, Port));
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                }
            }
            else
            {
                OcfHostInterface.LogInfo(string.Format("Unexpected registration type {0} during Reset {1}:{2}.", m_registrationType, HostOrIpAddress, Port));
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
            }
        }

        /// <summary>
        /// Wait until the uboot is running again
        /// </summary>
        private void WaitForResetFinished()
        {
            // Handle general time out
            if (m_startResetTime == 0)
            {
                // This wait starts counting on its first step and keeps counting across any Reset
                // retries.
                m_startResetTime = m_timer.ElapsedMilliseconds;
            }

            long waitResetTime = m_timer.ElapsedMilliseconds;
            // This wait uses the 150000 ms reconnect budget; RESET_TIME_OUT is applied later, to
            // the boot wait.
            if (waitResetTime - m_startResetTime <= RECONNECT_TIME_OUT)
            {
                // Progress moves from 65 toward 75 over that 150000 ms budget.
                NotifyUploadProgress(ProgressCalculator.CalculateAsymptoticProgress(WAIT_RESET_PROGRESS_PERCENTAGE, BOOTED_PROGRESS_PERCENTAGE - WAIT_RESET_PROGRESS_PERCENTAGE, (waitResetTime - m_startResetTime), RECONNECT_TIME_OUT));

                // Was in omneo mode?
                if (FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    OcfHostInterface.LogInfo(string.Format("WaitForResetFinished {0}:{1}.", HostOrIpAddress, Port));

                    // Check that the device is back again online
                    if (m_bootloaderAdapter != null)
                    {
                        if (m_bootloaderAdapter.Connect(HostOrIpAddress))
                        {
                            Cap7ZynqBootloaderProtocol.UpgradeStatus uStatus = Cap7ZynqBootloaderProtocol.UpgradeStatus.ProgUnknown;
                            Cap7ZynqBootloaderProtocol.NandType pageSize = Cap7ZynqBootloaderProtocol.NandType.None;
                            if (m_bootloaderAdapter.GetStatus(HostOrIpAddress, out uStatus, out pageSize))
                            {
                                OcfHostInterface.LogInfo(string.Format("Bootloader status {0}:{1}.", HostOrIpAddress, uStatus));
                                // Idle moves on to Booting and reports 75 percent. ProgSucceeded,
                                // the status seen before the reset, sends Reset again. Any other
                                // status leaves the state unchanged until the next poll.
                                if (Cap7ZynqBootloaderProtocol.UpgradeStatus.Idle == uStatus)
                                {
                                    m_uploadState = UploadState.Booting;
                                    NotifyUploadProgress(BOOTED_PROGRESS_PERCENTAGE);
                                }
                                else if (Cap7ZynqBootloaderProtocol.UpgradeStatus.ProgSucceeded == uStatus)
                                {
                                    OcfHostInterface.LogInfo(string.Format("Reset command not received by device, retry resetting {0}:{1}.", HostOrIpAddress, Port));
                                    m_uploadState = UploadState.Resetting;
                                }
                                else
                                {
                                    // Wait for reset
                                }
                            }
                            else
                            {
                                OcfHostInterface.LogInfo(string.Format("Bootloader get status command failed, retry until timeout {0}", HostOrIpAddress));
                            }
                        }
                        else
                        {
                            OcfHostInterface.LogInfo(string.Format("Bootloader connect command failed, retry until timeout {0}", HostOrIpAddress));
                        }
                    }
                    else
                    {
                        // Without an adapter the device status cannot be read, so the upload ends
                        // as failed.
                        OcfHostInterface.LogInfo(string.Format("Unable to get device status {0}:{1}.", HostOrIpAddress, Port));
                        m_bFailed = true;
                        m_uploadState = UploadState.Finished;
                    }
                }
                else
                {
                    // A non-bootloader registration type only logs here. The state waits until
                    // discovery changes the type, or until the budget runs out.
                    OcfHostInterface.LogInfo(string.Format("Wait for reconnect registration type {0} during WaitForReconnect {1}:{2}.", m_registrationType, HostOrIpAddress, Port));
                }
            }
            else
            {
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError(string.Format("Could not reconnect to upload {0} on {1}:{2}", (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port));
            }
        }

        /// <summary>
        /// Boots the device
        /// </summary>
        private void Boot()
        {
            // Like Reset, booting is only possible through the bootloader protocol.
            if (FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
            {
                OcfHostInterface.LogInfo(string.Format("Boot {0}:{1}.", HostOrIpAddress, Port));
                bool bSuccess = true;
                if (m_bootloaderAdapter != null)
                {
                    const int retries = 3; // we need this retry as the device may still be busy processing a non-response message after our previous UDP reset message when we send our boot request
                    // The three Boot commands follow the same rule as the Reset loop: all three
                    // must report success, otherwise the upload fails.
                    for (int i = 0; i < retries && bSuccess; i++)
                    {
                        bSuccess &= m_bootloaderAdapter.Boot(HostOrIpAddress);
                    }
                }
                else
                {
                    bSuccess = false;
                }
                if (bSuccess)
                {
                    // WaitForBootFinished keeps polling until the application is seen again over
                    // OCA, or until the boot budget runs out.
                    m_uploadState = UploadState.WaitingForBootFinished;
                }
                else
                {
                    OcfHostInterface.LogInfo(string.Format("Bootloader boot command failed. {0}", HostOrIpAddress));
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                }
            }
            else
            {
                OcfHostInterface.LogInfo(string.Format("Unexpected registration type {0} during Reset {1}:{2}.", m_registrationType, HostOrIpAddress, Port));
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
            }
        }

        /// <summary>
        /// Wait until the application is running again
        /// </summary>
        private void WaitForBootFinished()
        {
            // Handle general time out
            if (m_startBootTime == 0)
            {
                // The 180000 ms boot budget starts here. It is restarted when an Idle status sends
                // Boot again.
                m_startBootTime = m_timer.ElapsedMilliseconds;
            }

            long bootTime = m_timer.ElapsedMilliseconds - m_startBootTime;
            if (bootTime <= RESET_TIME_OUT)
            {
                // Progress moves from 85 toward 95 over the boot budget; for example, 90000 ms
                // into it the calculator gets start 85, span 10, elapsed 90000 and limit 180000.
                NotifyUploadProgress(ProgressCalculator.CalculateAsymptoticProgress(WAIT_BOOT_PROGRESS_PERCENTAGE, BOOT_FINISHED_PROGRESS_PERCENTAGE - WAIT_BOOT_PROGRESS_PERCENTAGE, bootTime, RESET_TIME_OUT));
                // Was doing OCA upload?
                if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase)
                    || FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    // Once discovery reports an OCA registration type again, each step opens a
                    // fresh session and accepts the device only if it reports Initializing,
                    // Operational or Disabled.
                    OcfHostInterface.LogInfo(string.Format("Trying to make a new {0} connection to {1}:{2}", Secure ? "secure" : "insecure", HostOrIpAddress, Port));
                    if (m_firmwareUploadManager != null)
                    {
                        OmneoServiceBrowser serviceBrowser = m_firmwareUploadManager.GetServiceBrowser(m_registrationType, m_domainName) as OmneoServiceBrowser;
                        // The PSK identity is read from the manager again here instead of using
                        // the value captured in the Idle step.
                        string pskIdentity = m_firmwareUploadManager.PskIdentity;
                        m_ocaSessionID = m_firmwareUploadManager.Connect(
                            HostOrIpAddress, Port, SocketNetworkProtocolType.Tcp,
                            serviceBrowser,
                            HostOrIpAddress, Secure, pskIdentity);
                        OcaSessionID sessionId = m_ocaSessionID;
                        if (OcaSessionID.Invalid != sessionId)
                        {
                            OcfHostInterface.LogInfo(string.Format("Connected to {0}:{1} after reset (session = {2})", HostOrIpAddress, Port, sessionId));
                            using (OcaDeviceManagerProxy deviceManager = new OcaDeviceManagerProxy(m_firmwareUploadManager.CommandHandlerController, sessionId))
                            {
                                OcaStatus result = deviceManager.GetState(out OcaDeviceState deviceState);
                                // HasFlag accepts a state value that contains any of the three
                                // flags, even if other flags are also set.
                                if ((OcaStatus.OK == result)
                                    && (deviceState.HasFlag(OcaDeviceState.Initializing) || deviceState.HasFlag(OcaDeviceState.Operational) || deviceState.HasFlag(OcaDeviceState.Disabled)))
                                {
                                    m_uploadState = UploadState.Finished;
                                    OcfHostInterface.LogInfo(string.Format("Device on {0}:{1} restarted correctly", HostOrIpAddress, Port));
                                }
                                else if (OcaStatus.ProcessingFailed != result)
                                {
                                    // A ProcessingFailed status leaves the state unchanged, so the
                                    // check repeats on the next step. Any other non-OK status, or
                                    // an OK status with none of the three flags, ends the upload
                                    // as failed.
                                    m_bFailed = true;
                                    m_uploadState = UploadState.Finished;
                                    OcfHostInterface.LogError(string.Format("Device on {0}:{1} did not start correctly. State request return code {2} and state {3}", HostOrIpAddress, Port, result, deviceState));
                                }
                            }

                            // The session is disconnected after every check, whether the upload
                            // finished or will retry, so each retry starts from a new connection.
                            m_firmwareUploadManager.CommandHandlerController?.Disconnect(m_ocaSessionID);
                            OcfHostInterface.LogInfo(string.Format("Disonnected from device on {0}:{1} (session = {2})", HostOrIpAddress, Port, m_ocaSessionID));
                            m_ocaSessionID = OcaSessionID.Invalid;
                        }
                        else if (m_firmwareUploadManager.GetDevicePort(m_hostOrIpAddress) != Port)
                        {
                            // When no session was made and the manager records a different port,
                            // that port is adopted for the next attempt.
                            UInt16 port = m_firmwareUploadManager.GetDevicePort(m_hostOrIpAddress);
                            OcfHostInterface.LogInfo(string.Format("Device {0} detected a port change from port {1} to port {2}", HostOrIpAddress, Port, port));
                            Port = port;
                        }
                    }
                    else
                    {
                        OcfHostInterface.LogError("No upload manager available");
                    }
                }
                else if (FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    // After the first 2000 ms of the boot wait, the cached type is cleared and the
                    // manager is asked to reconfirm the bootloader service. The empty type then
                    // falls into the last branch, which sleeps until discovery sets a new type.
                    if (bootTime > RESET_RECONFIRM_DELAY)
                    {
                        OcfHostInterface.LogInfo(string.Format("Reconfirm {0} {1} during WaitForResetFinished", HostOrIpAddress, FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT));
                        m_registrationType = string.Empty;
                        m_firmwareUploadManager?.ReconfirmService(HostOrIpAddress, FirmwareUploadManagerHelpers.REG_TYPE_OMNEO_UPDT, m_domainName);
                    }
                    else if (m_bootloaderAdapter != null)
                    {
                        if (m_bootloaderAdapter.Connect(HostOrIpAddress))
                        {
                            Cap7ZynqBootloaderProtocol.UpgradeStatus uStatus = Cap7ZynqBootloaderProtocol.UpgradeStatus.ProgUnknown;
                            Cap7ZynqBootloaderProtocol.NandType pageSize = Cap7ZynqBootloaderProtocol.NandType.None;
                            if (m_bootloaderAdapter.GetStatus(HostOrIpAddress, out uStatus, out pageSize))
                            {
                                OcfHostInterface.LogInfo(string.Format("Bootloader status {0}:{1}.", HostOrIpAddress, uStatus));
                                // During the first 2000 ms the bootloader is still polled. An Idle
                                // status here leads to Boot being sent again.
                                if (Cap7ZynqBootloaderProtocol.UpgradeStatus.Idle == uStatus)
                                {
                                    OcfHostInterface.LogInfo(string.Format("Boot command not received by device, retry resetting {0}:{1}.", HostOrIpAddress, Port));
                                    // Zeroing the start time restarts both the boot budget and the
                                    // 2000 ms window for the new Boot attempt.
                                    m_startBootTime = 0; m_uploadState = UploadState.Booting;
                                }
                            }
                            else
                            {
                                OcfHostInterface.LogInfo(string.Format("Waiting for {0} bootloader to respond, retry until timeout", HostOrIpAddress));
                            }
                        }
                        else
                        {
                            OcfHostInterface.LogInfo(string.Format("Waiting for {0} bootloader to connect, retry until timeout", HostOrIpAddress));
                        }
                    }
                    else
                    {
                        OcfHostInterface.LogInfo(string.Format("Unable to get device status {0}:{1}.", HostOrIpAddress, Port));
                        m_bFailed = true;
                        m_uploadState = UploadState.Finished;
                    }
                    // This sleep spaces out the polls on the bootloader path, whatever branch ran
                    // above.
                    Thread.Sleep(500);
                }
                else
                {
                    // An empty type means the registration was cleared by the reconfirm above, so
                    // the step only waits. Any other unknown type ends the upload as failed.
                    if (!string.IsNullOrEmpty(m_registrationType))
                    {
                        m_bFailed = true;
                        m_uploadState = UploadState.Finished;
                        OcfHostInterface.LogError(string.Format("Unknown registration type {0} during WaitForResetFinished on {1}:{2}", m_registrationType, HostOrIpAddress, Port));
                    }
                    else
                    {
                        Thread.Sleep(500);
                    }
                }
            }
            else
            {
                // The boot budget ran out before the device was accepted, so the upload ends as
                // failed.
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError(string.Format("Could not reconnect after upload {0} during WaitForResetFinished on {1}:{2}", (Ixdalin.Omneo.DataTypes.OmneoComponent)(ushort)ComponentType, HostOrIpAddress, Port));
            }
        }

        /// <summary>
        /// Terminate the upload.
        /// </summary>
        private void Finish()
        {
            if (m_bootloaderAdapter != null)
            {
                // The adapter is torn down and cleared, so a later Dispose finds nothing left to
                // release.
                m_bootloaderAdapter.Teardown();
                m_bootloaderAdapter = null;
            }

            // File names exist only if WaitForReconnect got as far as building them. Each name
            // that was built is passed to RemoveData.
            if (m_bootImageFileName != null)
            {
                TftpServerHelper.RemoveData(m_bootImageFileName);
                OcfHostInterface.LogInfo(string.Format("Removed file '{0}' from TFTP server", m_bootImageFileName));
            }
            if (m_linuxImageFileName != null)
            {
                TftpServerHelper.RemoveData(m_linuxImageFileName);
                OcfHostInterface.LogInfo(string.Format("Removed file '{0}' from TFTP server", m_linuxImageFileName));
            }

            // The handlers are detached and the server released only when StartUsingServer
            // succeeded for this uploader, which balances that start call.
            if (m_bTftpServerInUse)
            {
                TftpServerHelper.SessionFinished -= OnSessionFinished;
                TftpServerHelper.SessionProgress -= OnSessionProgress;
                TftpServerHelper.StopUsingServer();
            }

            // A successful run raises Finished and then 100 percent. A failed run raises only
            // Failed.
            if (m_bFailed)
            {
                NotifyUploadStatus(FirmwareUploadStatus.Failed);
            }
            else
            {
                NotifyUploadStatus(FirmwareUploadStatus.Finished);
                NotifyUploadProgress(FINISHED_PROGRESS_PERCENTAGE);
            }
        }

        /// <summary>
        /// Notifies listeners that the upload status is changed.
        /// </summary>
        /// <param name="status">The new status</param>
        private void NotifyUploadStatus(FirmwareUploadStatus status)
        {
            // Handlers run synchronously on the thread that raises the event. With no subscribers
            // the null-conditional invoke does nothing.
            this.UploadStatus?.Invoke(this, new UploadEventArgs(ComponentType, HostOrIpAddress, Port, status));
        }

        /// <summary>
        /// Notifies listeners that the upload progress is changed.
        /// </summary>
        /// <param name="progress">The new upload progress</param>
        private void NotifyUploadProgress(double progress)
        {
            // Step methods and the TFTP progress callback both report through this method, so
            // handlers may receive values from either source.
            this.UploadProgress?.Invoke(this, new ProgressEventArgs(ComponentType, HostOrIpAddress, Port, progress));
        }

        /// <summary>
        /// Method to handle the response received
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnResponseReceived(object sender, ResponseReceivedEventArgs e)
        {
            // Add the handle to the list of handled responses.
            lock (m_receivedResponses)
            {
                // Access to the list is serialised by locking on the list instance itself.
                m_receivedResponses.Add((uint)e.Handle);
            }
        }

        /// <summary>
        /// Checks if the discovered equipment corresponds to the one used
        /// for this uploader.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        private void OnDeviceDiscovered(object sender, DiscoveredDeviceEventArgs e)
        {
            if (!Disposed)
            {
                // Events reporting an addition are always considered. Events with Added false are
                // considered only while the upload is in WaitingForResetFinished; after dispose,
                // no event is handled.
                if (e.Added || m_uploadState == UploadState.WaitingForResetFinished)
                {
                    // Only events whose host name equals HostOrIpAddress, ignoring case, change
                    // this uploader's port or registration type.
                    if (e.HostName.Equals(HostOrIpAddress, StringComparison.OrdinalIgnoreCase))
                    {
                        OcfHostInterface.LogInfo(string.Format("OnDeviceDiscovered {0} to {1} for {2} ({3}) {4}:{5}",
                            m_registrationType, e.RegistrationType, e.HostIpAddress, HostOrIpAddress, e.HostName, e.Port));
                        UInt16 port = e.Port;
                        // For a secure upload, an announced insecure service port is mapped to the
                        // secure port before comparing; for example an Ocasp announcement becomes
                        // OcaspSec, so Port is not switched to the insecure port.
                        if ((((UInt16)OcaServicePort.Ocasp) == port) && m_secure)
                        {
                            port = (UInt16)OcaServicePort.OcaspSec;
                        }
                        if (port != Port)
                        {
                            OcfHostInterface.LogInfo(string.Format("Port changed for {0} ({1}) from {2} to {3}", e.HostIpAddress, HostOrIpAddress, Port, port));
                            Port = port;
                        }
                        // This change moves the steps between paths: the bootloader type lets
                        // WaitForReconnect send files, and an OCA type lets WaitForBootFinished
                        // reconnect.
                        if (m_registrationType != e.RegistrationType)
                        {
                            OcfHostInterface.LogInfo(string.Format("Registration type changed from {0} to {1} for {2} ({3}) {4}:{5}",
                                    m_registrationType, e.RegistrationType, e.HostIpAddress, HostOrIpAddress, e.HostName, e.Port));
                            m_registrationType = e.RegistrationType;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to handle an OCA connection lost.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        private void OnOcaConnectionLost(object sender, ConnectionLostEventArgs e)
        {
            // Only the current session is handled. Marking it invalid ends WaitForDisconnect early
            // and makes Start stop instead of sending commands.
            if (m_ocaSessionID == e.SessionID)
            {
                OcfHostInterface.LogInfo(string.Format("OCA connection lost for {0}:{1} (session = {2})", HostOrIpAddress, Port, m_ocaSessionID));
                if (m_firmwareUploadManager != null)
                {
                    // Disconnecting through the controller releases the session there as well,
                    // before the local ID is cleared.
                    m_firmwareUploadManager.CommandHandlerController?.Disconnect(m_ocaSessionID);
                }
                else
                {
                    OcfHostInterface.LogWarning("Firmware Upload Manager not set, so disconnect not executed");
                }
                m_ocaSessionID = OcaSessionID.Invalid;
            }
        }

        /// <summary>
        /// Receive the progress of the session.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">The report.</param>
        private void OnSessionProgress(object sender, TftpProgressEventArgs e)
        {
            // The first progress report for any file marks TFTP traffic as started, which stops
            // the status probe and upgrade retry in SendData.
            if (!m_bTftpTransferInProgress)
            {
                m_bTftpTransferInProgress = true;
            }
            if (e.FileName.Equals(m_bootImageFileName, StringComparison.Ordinal))
            {
                // Boot-file progress is passed to CalculateProgress with 25, 5 and 100, and
                // Linux-file progress with 30, 20 and 100. Reports for other file names only set
                // the traffic flag.
                NotifyUploadProgress(ProgressCalculator.CalculateProgress(TFTP_PROGRESS_PERCENTAGE, START_PROGRESS_PERCENTAGE, e.Progress, FINISHED_PROGRESS_PERCENTAGE));
            }
            else
            {
                if (e.FileName.Equals(m_linuxImageFileName, StringComparison.Ordinal))
                {
                    NotifyUploadProgress(ProgressCalculator.CalculateProgress(UBOOT_PROGRESS_PERCENTAGE, BOOTLOADER_PROGRESS_PERCENTAGE, e.Progress, FINISHED_PROGRESS_PERCENTAGE));
                }
            }
        }

        /// <summary>
        /// This method is called when the data transfer by the TFTP server is finished.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The reason why the transfer is finished.</param>
        private void OnSessionFinished(object sender, TftpFinishedEventArgs e)
        {
            OcfHostInterface.LogInfo(string.Format("The data transfer finished {0}", e.FileName));
            // Only watch for the linux file, it is the important one
            if (!e.FileName.Equals(m_bootImageFileName, StringComparison.Ordinal))
            {
                // Only the end of the Linux file signals SendData. The end of the boot file, or of
                // any other file name, is only logged.
                if (e.FileName.Equals(m_linuxImageFileName, StringComparison.Ordinal))
                {
                    // The finished state is written before Set, so the step that wakes up reads
                    // the result of this transfer.
                    m_dataTransferFinishedState = e.State;
                    // If the event cannot be set, SendData does not wake for this transfer and
                    // relies on its transfer window.
                    if (m_dataTransferFinished.Set() == false)
                    {
                        OcfHostInterface.LogInfo(string.Format("The data transfer finished event could not be signalled {0}", HostOrIpAddress));
                    }
                }
            }
        }

        #endregion // Private

        #region Enumerations

        /// <summary>
        /// The state of the uploader.
        /// </summary>
        private enum UploadState
        {
            /// <summary>
            /// The normal run follows this order, but some states step back:
            /// WaitingForResetFinished can return to Resetting and WaitingForBootFinished to
            /// Booting. Failures in Start and WaitForReconnect jump ahead to Resetting.
            /// </summary>
            Idle,                       // Uploader is idle
            CheckParameters,            // Check the uploaded data and input arguments.
            Connecting,                 // Connect to the device, via Messenger or directly
            Starting,                   // Start the upload, when connected
            WaitingForDisconnect,       // Wait until we are disconnected because of starting new upload.
            WaitingForReconnect,        // Wait until the device reconnects with the bootloader
            SendingData,                // Send the firmware image to the device
            VerifyingData,              // Verify the data was written correctly
            Resetting,                  // Resetting the device
            WaitingForResetFinished,    // Wait until the device has rebooted
            Booting,                    // Start the uboot
            WaitingForBootFinished,     // Wait until we are connected again after rebooting
            /// <summary>
            /// Finished is the only state in which ExecuteUploadStep returns false.
            /// </summary>
            Finished,                   // The upload is finished
        }

        #endregion // Enumerations

        #region Fields

        /// <summary>
        /// True if the target is capable of IP_V6; else false
        /// </summary>
        private bool m_useIpV6 = false;

        /// <summary>
        /// The host name or ip address of the destination.
        /// </summary>
        private string m_hostOrIpAddress;

        /// <summary>
        /// The MAC address of the target
        /// </summary>
        private string m_macAddress;

        /// <summary>
        /// The target port number
        /// </summary>
        private int m_port;

        /// <summary>
        /// The our local ip address
        /// </summary>
        private IPAddress m_localIPAddress;

        /// <summary>
        /// If secure communication is done. True if secure, else false.
        /// </summary>
        private bool m_secure;

        /// <summary>
        /// The firmware data
        /// </summary>
        private byte[] m_imageData;

        /// <summary>
        /// The state of the upload
        /// </summary>
        private UploadState m_uploadState = UploadState.Idle;

        /// <summary>
        /// The session id of the OCA communication
        /// </summary>
        private OcaSessionID m_ocaSessionID = OcaSessionID.Invalid;

        /// <summary>
        /// The name of the boot upload file
        /// </summary>
        private string m_bootImageFileName;

        /// <summary>
        /// The name of the linux upload file
        /// </summary>
        private string m_linuxImageFileName;

        /// <summary>
        /// Holds if the TFTP server is being used by this uploader
        /// </summary>
        private bool m_bTftpServerInUse = false;

        /// <summary>
        /// The state in which the data transfer is finished
        /// </summary>
        private TftpFinishedEventArgs.TftpFinishedState m_dataTransferFinishedState = TftpFinishedEventArgs.TftpFinishedState.Success;

        /// <summary>
        /// Holds that a TFTP session is running
        /// </summary>
        private bool m_bTftpTransferInProgress = false;

        /// <summary>
        /// Boot image file name extension
        /// </summary>
        private const string BOOT_IMAGE_FILE_NAME_EXTENSION = ".bin";

        /// <summary>
        /// Linux image file name extension
        /// </summary>
        private const string LINUX_IMAGE_FILE_NAME_EXTENSION = ".ubi";

        /// <summary>
        /// The start time of the connection time out.
        /// </summary>
        private long m_startInitialConnectTime = 0;

        /// <summary>
        /// The start time of the disconnecting time-out.
        /// </summary>
        private long m_startDisconnectTime = 0;

        /// <summary>
        /// The start time of the reconnect time out.
        /// </summary>
        private long m_startReconnectTime = 0;

        /// <summary>
        /// The start time of the reset time out.
        /// </summary>
        private long m_startResetTime = 0;

        /// <summary>
        /// The start time of the verify time out.
        /// </summary>
        private long m_startVerifyTime = 0;

        /// <summary>
        /// The start time of the boot time out.
        /// </summary>
        private long m_startBootTime = 0;

        /// <summary>
        /// True if the upload has failed; else false.
        /// </summary>
        private bool m_bFailed = false;

        /// <summary>
        /// The start time of the data transfer
        /// </summary>
        private long m_startTransferTime = 0;

        /// <summary>
        /// True once the transfer window has expired and the upgrade has been retried.
        /// </summary>
        private bool m_bTransferRetried = false;

        /// <summary>
        /// Boot binary index
        /// </summary>
        private const int BINARY_INDEX_BOOT = 0;

        /// <summary>
        /// Linux 2K binary index
        /// </summary>
        private const int BINARY_INDEX_LINUX_2K = 1;

        /// <summary>
        /// Linux 4K binary index
        /// </summary>
        private const int BINARY_INDEX_LINUX_4K = 2;

        /// <summary>
        /// Gets the binary header info "CAP7" will be the first 4 bytes of the bytestream
        /// </summary>
        private readonly byte[] BINARY_HEADER =
        {
            (byte)'C', (byte)'A', (byte)'P', (byte)'7'
        };

        /// <summary>
        /// The registration type for the device when resolved.
        /// </summary>
        private string m_registrationType;

        /// <summary>
        /// The generic domain name
        /// </summary>
        private string m_domainName;

        /// <summary>
        /// Used to signal from the TFTP server callback that all data was transferred
        /// </summary>
        private readonly AutoResetEvent m_dataTransferFinished = new AutoResetEvent(false);

        /// <summary>
        /// List of responses already processed, to allow identification of untimely responses.
        /// </summary>
        private readonly List<uint> m_receivedResponses = new List<uint>();

        /// <summary>
        /// the firmware upload manager.
        /// </summary>
        private IFirmwareUploadManager m_firmwareUploadManager;

        #region ProgressNotification

        /// <summary>
        /// The percentage between a (sub)progress notification.
        /// </summary>
        private const byte PROGRESS_INTERVAL_PERCENTAGE = 5;

        #endregion // ProgressNotification

        /// <summary>
        /// The Psk to be used.
        /// </summary>
        private string m_pskIdentity;

        /// <summary>
        /// Bootloader communication.
        /// </summary>
        private Cap7ZynqBootloaderProtocol m_bootloaderAdapter = null;

        /// <summary>
        /// Stopwatch used for time-outs.
        /// </summary>
        private Stopwatch m_timer = null;
    }

    #endregion // Fields
}
