using Ixdalin.CAP.OCP;
using Ixdalin.CAP.OCP.Data;
using Ixdalin.CAP.OCP.IBonjourServices;
using Ixdalin.CAP.OCP.Proxies;
using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.FirmwareUploadTool.Upload.Cap7Zynq;
using Ixdalin.Omneo.Helpers;
using Ixdalin.Omneo.Helpers.Tftp;
using Ixdalin.Omneo.HostInterface.Interfaces;
using Oca.HostInterface.Interfaces;
using Oca.Occ.ControlClasses;
using Oca.Occ.ControlClasses.Agents;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.EventSubscription;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Management;
using Oca.Occ.DataTypes.Network;
using Oca.Occ.Proxies;
using Oca.Occ.Proxies.Events;
using Oca.Occ.Proxies.Managers;
using Oca.Occ.Proxies.Managers.Events;
using Oca.Ocf.Interfaces;
using Oca.Ocp1;
using System;
using System.Diagnostics;
using System.Net;
using System.Threading;
using static Ixdalin.Omneo.Helpers.ProgressCalculator;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload.FpgaMicroBlaze
{
    /// <summary>
    /// Firmware uploader for the RmxA devices
    /// </summary>
    public abstract class FpgaMicroBlazeUploader : BaseClass, IFirmwareImageUploader, IFirmwareUploadManagerUser
    {
        #region Private Constants

        /// <summary>
        /// Name of this type of object
        /// </summary>
        private const String OBJECT_NAME = nameof(FpgaMicroBlazeUploader);

        /// <summary>
        /// File name extension for the uploaded RmxA image
        /// </summary>
        private const String IMAGE_FILE_NAME_EXTENSION = ".dnt";

        /// <summary>
        /// Progress of uploading by datatransport mechanism
        /// </summary>
        private const Double DATA_TRANSPORT_PROGRESS_PART = 30;

        /// <summary>
        /// Maximum time to wait for a state updating changed (ms)
        /// </summary>
        private const Int32 WAIT_UPDATING_TIME_OUT = 30 * 1000; // [ms]

        /// <summary>
        /// Maximum time to wait for a state changed to operational after upload (ms)
        /// </summary>
        private const Int32 WAIT_OPERATIONAL_TIME_OUT = 5 * 60 * 1000; // [ms]

        /// <summary>
        /// A progress change event is accompanied by a new status text immediately,
        /// when a the progress changes we do not want to notify the status too many times
        /// the method WaitForStateOperational is executed this interval to notify the progress
        /// </summary>
        private const byte PROGRESS_INTERVAL_PERCENTAGE = 5;

        #endregion Private Constants
        #region Private Enumerations

        /// <summary>
        /// State for firmware upload
        /// </summary>
        private enum UploadState
        {
            /// <summary>
            /// Idle processing
            /// </summary>
            Idle,
            /// <summary>
            /// Connecting to unit
            /// </summary>
            Connecting,
            /// <summary>
            /// Starting upload
            /// </summary>
            Starting,
            /// <summary>
            /// Waiting for state updating
            /// </summary>
            WaitingForStateUpdating,
            /// <summary>
            /// Waiting for all data sent to device
            /// </summary>
            WaitingForAllDataSent,
            /// <summary>
            /// Waiting for state operational after data transmitted
            /// </summary>
            WaitingForStateOperational,
            /// <summary>
            /// Upload finished
            /// </summary>
            Finished
        };

        #endregion Private Enumerations
        #region Private Fields

        /// <summary>
        /// Base image file name, will be extended with specific value 
        /// </summary>
        private readonly String m_baseImageFileName;

        /// <summary>
        /// Use IP-V6 protocol
        /// </summary>
        private Boolean m_useIpV6;

        /// <summary>
        /// IP-address or host-name to connect to
        /// </summary>
        private String m_hostOrIpAddress;

        /// <summary>
        /// Port number to connect to
        /// </summary>
        private Int32 m_port;

        /// <summary>
        /// IP-address to be used locally
        /// </summary>
        private IPAddress m_localIPAddress;

        /// <summary>
        /// Secure connection
        /// </summary>
        private Boolean m_secure;

        /// <summary>
        /// Data for upload
        /// </summary>
        private Byte[] m_data;

        /// <summary>
        /// State of upload processing
        /// </summary>
        private UploadState m_uploadState;

        /// <summary>
        ///  Whether to use a shared TFTP server.
        /// </summary>
        private Boolean m_bTftpServerInUse;
        /// <summary>
        /// OCP Session ID
        /// </summary>
        private SessionID m_ocpSessionID;

        /// <summary>
        /// OCA Session ID
        /// </summary>
        private OcaSessionID m_ocaSessionID;

        /// <summary>
        /// Image filename
        /// </summary>
        private String m_imageFileName;

        /// <summary>
        /// Event signalling data transfer is ready, with success or not
        /// </summary>
        private readonly AutoResetEvent m_dataTransferFinished;

        /// <summary>
        /// State when TFTP transfer is finished
        /// </summary>
        private TftpFinishedEventArgs.TftpFinishedState m_dataTransferFinishedState;

        /// <summary>
        /// Proxy used to obtain the device manager's state with OCP
        /// </summary>
        private OcpDeviceManagerProxy m_ocpDeviceManagerProxy;

        /// <summary>
        /// Proxy used to control upload process with OCP
        /// </summary>
        private OcpFirmwareManagerProxy m_ocpFirmwareManagerProxy;

        /// <summary>
        /// Proxy used to obtain the device manager's state with OCA
        /// </summary>
        private OcaDeviceManagerProxy m_ocaDeviceManagerProxy;

        /// <summary>
        /// Proxy used to control upload process with OCA
        /// </summary>
        private OcaFirmwareManagerProxy m_ocaFirmwareManagerProxy;

        /// <summary>
        /// Proxy used to subscript to device manager state changes with OCA
        /// </summary>
        private OcaSubscriptionManagerProxy m_ocaSubscriptionManagerProxy;

        /// <summary>
        /// Time for timeout on waiting for state updating (ms)
        /// </summary>
        private Int64 m_startWaitUpdatingTime;

        /// <summary>
        /// Time for timeout on waiting for data transfer (ms)
        /// </summary>
        private Int64 m_startTransferTime;

        /// <summary>
        /// The upload failed
        /// </summary>
        private Boolean m_bFailed;

        /// <summary>
        /// Device falls into failsafe mode during upload
        /// </summary>
        private Boolean m_bFailSafe;

        /// <summary>
        /// Trust in state change event from embedded device is given
        /// </summary>
        private Boolean m_bTrustEvents;

        /// <summary>
        /// Timestamp when a command was send
        /// </summary>
        private Int64 m_startCommandTime;

        /// <summary>
        /// OCP command handle used to match the response
        /// </summary>
        private UInt32 m_ocpCommandHandle;

        /// <summary>
        /// List of received OCP responses, to check some were received before the upload is finished
        /// </summary>
        private readonly System.Collections.Generic.List<UInt32> m_receivedOcpResponses;

        /// <summary>
        /// OCA command handle used to match the response
        /// </summary>
        private OcaUint32 m_ocaCommandHandle;

        /// <summary>
        /// List of received OCA responses, to check some were received before the upload is finished
        /// </summary>
        private readonly System.Collections.Generic.List<OcaUint32> m_receivedOcaResponses;

        /// <summary>
        /// Registration/Protocol type
        /// </summary>
        private String m_registrationType;

        /// <summary>
        /// Service domain name
        /// </summary>
        private String m_domainName;

        /// <summary>
        /// Firmware Upload Manager object
        /// </summary>
        private IFirmwareUploadManager m_firmwareUploadManager;

        /// <summary>
        /// OCP Device State, kept up to date with state changed events
        /// </summary>
        private OcpDeviceState m_ocpDeviceState;

        /// <summary>
        /// OCA Device State, kept up to date with state changed events
        /// </summary>
        private OcaDeviceState m_ocaDeviceState;

        /// <summary>
        /// Connect retry count
        /// </summary>
        private Int32 m_connectRetry;

        /// <summary>
        /// Maximum number of times to retry initial connection
        /// </summary>
        private const Int32 MAX_RETRIES_CONNECT = 5;

        /// <summary>
        /// A timer to be used in the processes
        /// </summary>
        private Stopwatch m_timer;

        /// <summary>
        /// OcaDeviceManagerEventHandler, implements a trap for device state change events for OCA
        /// </summary>
        private OcaDeviceManagerEventHandler m_ocaDeviceManagerEventHandler;

        /// <summary>
        /// OCA event we are subscribed for
        /// </summary>
        private OcaEvent m_ocaEvent;

        /// <summary>
        /// OCA method (trap) triggered by the event
        /// </summary>
        private OcaMethod m_method;

        #endregion
        #region Properties

        /// <summary>
        /// The component type
        /// </summary>
        public abstract OcpComponent ComponentType { get; }

        #endregion
        #region C-Tor
		 
        /// <summary>
        /// Initialise a new instance of this class
        /// </summary>
        /// <param name="baseImageFileName">Base image file name used to upload the image</param>
        protected FpgaMicroBlazeUploader(String baseImageFileName)
        {
            m_baseImageFileName = baseImageFileName;
            m_dataTransferFinished = new AutoResetEvent(false);
            m_receivedOcpResponses = new System.Collections.Generic.List<uint>();
            m_receivedOcaResponses = new System.Collections.Generic.List<OcaUint32>();
        }

        #endregion C-Tor
        #region Events
		 
        /// <summary>
        /// Upload status notification event
        /// </summary>
        public event EventHandler<UploadEventArgs> UploadStatus;

        /// <summary>
        /// Upload progress notification event
        /// </summary>
        public event EventHandler<ProgressEventArgs> UploadProgress;

        #endregion Events
        #region Public Constants

        /// <summary>
        /// The number of concurrent uploads possible
        /// </summary>
        public Int32 MaximumConcurrentUploads
        {
            get
            {
                if (Disposed)
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }
                // Up to 50 uploads may run at once. Each one serves a differently named file from
                // the same TFTP server.
                return 50;
            }
        }

        #endregion Public Constants
        #region Public Properties

        /// <summary>
        /// Use IP-V6 protocol
        /// </summary>
        public Boolean UseIpV6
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

        /// <summary>
        /// IP-address or host-name to connect to
        /// </summary>
        public String HostOrIpAddress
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
        /// Port number to connect to
        /// </summary>
        public Int32 Port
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

        /// <summary>
        /// IP-address to be used locally
        /// </summary>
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

        /// <summary>
        /// Secure connection
        /// </summary>
        public Boolean Secure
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

        #endregion Public Properties
        #region Public Methods

        /// <summary>
        /// Provide data used for the firmware upload. The array is not copied so should 
        /// not be reused until after the upload process is ready.
        /// </summary>
        /// <param name="data">Data bytes</param>
        /// <param name="d">Ignored, so as to not break compatibility with management node</param>
        public void SetData(Byte[] data, Int32 d)
        {
            if (Disposed)
            {
                throw new ObjectDisposedException(OBJECT_NAME);
            }
            // The array is kept by reference, not copied. The second parameter is not used.
            m_data = data;
        }

        /// <summary>
        /// Run one step of the upload processing
        /// </summary>
        /// <returns>Whether the upload is not finished yet</returns>
        public Boolean ExecuteUploadStep()
        {
            if (Disposed)
            {
                throw new ObjectDisposedException(OBJECT_NAME);
            }

            // we stay in processing loop
            Boolean bContinue = true;
            // The caller repeats this method until it returns false. One step can block for up to
            // 500 ms, 10 s or 90 s depending on the state.
            switch (m_uploadState)
            {
                case UploadState.Idle:
                    m_timer = new Stopwatch();
                    m_timer.Start();

                    NotifyUploadStatus(FirmwareUploadStatus.Uploading);
                    // Connection-lost and discovery handlers are attached once in Idle and
                    // detached in Finished. They must stay paired, or the shared controller and
                    // manager keep a reference to this instance.
                    Ixdalin.CAP.OCP.OcpCommandHandlerController.Instance.ConnectionLost += OnOcpConnectionLost;

                    // OCA handlers and the last known registration type and domain name are only
                    // taken when an upload manager with a controller is set. Without it the
                    // registration type stays null, and the upload fails as an unknown type.
                    if (m_firmwareUploadManager?.CommandHandlerController != null)
                    {
                        ((Oca.Ocf.Interfaces.IOcaCommandHandler)m_firmwareUploadManager.CommandHandlerController).ConnectionLost += OnOcaConnectionLost;

                        // Get the last know Registration Type
                        m_registrationType = m_firmwareUploadManager.GetDeviceRegistrationType(HostOrIpAddress);

                        // Get the last know Service Domain Name
                        m_domainName = m_firmwareUploadManager.GetDeviceDomainName(HostOrIpAddress);

                        m_firmwareUploadManager.FailsafeDeviceDiscovered += OnFailsafeDeviceDiscovered;
                        m_firmwareUploadManager.DeviceDiscovered += OnDeviceDiscovered;
                    }

                    m_uploadState = UploadState.Connecting;
                    break;
                case UploadState.Connecting:
                    Connect();
                    break;
                case UploadState.Starting:
                    // Waiting time and time to setup
                    Start();
                    break;
                case UploadState.WaitingForStateUpdating:
                    WaitForStateUpdating();
                    break;
                case UploadState.WaitingForAllDataSent:
                    WaitForAllDataSent();
                    break;
                case UploadState.WaitingForStateOperational:
                    WaitForStateOperational();
                    break;
                case UploadState.Finished:
                    {
                        // Handlers are detached before Finish. Events raised while the sessions
                        // are being torn down then no longer reach this instance.
                        Ixdalin.CAP.OCP.OcpCommandHandlerController.Instance.ConnectionLost -= OnOcpConnectionLost;
                        if (m_firmwareUploadManager?.CommandHandlerController != null)
                        {
                            ((Oca.Ocf.Interfaces.IOcaCommandHandler)m_firmwareUploadManager.CommandHandlerController).ConnectionLost -= OnOcaConnectionLost;
                            m_firmwareUploadManager.FailsafeDeviceDiscovered -= OnFailsafeDeviceDiscovered;
                            m_firmwareUploadManager.DeviceDiscovered -= OnDeviceDiscovered;
                        }
                        // give off the exit
                        Finish();
                        bContinue = false;
                        m_timer?.Stop();
                    }
                    break;
            }
            return bContinue;
        }

        public void SetFirmwareUploadManager(IFirmwareUploadManager firmwareUploadManager)
        {
            // A null manager is rejected here. Several later steps call it without a null check.
            m_firmwareUploadManager = firmwareUploadManager ?? throw new ArgumentNullException(nameof(firmwareUploadManager));
        }

        #endregion Public Methods
        #region IDisposable Support

        /// <summary>
        /// When garbage collected, this instance is finally destroyed.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            try
            {
                if (!Disposed)
                {
                    if (disposing)
                    {
                        // Dispose OCP unlocked our lock on the device
                        if (m_ocpDeviceManagerProxy != null)
                        {
                            m_ocpDeviceManagerProxy.StateChanged -= OnOcpDeviceStateChanged;
                            m_ocpDeviceManagerProxy.Dispose();
                        }
                        m_ocpFirmwareManagerProxy?.Dispose();

                        // Dispose OCA unlocked our lock on the device
                        if (m_ocaSubscriptionManagerProxy != null)
                        {
                            // The subscription is removed only while the session is valid. A
                            // session already cleared by the connection-lost handler is not sent
                            // further requests.
                            if (OcaSessionID.Invalid != m_ocaSessionID)
                            {
                                m_ocaSubscriptionManagerProxy.RemoveSubscription(m_ocaEvent, m_method);
                            }
                            m_ocaSubscriptionManagerProxy.Dispose();
                        }
                        m_ocaDeviceManagerProxy?.Dispose();
                        m_ocaFirmwareManagerProxy?.Dispose();

                        if (m_ocaDeviceManagerEventHandler != null)
                        {
                            m_ocaDeviceManagerEventHandler.StateChanged -= OnOcaDeviceManagerStateChanged;
                            m_ocaDeviceManagerEventHandler.Dispose();
                        }

                        if (OcaSessionID.Invalid != m_ocaSessionID)
                        {
                            if (m_firmwareUploadManager?.CommandHandlerController != null)
                            {
                                m_firmwareUploadManager.CommandHandlerController.Disconnect(m_ocaSessionID);
                                OcfHostInterface.LogInfo("Disconnected from {0}:{1} (session = {2})", HostOrIpAddress, Port, m_ocaSessionID);
                            }
                            else
                            {
                                OcfHostInterface.LogWarning("Firmware Upload Manager not set, so disconnected from {0}:{1} (session = {2}) not executed", HostOrIpAddress, Port, m_ocaSessionID);
                            }
                            m_ocaSessionID = OcaSessionID.Invalid;
                        }
                    }

                    m_ocpDeviceManagerProxy = null;
                    m_ocpFirmwareManagerProxy = null;

                    m_ocaSubscriptionManagerProxy = null;
                    m_ocaDeviceManagerEventHandler = null;
                    m_ocaDeviceManagerProxy = null;
                    m_ocaFirmwareManagerProxy = null;

                    // The wait handle is closed even when disposing is false, so it is released on
                    // both dispose paths.
                    m_dataTransferFinished.Close();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Connect to device
        /// </summary>
        private void Connect()
        {
            Boolean bContinue = true;

            // Without data there is nothing to serve, so each attempt fails. The retry limit then
            // ends the upload.
            if (m_data == null || m_data.Length == 0)
            {
                OcfHostInterface.LogWarning("No data to be sent to {0}:{1} for component {2}", HostOrIpAddress, Port, (OmneoComponent)((ushort)ComponentType));
                bContinue = false;
            }

            if (bContinue)
            {
                //Handle OCP devices
                if ("_ocp._tcp.".Equals(m_registrationType, StringComparison.OrdinalIgnoreCase) ||
                    "_ocp-updt._tcp.".Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    OcfHostInterface.LogInfo("Trying to make a{0} connection to {1}:{2}", Secure ? " secure" : "n insecure", HostOrIpAddress, Port);
                    IServiceBrowser serviceBrowser = null;
                    if (m_firmwareUploadManager != null)
                    {
                        serviceBrowser = m_firmwareUploadManager.GetServiceBrowser(m_registrationType, m_domainName) as IServiceBrowser;
                    }
                    // Since this class uses interface types and we're passing in a 
                    // concrete type, the code will implcitly cast the type for us.
                    m_ocpSessionID = Ixdalin.CAP.OCP.OcpCommandHandlerController.Instance.Connect(HostOrIpAddress, (UInt16)Port, Secure, false, serviceBrowser);

                    if (SessionID.INVALID != m_ocpSessionID)
                    {
                        OcfHostInterface.LogInfo("Connected to {0}:{1} (session = {2})", HostOrIpAddress, Port, m_ocpSessionID);
                    }
                    else
                    {
                        OcfHostInterface.LogError("No {0} connection could be made to {1}:{2}", Secure ? "secure" : "insecure", HostOrIpAddress, Port);
                        bContinue = false;
                    }
                }
                //Handle OCA devices
                else if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase) ||
                            FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    // Passthru mode uses UDP, the versions prior v3.0.0 used TCP
                    m_ocaSessionID = OcaSessionID.Invalid;
                    if (m_firmwareUploadManager != null)
                    {
                        OmneoServiceBrowser serviceBrowser = m_firmwareUploadManager.GetServiceBrowser(m_registrationType, m_domainName) as OmneoServiceBrowser;
                        String pskIdentity = m_firmwareUploadManager.PskIdentity;
                        m_ocaSessionID = m_firmwareUploadManager.Connect(HostOrIpAddress, Port, SocketNetworkProtocolType.Udp, serviceBrowser, HostOrIpAddress, Secure, pskIdentity);

                        if (OcaSessionID.Invalid != m_ocaSessionID)
                        {
                            OcfHostInterface.LogInfo("Connected to {0}:{1} (session = {2})", HostOrIpAddress, Port, m_ocaSessionID);
                            // The state set here is confirmed again below when bContinue is still
                            // true.
                            m_uploadState = UploadState.Starting;
                        }
                        else
                        {
                            UInt16 port = m_firmwareUploadManager.GetDevicePort(m_hostOrIpAddress);
                            if (port != Port)
                            {
                                OcfHostInterface.LogInfo("Device {0} detected a port change from port {1} to port {2}", HostOrIpAddress, Port, port);
                                // The port the upload manager last saw for the device is adopted,
                                // so the next retry connects to it.
                                Port = port;
                            }
                            bContinue = false;
                        }
                    }
                    else
                    {
                        // bContinue stays true here, so the state moves on to Starting. Start then
                        // fails the upload because the OCA session is still invalid.
                        OcfHostInterface.LogError("No upload manager available");
                    }
                }
                else
                {
                    OcfHostInterface.LogError("Unknown registration type {0} on {1}:{2}", m_registrationType, HostOrIpAddress, Port);
                    bContinue = false;
                }
            }

            if (bContinue)
            {
                m_connectRetry = 0;
                m_uploadState = UploadState.Starting;
            }
            else
            {
                // A failed connect is retried on the next step without delay. This repeats up to
                // MAX_RETRIES_CONNECT more times, six attempts in all, before the upload fails.
                if (m_connectRetry < MAX_RETRIES_CONNECT)
                {
                    m_connectRetry++;
                }
                else
                {
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                }
            }
        }

        /// <summary>
        /// Start firmware upload
        /// </summary>
        private void Start()
        {
            if ("_ocp._tcp.".Equals(m_registrationType, StringComparison.OrdinalIgnoreCase) ||
                "_ocp-updt._tcp.".Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
            {
                m_ocpDeviceState = OcpDeviceState.None;
                // Create proxies if we have a valid session
                SessionID sessionID = m_ocpSessionID;
                if (SessionID.INVALID != sessionID)
                {
                    OcfHostInterface.LogInfo("Create proxies for {0}:{1} with sessionID: {2}", HostOrIpAddress, Port, sessionID);
                    // The device manager proxy is created before any state read, and its
                    // StateChanged handler keeps m_ocpDeviceState current for the event-driven
                    // checks in later states.
                    m_ocpDeviceManagerProxy = new OcpDeviceManagerProxy(sessionID, true);
                    m_ocpDeviceManagerProxy.StateChanged += OnOcpDeviceStateChanged;

                    m_ocpFirmwareManagerProxy = new OcpFirmwareManagerProxy(sessionID, false);

                    // StartUsingServer is paired with StopUsingServer in Finish, which runs only
                    // when m_bTftpServerInUse is set. The flag is therefore set only after a
                    // successful start.
                    Boolean bStart = TftpServerHelper.StartUsingServer(m_localIPAddress, PROGRESS_INTERVAL_PERCENTAGE);

                    if (bStart)
                    {
                        // A TFTP Server exists or has been successfully started
                        TftpServerHelper.SessionProgress += OnSessionProgress;
                        TftpServerHelper.SessionFinished += OnSessionFinished;
                        m_bTftpServerInUse = true;
                    }
                    else
                    {
                        OcfHostInterface.LogError("Uploading could not be started for {0} on {1}:{2}. TFTP server not available.", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                    }

                    if (bStart)
                    {
                        // Device state must be Idle (don't do this for connection to management node)
                        OcpDeviceState state;
                        OcpStatus rc = m_ocpDeviceManagerProxy.GetState(out state);
                        if (OcpStatus.OK == rc)
                        {
                            // save the device state
                            m_ocpDeviceState = state;
                        }
                        // && binds tighter than ||. The start is refused when GetState failed, or
                        // when the state has neither None nor Active set.
                        if (OcpStatus.OK != rc || !m_ocpDeviceState.HasFlag(OcpDeviceState.None) && !m_ocpDeviceState.HasFlag(OcpDeviceState.Active))
                        {
                            bStart = false;
                            OcfHostInterface.LogError("Uploading could not be started for {0} on {1}:{2}. Device state request return code {3} and state {4}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port, rc, m_ocpDeviceState);
                        }
                        else if (m_ocpDeviceState.HasFlag(OcpDeviceState.Error))
                        {
                            OcfHostInterface.LogWarning("Device {0}:{1} state is {2}. Attempting device recovery", HostOrIpAddress, Port, m_ocpDeviceState);
                        }
                    }
                    if (bStart)
                    {
                        // create the file name based on host or IP address and start uploading (to management node)
                        m_imageFileName = m_baseImageFileName + HostOrIpAddress.Replace('.', '_').Replace(':', '_') + IMAGE_FILE_NAME_EXTENSION;
                        // AddData registers the caller's array with the server. SetData's caller
                        // must keep the array unchanged until Finish removes the file again.
                        bStart = TftpServerHelper.AddData(m_imageFileName, m_data);
                        OcfHostInterface.LogInfo("Registered file '{0}' in TFTP server", m_imageFileName);
                    }

                    if (bStart)
                    {
                        OcfHostInterface.LogInfo("Starting {0} upload to {1}:{2}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                        // The firmware manager is locked before the update starts, so no other
                        // controller can start its own update. The lock is released only by the
                        // unlock in WaitForStateOperational.
                        OcpStatus rc = m_ocpFirmwareManagerProxy.Lock();
                        if (OcpStatus.OK == rc)
                        {
                            // The device pulls the image from the TFTP server at ServerEndPoint
                            // using m_imageFileName. The server must already serve the file at
                            // this point, which AddData above ensures.
                            rc = m_ocpFirmwareManagerProxy.BeginCAPModuleUpdate(TftpServerHelper.ServerEndPoint, m_imageFileName);
                        }
                        else
                        {
                            bStart = false;
                            OcfHostInterface.LogError("Uploading could not be started for {0} on {1}:{2}. FirmwareManager is locked by other controller.", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port, rc);
                        }

                        if (OcpStatus.OK != rc)
                        {
                            bStart = false;
                            OcfHostInterface.LogError("Uploading could not be started for {0} on {1}:{2}. Start request return code {3}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port, rc);
                        }
                    }

                    if (bStart)
                    {
                        m_uploadState = UploadState.WaitingForStateUpdating;
                    }
                    else
                    {
                        m_bFailed = true;
                        m_uploadState = UploadState.Finished;
                    }
                }
                else
                {
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                }
            }
            else if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase) ||
                     FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
            {
                m_ocaDeviceState = OcaDeviceState.None;
                // Create proxies if we have a valid session
                OcaSessionID sessionID = m_ocaSessionID;
                if (OcaSessionID.Invalid != sessionID)
                {
                    m_ocaDeviceManagerProxy = new OcaDeviceManagerProxy(m_firmwareUploadManager.CommandHandlerController, sessionID);
                    // The root block is disposed at the end of the using block. The handler stays
                    // registered in it until Finish or the reconnect branch removes it.
                    using (IOcaBlock rootBlock = m_firmwareUploadManager.RootBlock)
                    {
                        if (rootBlock != null)
                        {
                            // The handler is a local OCA object placed in the root block. The
                            // device delivers property-changed events to its object number through
                            // the subscription below.
                            m_ocaDeviceManagerEventHandler = new OcaDeviceManagerEventHandler(m_firmwareUploadManager.OcfHostInterface, m_firmwareUploadManager.Director, rootBlock.GetNewObjectNumberFromRootBlock(), (OcaBoolean)false, new OcaString("DeviceManagerEventHandler"));
                            rootBlock.AddObject(m_ocaDeviceManagerEventHandler);
                        }
                    }
                    if (m_ocaDeviceManagerEventHandler == null)
                    {
                        OcfHostInterface.LogError("Uploading could not be started for {0} on {1}:{2}. No root block available.", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                        m_bFailed = true;
                        m_uploadState = UploadState.Finished;
                        return;
                    }
                    m_ocaDeviceManagerEventHandler.StateChanged += OnOcaDeviceManagerStateChanged;

                    m_ocaSubscriptionManagerProxy = new OcaSubscriptionManagerProxy(m_firmwareUploadManager.CommandHandlerController, sessionID);
                    m_method = new OcaMethod(m_ocaDeviceManagerEventHandler.ObjectNumber, OcaEventHandler.OnEventMethodID);
                    m_ocaEvent = new OcaEvent(m_ocaDeviceManagerProxy.TargetONo, OcaRootEventHandler.PropertyChangedEventID);
                    // The subscription is tied to this session. Finish and Dispose remove it only
                    // while the session is still valid.
                    m_ocaSubscriptionManagerProxy.AddSubscription(m_ocaEvent, m_method, null, OcaNotificationDeliveryMode.Reliable, null);

                    m_ocaFirmwareManagerProxy = new OcaFirmwareManagerProxy(m_firmwareUploadManager.CommandHandlerController, sessionID);
                    Boolean bStart = TftpServerHelper.StartUsingServer(m_localIPAddress, PROGRESS_INTERVAL_PERCENTAGE);

                    if (bStart)
                    {
                        // A TFTP Server exists or has been successfully started
                        TftpServerHelper.SessionProgress += OnSessionProgress;
                        TftpServerHelper.SessionFinished += OnSessionFinished;
                        m_bTftpServerInUse = true;
                    }
                    else
                    {
                        OcfHostInterface.LogError("Uploading could not be started for {0} on {1}:{2}. TFTP server not available.", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                    }

                    if (bStart)
                    {
                        // Device state must be Idle (don't do this for connection to management node)
                        OcaDeviceState state;
                        OcaStatus rc = m_ocaDeviceManagerProxy.GetState(out state);
                        if (OcaStatus.OK == rc)
                        {
                            // save the device state
                            m_ocaDeviceState = state;
                        }
                        // The start is refused when GetState failed, or when the device is in none
                        // of Initializing, Operational or Disabled.
                        if (OcaStatus.OK != rc || !m_ocaDeviceState.HasFlag(OcaDeviceState.Initializing) && !m_ocaDeviceState.HasFlag(OcaDeviceState.Operational) && !m_ocaDeviceState.HasFlag(OcaDeviceState.Disabled))
                        {
                            bStart = false;
                            OcfHostInterface.LogError("Uploading could not be started for {0} on {1}:{2}. Device state request return code {3} and state {4}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port, rc, m_ocaDeviceState);
                        }
                        else if (m_ocaDeviceState.HasFlag(OcaDeviceState.Error))
                        {
                            OcfHostInterface.LogWarning("Device {0}:{1} state is {2}. Attempting device recovery", HostOrIpAddress, Port, m_ocaDeviceState);
                        }
                    }
                    if (bStart)
                    {
                        // create the file name based on host or IP address and start uploading (to management node)
                        m_imageFileName = m_baseImageFileName + HostOrIpAddress.Replace('.', '_').Replace(':', '_') + IMAGE_FILE_NAME_EXTENSION;
                        bStart = TftpServerHelper.AddData(m_imageFileName, m_data);
                        OcfHostInterface.LogInfo("Registered file '{0}' in TFTP server", m_imageFileName);
                    }

                    if (bStart)
                    {
                        OcfHostInterface.LogInfo("Starting {0} upload to {1}:{2}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                        // The TFTP port is narrowed to 16 bits because OCA network addresses carry
                        // an unsigned 16-bit port.
                        OcaUint16 port = (OcaUint16)(UInt16)TftpServerHelper.ServerEndPoint.Port;
                        Ocp1NetworkAddress networkAddress = new Ocp1NetworkAddress(new OcaString(TftpServerHelper.ServerEndPoint.Address.ToString()), port);
                        OcaString strImageFileName = new OcaString(m_imageFileName);
                        OcaStatus rc = m_ocaFirmwareManagerProxy.Lock();
                        if (OcaStatus.OK == rc)
                        {
                            // The component value goes through ushort and then Int32 to map the
                            // OCP component number onto the OCA component enumeration.
                            rc = m_ocaFirmwareManagerProxy.BeginPassiveComponentUpdate((OcaComponent)((Int32)(ushort)ComponentType), networkAddress, strImageFileName);
                        }
                        else
                        {
                            bStart = false;
                            OcfHostInterface.LogError("Uploading could not be started for {0} on {1}:{2}. FirmwareManager locked by other controller", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port, rc);
                        }

                        if (OcaStatus.OK != rc)
                        {
                            bStart = false;
                            OcfHostInterface.LogError("Uploading could not be started for {0} on {1}:{2}. Start request return code {3}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port, rc);
                        }
                    }

                    if (bStart)
                    {
                        m_uploadState = UploadState.WaitingForStateUpdating;
                    }
                    else
                    {
                        m_bFailed = true;
                        m_uploadState = UploadState.Finished;
                    }
                }
                else
                {
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                }
            }
            else
            {
                OcfHostInterface.LogError("Unknown registration type {0} on {1}:{2}", m_registrationType, HostOrIpAddress, Port);
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
            }
        }

        /// <summary>
        /// Device State changed event occurred for OCP
        /// </summary>
        /// <param name="sender">Sender of the notification</param>
        /// <param name="e">Event arguments</param>
        private void OnOcpDeviceStateChanged(object sender, OcpDeviceManagerProxy.StateChangedEventArgs e)
        {
            OcfHostInterface.LogInfo("OCP State change event received from {0} for session {1} state {2}", HostOrIpAddress, e.SessionID, e.State);

            // Events for other sessions are ignored so that a stale event from an earlier session
            // cannot overwrite the current state.
            if (m_ocpSessionID == e.SessionID)
            {
                // save the device state
                m_ocpDeviceState = e.State;
            }
            else if (SessionID.INVALID != m_ocpSessionID)
            {
                OcfHostInterface.LogWarning("OCP State change received from {0} for session {1} where {2} expected", HostOrIpAddress, e.SessionID, m_ocpSessionID);
            }
        }

        /// <summary>
        /// Device State changed event occurred for OCA
        /// </summary>
        /// <param name="sender">Sender of the notification</param>
        /// <param name="e">Event arguments</param>
        private void OnOcaDeviceManagerStateChanged(object sender, OcaDeviceManagerStateChangedEventArgs e)
        {
            OcfHostInterface.LogInfo("OCA State change event received from {0} for session {1} state {2}", HostOrIpAddress, e.SessionID, e.DeviceState);

            // As for OCP, only events for the current session update m_ocaDeviceState.
            if (m_ocaSessionID == e.SessionID)
            {
                // save the device state
                m_ocaDeviceState = e.DeviceState;
            }
            else if (OcaSessionID.Invalid != m_ocaSessionID)
            {
                OcfHostInterface.LogWarning("OCA State change received from {0} for session {1} where {2} expected", HostOrIpAddress, e.SessionID, m_ocaSessionID);
            }
        }

        /// <summary>
        /// OnResponseReceived for OCP
        /// </summary>
        /// <param name="sender">Sender of the response received event</param>
        /// <param name="e">Transaction information</param>
        private void OnOcpResponseReceived(object sender, Ixdalin.CAP.OCP.ResponseReceivedEventArgs e)
        {
            // Responses arrive on another thread. The lock guards the list against the Contains
            // and Clear calls in WaitForStateOperational.
            lock (m_receivedOcpResponses)
            {
                m_receivedOcpResponses.Add(e.Handle);
            }
        }

        /// <summary>
        /// OnResponseReceived for OCA
        /// </summary>
        /// <param name="sender">Sender of the response received event</param>
        /// <param name="e">Transaction information</param>
        private void OnOcaResponseReceived(object sender, Oca.Occ.Proxies.ResponseReceivedEventArgs e)
        {
            lock (m_receivedOcaResponses)
            {
                m_receivedOcaResponses.Add(e.Handle);
            }
        }

        /// <summary>
        /// Wait for state updating and test for timeout
        /// </summary>
        private void WaitForStateUpdating()
        {
            // Handle OCP devices
            if ("_ocp._tcp.".Equals(m_registrationType, StringComparison.OrdinalIgnoreCase) ||
                "_ocp-updt._tcp.".Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
            {
                // Get current timestamp from the timer
                if (m_startWaitUpdatingTime == 0)
                {
                    m_startWaitUpdatingTime = m_timer.ElapsedMilliseconds;
                }
                Int64 dtNow = m_timer.ElapsedMilliseconds;
                // The device has 30 s (WAIT_UPDATING_TIME_OUT) after the update request to report
                // Updating. A session that becomes invalid ends the wait at once.
                if (OcpCommandHandlerController.Instance.IsSessionIDValid(m_ocpSessionID) && dtNow - m_startWaitUpdatingTime <= WAIT_UPDATING_TIME_OUT)
                {
                    // We must wait to enter the updating state, get the state
                    OcpDeviceState state;
                    OcpStatus rc = m_ocpDeviceManagerProxy.GetState(out state);
                    if (OcpStatus.OK == rc)
                    {
                        // save the device state
                        m_ocpDeviceState = state;
                        if (m_ocpDeviceState.HasFlag(OcpDeviceState.Updating))
                        {
                            OcfHostInterface.LogInfo("Device state on {0}:{1} now {2}", HostOrIpAddress, Port, m_ocpDeviceState);
                            m_uploadState = UploadState.WaitingForAllDataSent;
                        }
                    }
                    else
                    {
                        OcfHostInterface.LogWarning("Getting device state on {0} failed with {1}", HostOrIpAddress, rc);
                    }

                    // The sleep only happens when the state did not advance, so a device that is
                    // already updating moves on without delay.
                    if (UploadState.WaitingForAllDataSent != m_uploadState)
                    {
                        // We are not ready yet, let some other work be performed
                        Thread.Sleep(500);
                    }
                }
                else
                {
                    // Time out occurred
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                    OcfHostInterface.LogError("Device not in updating state to upload {0} on {1}:{2}, state is {3} for session {4}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port, m_ocpDeviceState, m_ocpSessionID);
                }
            }
            //Handle OCA devices
            else if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase) ||
                     FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
            {
                // Get current timestamp from the timer
                if (m_startWaitUpdatingTime == 0)
                {
                    m_startWaitUpdatingTime = m_timer.ElapsedMilliseconds;
                }
                Int64 dtNow = m_timer.ElapsedMilliseconds;
                if (m_firmwareUploadManager.CommandHandlerController != null && (Boolean)m_firmwareUploadManager.CommandHandlerController.IsSessionIDValid(m_ocaSessionID) && dtNow - m_startWaitUpdatingTime <= WAIT_UPDATING_TIME_OUT)
                {
                    // We must wait to enter the updating state, get the state
                    OcaDeviceState state;
                    OcaStatus rc = m_ocaDeviceManagerProxy.GetState(out state);
                    if (OcaStatus.OK == rc)
                    {
                        // save the device state
                        m_ocaDeviceState = state;
                        // For OCA an Updating state that also carries Error does not count. The
                        // loop keeps polling until the timeout instead.
                        if (m_ocaDeviceState.HasFlag(OcaDeviceState.Updating) && !m_ocaDeviceState.HasFlag(OcaDeviceState.Error))
                        {
                            OcfHostInterface.LogInfo("Device state on {0}:{1} now {2}", HostOrIpAddress, Port, m_ocaDeviceState);
                            m_uploadState = UploadState.WaitingForAllDataSent;
                        }
                    }
                    else
                    {
                        OcfHostInterface.LogWarning("Getting device state on {0} failed with {1}", HostOrIpAddress, rc);
                    }

                    if (UploadState.WaitingForAllDataSent != m_uploadState)
                    {
                        // We are not ready yet, let some other work be performed
                        Thread.Sleep(500);
                    }
                }
                else
                {
                    // Time out occurred
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                    OcfHostInterface.LogError("Device not in updating state to upload {0} on {1}:{2}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                }
            }
            else
            {
                OcfHostInterface.LogError("Unknown registration type {0} on {1}:{2}", m_registrationType, HostOrIpAddress, Port);
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
            }
        }

        /// <summary>
        /// Wait for all data to be sent to the device
        /// </summary>
        private void WaitForAllDataSent()
        {
            // Zero is the "not started" marker for the transfer timer. The Stopwatch runs from the
            // Idle step, so the first read is almost always greater than zero.
            if (m_startTransferTime == 0)
            {
                m_startTransferTime = m_timer.ElapsedMilliseconds;
            }
            // The transfer shares WAIT_OPERATIONAL_TIME_OUT (five minutes) as its own limit. It
            // counts from the first step in this state.
            if (m_timer.ElapsedMilliseconds - m_startTransferTime <= WAIT_OPERATIONAL_TIME_OUT)
            {
                // Each step waits at most 10 s for the transfer to finish. In between, the device
                // state and session are checked so that a faulted device does not hold the upload
                // for the full timeout.
                if (m_dataTransferFinished.WaitOne(10 * 1000))
                {
                    // Only the Success finish state counts as success. Any other TFTP finish state
                    // fails the upload.
                    if (TftpFinishedEventArgs.TftpFinishedState.Success == m_dataTransferFinishedState)
                    {
                        m_uploadState = UploadState.WaitingForStateOperational;
                        OcfHostInterface.LogInfo("Sending data finished to upload {0} on {1}:{2}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                    }
                    else
                    {
                        m_bFailed = true;
                        m_uploadState = UploadState.Finished;
                        OcfHostInterface.LogError("Sending data finished to upload {0} on {1}:{2} with error code {3}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port, m_dataTransferFinishedState);
                    }
                }
                else
                {
                    // Handle OCP devices
                    if ("_ocp._tcp.".Equals(m_registrationType, StringComparison.OrdinalIgnoreCase) ||
                        "_ocp-updt._tcp.".Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
                    {
                        // If device state has faulted, abort this...
                        if (m_ocpDeviceState.HasFlag(OcpDeviceState.Error) || SessionID.INVALID == m_ocpSessionID)
                        {
                            m_bFailed = true;
                            m_uploadState = UploadState.Finished;
                            OcfHostInterface.LogInfo("TFTP upload failed, device state on {0}:{1} now {2} session {3}", HostOrIpAddress, Port, m_ocpDeviceState, m_ocpSessionID);
                        }
                    }
                    // Handle OCA devices
                    else if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase) ||
                             FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
                    {
                        // If device state has faulted, abort this...
                        if (m_ocaDeviceState.HasFlag(OcaDeviceState.Error) || OcaSessionID.Invalid == m_ocaSessionID)
                        {
                            m_bFailed = true;
                            m_uploadState = UploadState.Finished;
                            OcfHostInterface.LogInfo("TFTP upload failed, device state on {0}:{1} now {2} session {3}", HostOrIpAddress, Port, m_ocaDeviceState, m_ocaSessionID);
                        }
                    }
                }
            }
            else
            {
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError("Data not sent in time to upload {0} on {1}:{2}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
            }
        }

        /// <summary>
        /// Wait for device state operational after upload
        /// </summary>
        private void WaitForStateOperational()
        {
            // Give an progress percentage as the progress is asymptotically bound
            // 30% by the waiting for all data sent
            // 70% for this waiting (reboot by the device can take some time)
            Int64 nowTime = m_timer.ElapsedMilliseconds;
            // Elapsed time is measured from m_startWaitUpdatingTime, not from the end of the
            // transfer. The five-minute WAIT_OPERATIONAL_TIME_OUT therefore covers waiting for the
            // updating state, the TFTP transfer and the device reboot together. A transfer that
            // took most of the budget leaves little time for the device to come back.
            Int64 elapsedTime = nowTime - m_startWaitUpdatingTime;
            if (elapsedTime <= WAIT_OPERATIONAL_TIME_OUT)
            {
                // The asymptotic part starts at DATA_TRANSPORT_PROGRESS_PART (30) and spans the
                // remaining 70 points over WAIT_OPERATIONAL_TIME_OUT (300000 ms). After the
                // timeout no further progress is reported, so the last value stays below the 100
                // that Finish sends on success.
                NotifyUploadProgress(CalculateAsymptoticProgress(DATA_TRANSPORT_PROGRESS_PART, (100 - DATA_TRANSPORT_PROGRESS_PART), elapsedTime, WAIT_OPERATIONAL_TIME_OUT));
            }

            // A device that appears in fail-safe mode during the reboot will not come back
            // operational. The upload is failed at once instead of waiting for the full
            // operational timeout.
            if (m_bFailSafe)
            {
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
                OcfHostInterface.LogError("Device {0}:{1} has fallen into failsafe mode during upload of {2}", HostOrIpAddress, Port, (OmneoComponent)((ushort)ComponentType));
                // The flag is cleared so that a later run of this state machine does not fail
                // immediately on an old fail-safe sighting.
                m_bFailSafe = false;
            }
            else
            {
                // Handle OCP updating unlocking
                if ("_ocp._tcp.".Equals(m_registrationType, StringComparison.OrdinalIgnoreCase) ||
                    "_ocp-updt._tcp.".Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    Boolean bDidRequest = false;
                    // First wait until the device is operational
                    if (0 == m_startCommandTime)
                    {
                        if (nowTime - m_startWaitUpdatingTime <= WAIT_OPERATIONAL_TIME_OUT)
                        {
                            // Trust in event handling or direct GetState call
                            if (m_bTrustEvents)
                            {
                                // Preferred is getting the information from the device pushed with events
                                // as then we do not slow down the processing of the device
                                // Check for error condition first!
                                if (m_ocpDeviceState.HasFlag(OcpDeviceState.Error))
                                {
                                    m_bFailed = true;
                                    m_uploadState = UploadState.Finished;
                                    OcfHostInterface.LogInfo("Wait for state Operational failed, device is in error (state on {0}:{1} now {2} session {3})", HostOrIpAddress, Port, m_ocpDeviceState, m_ocpSessionID);
                                }
                                else if (!m_ocpDeviceState.HasFlag(OcpDeviceState.Updating))
                                {
                                    OcfHostInterface.LogInfo("EVENT: OcpDevice state on {0}:{1} now {2}", HostOrIpAddress, Port, m_ocpDeviceState);
                                    // Continue with request as nothing not ok and not active
                                    bDidRequest = true;
                                }
                            }
                            if (!bDidRequest)
                            {
                                // A session that has become invalid, for example because of the
                                // device reboot, sends this step to the reconnect branch below
                                // instead of issuing a GetState on a dead proxy.
                                if (SessionID.INVALID != m_ocpSessionID && OcpCommandHandlerController.Instance.IsSessionIDValid(m_ocpSessionID))
                                {
                                    // We must wait to enter the updating state, get the state
                                    OcpDeviceState state;
                                    OcpStatus rc = m_ocpDeviceManagerProxy.GetState(out state);
                                    if (OcpStatus.OK == rc)
                                    {
                                        // save the device state
                                        m_ocpDeviceState = state;
                                        // A successful direct read confirms the proxy works. Later
                                        // steps may then rely on state pushed by events and avoid
                                        // extra requests to the device.
                                        m_bTrustEvents = true;
                                        // Check for error condition first!
                                        if (m_ocpDeviceState.HasFlag(OcpDeviceState.Error))
                                        {
                                            m_bFailed = true;
                                            m_uploadState = UploadState.Finished;
                                            OcfHostInterface.LogInfo("Wait for state Operational failed, device is in error (state on {0}:{1} now {2} session {3})", HostOrIpAddress, Port, m_ocpDeviceState, m_ocpSessionID);
                                        }
                                        else if (!m_ocpDeviceState.HasFlag(OcpDeviceState.Updating))
                                        {
                                            OcfHostInterface.LogInfo("ACTIVE: OcpDevice state on {0}:{1} now {2}", HostOrIpAddress, Port, m_ocpDeviceState);
                                            // Continue with request as nothing not ok and not active
                                            bDidRequest = true;
                                        }
                                    }
                                    if (!bDidRequest)
                                    {
                                        // We are not ready yet, let some other work be performed
                                        Thread.Sleep(500);
                                    }
                                }
                                else
                                {
                                    // Connection lost, try to reconnect
                                    // Dispose of the device manager proxy and subscription stuff...
                                    if (m_ocpDeviceManagerProxy != null)
                                    {
                                        m_ocpDeviceManagerProxy.StateChanged -= OnOcpDeviceStateChanged;
                                        m_ocpDeviceManagerProxy.Dispose();
                                        m_ocpDeviceManagerProxy = null;
                                    }

                                    // Dispose firmware manager proxy used to control unlocking
                                    if (m_ocpFirmwareManagerProxy != null)
                                    {
                                        m_ocpFirmwareManagerProxy.Dispose();
                                        m_ocpFirmwareManagerProxy = null;
                                    }
                                    // The old session is disconnected and marked invalid before
                                    // reconnecting. The new session must not be confused with the
                                    // old one in OnOcpDeviceStateChanged or OnOcpConnectionLost.
                                    if (SessionID.INVALID != m_ocpSessionID)
                                    {
                                        Ixdalin.CAP.OCP.OcpCommandHandlerController.Instance.Disconnect(m_ocpSessionID);
                                        OcfHostInterface.LogInfo("Disconnected from {0}:{1} (session = {2})", HostOrIpAddress, Port, m_ocpSessionID);
                                        m_ocpSessionID = SessionID.INVALID;
                                    }

                                    OcfHostInterface.LogInfo("Connection lost, trying to make a{0} connection to {1}:{2}", Secure ? " secure" : "n insecure", HostOrIpAddress, Port);
                                    IServiceBrowser serviceBrowser = null;
                                    if (m_firmwareUploadManager != null)
                                    {
                                        serviceBrowser = m_firmwareUploadManager.GetServiceBrowser(m_registrationType, m_domainName) as IServiceBrowser;
                                    }
                                    // Since this class uses interface types and we're passing in a 
                                    // concrete type, the code will implcitly cast the type for us.
                                    m_ocpSessionID = Ixdalin.CAP.OCP.OcpCommandHandlerController.Instance.Connect(HostOrIpAddress, (UInt16)Port, Secure, false, serviceBrowser);
                                    SessionID sessionID = m_ocpSessionID;

                                    if (sessionID != SessionID.INVALID)
                                    {
                                        OcfHostInterface.LogInfo("Connected to {0}:{1} (session = {2})", HostOrIpAddress, Port, sessionID);
                                        // The proxies are recreated on the new session. The
                                        // existing state-change handler is attached again so that
                                        // event-fed state keeps working after the reconnect.
                                        m_ocpDeviceManagerProxy = new OcpDeviceManagerProxy(sessionID, true);
                                        m_ocpDeviceManagerProxy.StateChanged += OnOcpDeviceStateChanged;

                                        m_ocpFirmwareManagerProxy = new OcpFirmwareManagerProxy(sessionID, false);
                                    }
                                    else
                                    {
                                        OcfHostInterface.LogError("No {0} connection could be made to {1}:{2}", Secure ? "secure" : "insecure", HostOrIpAddress, Port);
                                    }
                                }
                            }
                            if (bDidRequest)
                            {
                                Ixdalin.CAP.OCP.OcpCommandHandlerController.Instance.ResponseReceived += OnOcpResponseReceived;
                                // A non-zero m_startCommandTime is the marker that an unlock is in
                                // flight. The next step then goes to the response-wait branch
                                // instead of polling the state again. Zero means no unlock is
                                // pending.
                                m_startCommandTime = m_timer.ElapsedMilliseconds;
                                // The response handler is attached before BeginUnlock so that a
                                // response arriving very quickly is still recorded in
                                // m_receivedOcpResponses. The command handle written by
                                // BeginUnlock is what the later step looks for in that list.
                                if (m_ocpFirmwareManagerProxy.BeginUnlock(out m_ocpCommandHandle, IntPtr.Zero))
                                {
                                    // Finished for this step of processing... we waited a little due to error found above applying some flow control
                                    // so do not sleep
                                }
                                else
                                {
                                    // A failed BeginUnlock puts the marker back to zero, so the
                                    // next step polls the device state again and retries the
                                    // unlock.
                                    m_startCommandTime = 0;
                                    OcfHostInterface.LogWarning("ACTIVE: Unable to unlock OcpFirmwareManager with session {0} on {1}:{2} device state now {3}", m_ocpSessionID, HostOrIpAddress, Port, m_ocpDeviceState);
                                    // Proxy may have been broken, wait for state changed/read before continuing
                                    m_bTrustEvents = false;
                                }
                            }
                        }
                        else
                        {
                            m_bFailed = true;
                            m_uploadState = UploadState.Finished;
                            // Time out occurred
                            OcfHostInterface.LogError("Device not in operational state in time after upload {0} on {1}:{2}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                        }
                    }
                    else
                    {
                        // Check for time out while waiting for the response
                        if (OcpCommandHandlerController.Instance.IsSessionIDValid(m_ocpSessionID) && nowTime - m_startCommandTime <= 90 * 1000)
                        {
                            Boolean bResponseReceived;
                            lock (m_receivedOcpResponses)
                            {
                                // The whole list is cleared once the matching handle is found. Any
                                // stale handles collected while waiting are discarded with it.
                                bResponseReceived = m_receivedOcpResponses.Contains(m_ocpCommandHandle);
                                if (bResponseReceived)
                                {
                                    // Clearing happens inside the lock because
                                    // OnOcpResponseReceived adds handles from another thread.
                                    m_receivedOcpResponses.Clear();
                                }
                            }
                            if (bResponseReceived)
                            {
                                // The upload is finished whether or not the unlock succeeds. A
                                // failed unlock only marks the result as failed.
                                OcpStatus rc = m_ocpFirmwareManagerProxy.EndUnlock(m_ocpCommandHandle);
                                if (OcpStatus.OK != rc)
                                {
                                    m_bFailed = true;
                                    OcfHostInterface.LogInfo("Failed to unlock, response {0} for {1} on {2}:{3}", rc, (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                                }
                                else
                                {
                                    OcfHostInterface.LogInfo("Did unlock (response {0}) for {1} on {2}:{3}", rc, (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                                }

                                // Stop receiving notifications
                                Ixdalin.CAP.OCP.OcpCommandHandlerController.Instance.ResponseReceived -= OnOcpResponseReceived;
                                // Cleanup, must wait again at the same stage to confirm the state change
                                m_startCommandTime = 0;
                                // Exit
                                m_uploadState = UploadState.Finished;
                            }
                        }
                        else
                        {
                            OcfHostInterface.LogError("Timeout on waiting for unlock response {0} for {1}:{2}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                            // On timeout the marker goes back to zero. The next step waits for the
                            // operational state again and issues a new unlock, still bounded by
                            // WAIT_OPERATIONAL_TIME_OUT.
                            m_startCommandTime = 0;
                        }
                    }
                }
                // Handle OCA updating unlocking
                else if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase) ||
                         FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(m_registrationType, StringComparison.OrdinalIgnoreCase))
                {
                    Boolean bDidRequest = false;
                    // First wait until the device is operational
                    if (0 == m_startCommandTime)
                    {
                        if (nowTime - m_startWaitUpdatingTime <= WAIT_OPERATIONAL_TIME_OUT)
                        {
                            // Trust in event handling or direct GetState call
                            if (m_bTrustEvents)
                            {
                                // Preferred is getting the information from the device pushed with events
                                // as then we do not slow down the processing of the device
                                // Check for error condition first!
                                if (m_ocaDeviceState.HasFlag(OcaDeviceState.Error))
                                {
                                    m_bFailed = true;
                                    m_uploadState = UploadState.Finished;
                                    OcfHostInterface.LogInfo("Wait for state Operational failed, device is in error (state on {0}:{1} now {2} session {3})", HostOrIpAddress, Port, m_ocaDeviceState, m_ocaSessionID);
                                }
                                else if (!m_ocaDeviceState.HasFlag(OcaDeviceState.Updating))
                                {
                                    OcfHostInterface.LogInfo("EVENT: OcaDevice state on {0}:{1} now {2}", HostOrIpAddress, Port, m_ocaDeviceState);
                                    // Continue with request as nothing not ok and not active
                                    bDidRequest = true;
                                }
                            }
                            if (!bDidRequest)
                            {
                                // Every link in the chain is checked because the upload manager or
                                // its controller may be absent. In that case the step treats the
                                // connection as lost and tries to reconnect.
                                if (OcaSessionID.Invalid != m_ocaSessionID && m_firmwareUploadManager != null && m_firmwareUploadManager.CommandHandlerController != null && (Boolean)m_firmwareUploadManager.CommandHandlerController.IsSessionIDValid(m_ocaSessionID))
                                {
                                    // We must wait to enter the updating state, get the state
                                    OcaDeviceState state;
                                    OcaStatus rc = m_ocaDeviceManagerProxy.GetState(out state);
                                    if (OcaStatus.OK == rc)
                                    {
                                        // save the device state
                                        m_ocaDeviceState = state;
                                        m_bTrustEvents = true;
                                        // Check for error condition first!
                                        if (m_ocaDeviceState.HasFlag(OcaDeviceState.Error))
                                        {
                                            m_bFailed = true;
                                            m_uploadState = UploadState.Finished;
                                            OcfHostInterface.LogInfo("Wait for state Operational failed, device is in error (state on {0}:{1} now {2} session {3})", HostOrIpAddress, Port, m_ocaDeviceState, m_ocaSessionID);
                                        }
                                        else if (!m_ocaDeviceState.HasFlag(OcaDeviceState.Updating))
                                        {
                                            OcfHostInterface.LogInfo("ACTIVE: OcaDevice state on {0}:{1} now {2}", HostOrIpAddress, Port, m_ocaDeviceState);
                                            // Continue with request as nothing not ok and not active
                                            bDidRequest = true;
                                        }
                                    }
                                    if (!bDidRequest)
                                    {
                                        // We are not ready yet, let some other work be performed
                                        Thread.Sleep(500);
                                    }
                                }
                                else
                                {
                                    // Connection lost, try to reconnect
                                    // Dispose of the device manager proxy and subscription stuff...
                                    if (m_ocaDeviceManagerProxy != null)
                                    {
                                        m_ocaDeviceManagerProxy.Dispose();
                                        m_ocaDeviceManagerProxy = null;
                                    }

                                    // Dispose firmware manager proxy used to control unlocking
                                    if (m_ocaFirmwareManagerProxy != null)
                                    {
                                        m_ocaFirmwareManagerProxy.Dispose();
                                        m_ocaFirmwareManagerProxy = null;
                                    }
                                    // The event handler object was added to the local root block.
                                    // It must be removed from the block and detached before a new
                                    // one is created, or the old object would stay registered in
                                    // the block.
                                    if (m_ocaDeviceManagerEventHandler != null)
                                    {
                                        using (IOcaBlock rootBlock = m_firmwareUploadManager?.RootBlock)
                                        {
                                            rootBlock?.RemoveObject(m_ocaDeviceManagerEventHandler.ObjectNumber);
                                        }
                                        m_ocaDeviceManagerEventHandler.StateChanged -= OnOcaDeviceManagerStateChanged;
                                        m_ocaDeviceManagerEventHandler.Dispose();
                                        m_ocaDeviceManagerEventHandler = null;
                                    }
                                    if (m_ocaSubscriptionManagerProxy != null)
                                    {
                                        m_ocaSubscriptionManagerProxy.Dispose();
                                        m_ocaSubscriptionManagerProxy = null;
                                    }
                                    if (OcaSessionID.Invalid != m_ocaSessionID)
                                    {
                                        m_firmwareUploadManager?.CommandHandlerController?.Disconnect(m_ocaSessionID);
                                        OcfHostInterface.LogInfo("Disconnected from {0}:{1} (session = {2})", HostOrIpAddress, Port, m_ocaSessionID);
                                        m_ocaSessionID = OcaSessionID.Invalid;

                                    }
                                    OcfHostInterface.LogInfo("OcaConnection lost, trying to make a{0} connection to {1}:{2}", Secure ? " secure" : "n insecure", HostOrIpAddress, Port);
                                    if (m_firmwareUploadManager != null)
                                    {
                                        OmneoServiceBrowser serviceBrowser = m_firmwareUploadManager.GetServiceBrowser(m_registrationType, m_domainName) as OmneoServiceBrowser;
                                        String pskIdentity = m_firmwareUploadManager.PskIdentity;
                                        m_ocaSessionID = m_firmwareUploadManager.Connect(HostOrIpAddress, Port, SocketNetworkProtocolType.Udp, serviceBrowser, HostOrIpAddress, Secure, pskIdentity);
                                        OcaSessionID newSessionID = m_ocaSessionID;

                                        if (OcaSessionID.Invalid != newSessionID)
                                        {
                                            OcfHostInterface.LogInfo("Connected to {0}:{1} (session = {2})", HostOrIpAddress, Port, newSessionID);
                                            m_ocaDeviceManagerProxy = new OcaDeviceManagerProxy(m_firmwareUploadManager.CommandHandlerController, newSessionID);
                                            using (IOcaBlock rootBlock = m_firmwareUploadManager.RootBlock)
                                            {
                                                if (rootBlock != null)
                                                {
                                                    // A new object number is taken for the new handler.
                                                    // The subscription below points the device's
                                                    // property-changed event at this handler's object
                                                    // number.
                                                    m_ocaDeviceManagerEventHandler = new OcaDeviceManagerEventHandler(m_firmwareUploadManager.OcfHostInterface, m_firmwareUploadManager.Director, rootBlock.GetNewObjectNumberFromRootBlock(), (OcaBoolean)false, new OcaString("DeviceManagerEventHandler"));
                                                    rootBlock.AddObject(m_ocaDeviceManagerEventHandler);
                                                }
                                            }
                                            if (m_ocaDeviceManagerEventHandler != null)
                                            {
                                                m_ocaDeviceManagerEventHandler.StateChanged += OnOcaDeviceManagerStateChanged;

                                                m_ocaSubscriptionManagerProxy = new OcaSubscriptionManagerProxy(m_firmwareUploadManager.CommandHandlerController, newSessionID);
                                                m_method = new OcaMethod(m_ocaDeviceManagerEventHandler.ObjectNumber, OcaEventHandler.OnEventMethodID);
                                                m_ocaEvent = new OcaEvent(m_ocaDeviceManagerProxy.TargetONo, OcaRootEventHandler.PropertyChangedEventID);

                                                // After a reconnect the subscription result is
                                                // checked and logged. If it fails, state changes are
                                                // not pushed, and the next GetState is the only
                                                // source of state.
                                                OcaStatus rcSub = m_ocaSubscriptionManagerProxy.AddSubscription(m_ocaEvent, m_method, null, OcaNotificationDeliveryMode.Reliable, null);
                                                if (rcSub != OcaStatus.OK)
                                                {
                                                    OcfHostInterface.LogError("Failed to add device manager property changed event subscription. Result {0}", rcSub);
                                                }
                                            }
                                            m_ocaFirmwareManagerProxy = new OcaFirmwareManagerProxy(m_firmwareUploadManager.CommandHandlerController, newSessionID);
                                        }
                                        else
                                        {
                                            OcfHostInterface.LogError("No {0} connection could be made to {1}:{2}", Secure ? "secure" : "insecure", HostOrIpAddress, Port);
                                        }
                                    }
                                    else
                                    {
                                        OcfHostInterface.LogError("No upload manager available");
                                    }
                                }
                            }
                            if (bDidRequest)
                            {
                                // The response handler is attached to this specific proxy before
                                // BeginUnlock, so a fast response is not missed. It is detached
                                // from the same proxy once the response is handled.
                                m_ocaFirmwareManagerProxy.ResponseReceived += OnOcaResponseReceived;
                                m_startCommandTime = m_timer.ElapsedMilliseconds;
                                if ((Boolean)m_ocaFirmwareManagerProxy.BeginUnlock(out m_ocaCommandHandle, IntPtr.Zero))
                                {
                                    // Finished for this step of processing... we waited a little due to error found above applying some flow control
                                    // so do not sleep
                                }
                                else
                                {
                                    m_startCommandTime = 0;
                                    OcfHostInterface.LogWarning("ACTIVE: Unable to unlock OcaFirmwareManager with session {0} on {1}:{2} device state now {3}", m_ocaSessionID, HostOrIpAddress, Port, m_ocaDeviceState);
                                    // Proxy may have been broken, wait for state changed/read before continuing
                                    m_bTrustEvents = false;
                                }
                            }
                        }
                        else
                        {
                            m_bFailed = true;
                            m_uploadState = UploadState.Finished;
                            // Time out occurred
                            OcfHostInterface.LogError("Device not in operational state in time after upload {0} on {1}:{2}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                        }
                    }
                    else
                    {
                        // Check for time out while waiting for the response
                        if (m_firmwareUploadManager != null && m_firmwareUploadManager.CommandHandlerController != null && (Boolean)m_firmwareUploadManager.CommandHandlerController.IsSessionIDValid(m_ocaSessionID) && nowTime - m_startCommandTime <= 90 * 1000)
                        {
                            Boolean bResponseReceived;
                            lock (m_receivedOcaResponses)
                            {
                                bResponseReceived = m_receivedOcaResponses.Contains(m_ocaCommandHandle);
                                if (bResponseReceived)
                                {
                                    m_receivedOcaResponses.Clear();
                                }
                            }
                            if (bResponseReceived)
                            {
                                OcaStatus rc = m_ocaFirmwareManagerProxy.EndUnlock(m_ocaCommandHandle);
                                OcfHostInterface.LogInfo("End unlock response {0} for {1} on {2}:{3}", rc, (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                                if (OcaStatus.OK != rc)
                                {
                                    // Try again
                                    if (OcaStatus.Locked == rc)
                                    {
                                        // Wait some time and then try again to see if the proper reply comes
                                        Thread.Sleep(90 * 1000);
                                        rc = m_ocaFirmwareManagerProxy.Lock();
                                        OcfHostInterface.LogWarning("Re-aquire lock response {0} for {1} on {2}:{3}", rc, (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                                        if (OcaStatus.OK == rc)
                                        {
                                            rc = m_ocaFirmwareManagerProxy.Unlock();
                                            OcfHostInterface.LogWarning("Drop lock response {0} for {1} on {2}:{3}", rc, (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                                            if (OcaStatus.OK != rc)
                                            {
                                                // The upload only fails here if the lock could be
                                                // taken but not released again. If re-locking itself
                                                // fails, the result is left as it was.
                                                m_bFailed = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        m_bFailed = true;
                                    }
                                }

                                // Stop receiving notifications
                                m_ocaFirmwareManagerProxy.ResponseReceived -= OnOcaResponseReceived;
                                // Cleanup, must wait again at the same stage to confirm the state change
                                m_startCommandTime = 0;
                                // Exit
                                m_uploadState = UploadState.Finished;
                            }
                        }
                        else
                        {
                            OcfHostInterface.LogError("Timeout on waiting for unlock response {0} for {1}:{2}", (OmneoComponent)((ushort)ComponentType), HostOrIpAddress, Port);
                            m_startCommandTime = 0;
                        }
                    }
                }
                else
                {
                    OcfHostInterface.LogError("Unknown registration type {0} on {1}:{2}", m_registrationType, HostOrIpAddress, Port);
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                }
            }
        }

        /// <summary>
        /// Finish upload processing
        /// </summary>
        private void Finish()
        {
            // Remove data from TFTP server and stop using shared instance, if we are using a shared server
            if (m_imageFileName != null)
            {
                // The file is removed only if it was registered. Other uploads sharing the server
                // keep their own files.
                TftpServerHelper.RemoveData(m_imageFileName);
                OcfHostInterface.LogInfo("Removed file '{0}' from TFTP server", m_imageFileName);
            }
            if (m_bTftpServerInUse)
            {
                TftpServerHelper.SessionFinished -= OnSessionFinished;
                TftpServerHelper.SessionProgress -= OnSessionProgress;
                TftpServerHelper.StopUsingServer();
            }

            // Dispose OCP proxies
            if (m_ocpDeviceManagerProxy != null)
            {
                m_ocpDeviceManagerProxy.StateChanged -= OnOcpDeviceStateChanged;
                m_ocpDeviceManagerProxy.Dispose();
                m_ocpDeviceManagerProxy = null;
            }
            if (m_ocpFirmwareManagerProxy != null)
            {
                m_ocpFirmwareManagerProxy.Dispose();
                m_ocpFirmwareManagerProxy = null;
            }

            // Dispose OCA unlocked our lock on the device
            if (m_ocaDeviceManagerProxy != null)
            {
                m_ocaDeviceManagerProxy.Dispose();
                m_ocaDeviceManagerProxy = null;
            }
            if (m_ocaFirmwareManagerProxy != null)
            {
                m_ocaFirmwareManagerProxy.Dispose();
                m_ocaFirmwareManagerProxy = null;
            }
            if (m_ocaDeviceManagerEventHandler != null)
            {
                using (IOcaBlock rootBlock = m_firmwareUploadManager.RootBlock)
                {
                    rootBlock?.RemoveObject(m_ocaDeviceManagerEventHandler.ObjectNumber);
                }
                m_ocaDeviceManagerEventHandler.StateChanged -= OnOcaDeviceManagerStateChanged;
                m_ocaDeviceManagerEventHandler.Dispose();
                m_ocaDeviceManagerEventHandler = null;
            }
            if (m_ocaSubscriptionManagerProxy != null)
            {
                if (OcaSessionID.Invalid != m_ocaSessionID)
                {
                    // RemoveSubscription is only sent while the session is valid. A lost session
                    // has already been cleared by OnOcaConnectionLost.
                    m_ocaSubscriptionManagerProxy.RemoveSubscription(m_ocaEvent, m_method);
                }
                m_ocaSubscriptionManagerProxy.Dispose();
                m_ocaSubscriptionManagerProxy = null;
            }

            // Disconnect session
            if (SessionID.INVALID != m_ocpSessionID)
            {
                OcpCommandHandlerController.Instance.Disconnect(m_ocpSessionID);
                OcfHostInterface.LogInfo("Disconnected from {0}:{1} (session = {2})", HostOrIpAddress, Port, m_ocpSessionID);
                m_ocpSessionID = SessionID.INVALID;
            }

            if (OcaSessionID.Invalid != m_ocaSessionID)
            {
                m_firmwareUploadManager.CommandHandlerController?.Disconnect(m_ocaSessionID);
                OcfHostInterface.LogInfo("Disconnected from {0}:{1} (session = {2})", HostOrIpAddress, Port, m_ocaSessionID);
                m_ocaSessionID = OcaSessionID.Invalid;
            }

            // Signal result
            if (m_bFailed)
            {
                NotifyUploadStatus(FirmwareUploadStatus.Failed);
            }
            else
            {
                NotifyUploadStatus(FirmwareUploadStatus.Finished);
                // 100 is reported only on success. A failed upload leaves the last reported
                // progress as it was.
                NotifyUploadProgress(100);
            }
        }

        /// <summary>
        /// Notify any event listeners of the status change event
        /// </summary>
        /// <param name="status">Upload status</param>
        private void NotifyUploadStatus(FirmwareUploadStatus status)
        {
            UploadStatus?.Invoke(this, new UploadEventArgs(ComponentType, HostOrIpAddress, Port, status));
        }

        /// <summary>
        /// Notify upload progress
        /// </summary>
        /// <param name="progress">Progress value</param>
        private void NotifyUploadProgress(Double progress)
        {
            UploadProgress?.Invoke(this, new ProgressEventArgs(ComponentType, HostOrIpAddress, Port, progress));
        }

        /// <summary>
        /// The progress event delivered by the TFTP server
        /// </summary>
        /// <param name="sender">Source of the Event</param>
        /// <param name="e">TftpEventargs</param>
        private void OnSessionProgress(Object sender, TftpProgressEventArgs e)
        {
            // The TFTP server is shared with other uploads, so its events arrive for every file it
            // serves. The ordinal match on the per-host image file name keeps other devices'
            // progress out of this upload.
            if (e.FileName.Equals(m_imageFileName, StringComparison.Ordinal))
            {
                // Only the transfer phase is mapped here. The TFTP progress on a 0 to 100 scale is
                // placed in the range 0 to DATA_TRANSPORT_PROGRESS_PART (30), and
                // WaitForStateOperational continues from 30. Changing DATA_TRANSPORT_PROGRESS_PART
                // moves the boundary for both phases at once.
                NotifyUploadProgress(CalculateProgress(0, DATA_TRANSPORT_PROGRESS_PART, e.Progress, 100));
            }
        }

        /// <summary>
        /// The session finished event delivered by the TFTP server
        /// </summary>
        /// <param name="sender">Source of the Event</param>
        /// <param name="e">TftpEventargs</param>
        private void OnSessionFinished(Object sender, TftpFinishedEventArgs e)
        {
            // The same file-name filter as for progress. Without it, another device finishing its
            // transfer would release this upload's wait.
            if (e.FileName.Equals(m_imageFileName, StringComparison.Ordinal))
            {
                // The state must be stored before Set. WaitForAllDataSent reads
                // m_dataTransferFinishedState as soon as WaitOne returns.
                m_dataTransferFinishedState = e.State;
                // This is an AutoResetEvent, so one Set releases exactly one WaitOne. A finish
                // that arrives while no step is waiting stays signalled until the next WaitOne in
                // WaitForAllDataSent.
                if (!m_dataTransferFinished.Set())
                {
                    OcfHostInterface.LogInfo("The data transfer finished event could not be signalled");
                }
            }
        }

        /// <summary>
        /// Failsafe device discovered callback
        /// </summary>
        /// <param name="sender">Sender of the notification</param>
        /// <param name="e">Event arguments</param>
        private void OnFailsafeDeviceDiscovered(Object sender, DiscoveredDeviceEventArgs e)
        {
            // Only an added fail-safe announcement for this exact host name counts. The flag is
            // consumed by WaitForStateOperational, which fails the upload when it sees it.
            if (e.Added && e.HostName == HostOrIpAddress)
            {
                m_bFailSafe = true;
            }
        }

        /// <summary>
        /// Device discovered callback
        /// </summary>
        /// <param name="sender">Sender of the notification</param>
        /// <param name="e">Event arguments</param>
        private void OnDeviceDiscovered(Object sender, DiscoveredDeviceEventArgs e)
        {
            if (!Disposed)
            {
                if (e.Added)
                {
                    // The device may be known either by host name or by IP address. Both are
                    // compared because HostOrIpAddress can hold either form.
                    if (e.HostName.Equals(HostOrIpAddress, StringComparison.OrdinalIgnoreCase) ||
                        e.HostIpAddress.Equals(HostOrIpAddress, StringComparison.OrdinalIgnoreCase))
                    {
                        UInt16 port = e.Port;
                        // Discovery reports the plain port 9470. A secure connection must use
                        // 9471, so the port is mapped here before it is compared with the current
                        // one. Otherwise every discovery event would switch a secure upload back
                        // to the insecure port.
                        if (OcpConstants.INSECURE_CONNECTION_PORT == port && m_secure)
                        {
                            // We need to work with the secure port when using a secure connection!
                            port = OcpConstants.SECURE_CONNECTION_PORT;
                        }
                        if (port != Port)
                        {
                            OcfHostInterface.LogInfo("Port changed for {0} ({1}) from {2} to {3}", e.HostIpAddress, HostOrIpAddress, Port, port);
                            Port = port;
                        }
                        // The registration type decides which protocol branch every later step
                        // takes. A change reported here during an upload sends the remaining steps
                        // down the other branch, which uses different proxies and session fields.
                        if (m_registrationType != e.RegistrationType)
                        {
                            OcfHostInterface.LogInfo("Registration type changed from {0} to {1} for {2} ({3}) {4}:{5}", m_registrationType, e.RegistrationType, e.HostIpAddress, HostOrIpAddress, e.HostName, e.Port);
                            m_registrationType = e.RegistrationType;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Event received from the Ixdalin.CAP.Library that connection was lost. This will
        /// make sure we do no attempt to disconnect in the Dispose method.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void OnOcaConnectionLost(object sender, Oca.Ocf.ConnectionLostEventArgs e)
        {
            // Only this upload's session is handled. The controller raises this event for every
            // session it manages.
            if (m_ocaSessionID == e.SessionID)
            {
                OcfHostInterface.LogInfo("OCA connection lost for {0}:{1} (session = {2})", HostOrIpAddress, Port, m_ocaSessionID);
                // We cannot mark the proxies as broken without adding severe dependancies and
                // headaches. Since we just want to avoid trying to disconnect a session that
                // has already been disconnected, we just reset the OCP and OCA session ID
                // values to INVALID.
                if (m_firmwareUploadManager != null)
                {
                    m_firmwareUploadManager.CommandHandlerController?.Disconnect(m_ocaSessionID);
                }
                else
                {
                    OcfHostInterface.LogWarning("Firmware Upload Manager not set, so disconnect not executed");
                }
                // Marking the session invalid stops Finish, Dispose and the reconnect branch from
                // disconnecting it again. It also makes the wait states see the loss.
                m_ocaSessionID = OcaSessionID.Invalid;
            }
        }

        /// <summary>
        /// Event received from the Ixdalin.CAP.Library that connection was lost. This will
        /// make sure we do no attempt to disconnect in the Dispose method.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event args.</param>
        private void OnOcpConnectionLost(object sender, Ixdalin.CAP.OCP.ConnectionLostEventArgs e)
        {
            if (m_ocpSessionID == e.SessionID)
            {
                OcfHostInterface.LogInfo("OCP connection lost for {0}:{1} (session = {2})", HostOrIpAddress, Port, m_ocpSessionID);
                // We cannot mark the proxies as broken without adding severe dependancies and
                // headaches. Since we just want to avoid trying to disconnect a session that
                // has already been disconnected, we just reset the OCP and OCA session ID
                // values to INVALID.
                Ixdalin.CAP.OCP.OcpCommandHandlerController.Instance.Disconnect(m_ocpSessionID);
                // The invalid session is picked up by WaitForAllDataSent and
                // WaitForStateOperational, which fail or reconnect accordingly.
                m_ocpSessionID = SessionID.INVALID;
            }
        }
        #endregion
    }
}
