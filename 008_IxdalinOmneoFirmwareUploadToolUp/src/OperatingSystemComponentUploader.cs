/*
 * Uploads an operating system component package to an OCA device through a state machine. The
 * caller supplies the image and its CRC with SetData, registers a firmware upload manager, and
 * then calls ExecuteUploadStep in a loop until it returns false. The steps check parameters,
 * connect through the manager, and read the package name and version from the image's RPM header.
 * They compare that version with the one installed on the device, and only when the image is newer
 * do they begin an active image update, wait for the updating state, send numbered packets, verify
 * the CRC and end the update. Packet and end commands are asynchronous: OnOcaResponseReceived
 * collects their response handles in a locked list that later steps poll, and every time-out is
 * measured against one stopwatch started in the first step. Once the update has begun, most
 * failures pass through Ending so that the proxies are released and the session closed, and Finish
 * then raises a Failed or Finished status.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Ixdalin.CAP.OCP.Data;
using Ixdalin.Omneo;
using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.Helpers;
using Oca.HostInterface.Interfaces;
using Oca.Occ.DataTypes.Framework;
using Version = System.Version;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload.OperatingSystemComponent
{
    /// <summary>
    /// The manager must be set with SetFirmwareUploadManager and data with SetData before the
    /// CheckParameters step runs, otherwise the upload fails there without any network use.
    /// </summary>
    public class OperatingSystemComponentUploader : BaseClass, IFirmwareImageUploader, IFirmwareUploadManagerUser
    {
        /// <summary>
        /// Name reported in every ObjectDisposedException thrown by members once the object is
        /// disposed.
        /// </summary>
        private const string OBJECT_NAME = "OperatingSystemComponentUploader";
        /// <summary>
        /// Packet size used when the device reports its Firmware component at version 8.40 or
        /// higher; chosen in CheckVersion.
        /// </summary>
        private const uint MAX_NUMBER_OF_BYTES_PER_PACKET_NEW_HP_IMAGE = 16000;
        /// <summary>
        /// Packet size for older firmware, and also the fallback when the firmware version cannot
        /// be read from the device.
        /// </summary>
        private const uint MAX_NUMBER_OF_BYTES_PER_PACKET_OLD_HP_IMAGE = 2000;
        /// <summary>
        /// Data transfer maps onto the range 0 to 80 of the progress events; the value 100 comes
        /// only from Finish after a successful run.
        /// </summary>
        private const double DATA_TRANSPORT_PROGRESS_PART = 80d;
        /// <summary>
        /// Milliseconds, like the other time-outs, compared against m_timer.ElapsedMilliseconds;
        /// the time the device has to report the Updating state after the update is begun.
        /// </summary>
        private const int WAIT_UPDATING_TIME_OUT = 30000;
        /// <summary>
        /// Milliseconds allowed between sending the end-update command and receiving its response.
        /// </summary>
        private const int UPLOAD_END_TIME_OUT = 180000;
        /// <summary>
        /// Milliseconds allowed per packet between sending it and receiving its response; the count
        /// restarts with every packet.
        /// </summary>
        private const int ADD_DATA_TIME_OUT = 15000;
        /// <summary>
        /// Byte offsets into the package lead: positions 4 and 5 hold the major and minor format
        /// numbers that DeterminePackageType accepts or rejects.
        /// </summary>
        private const int RPM_MAJOR_VERSION_POSITION = 4;
        private const int RPM_MINOR_VERSION_POSITION = 5;
        /// <summary>
        /// The name-and-version text is read as 66 bytes starting at offset 10; unused bytes are
        /// NULs, which GetPackageVersion strips.
        /// </summary>
        private const int RPM_NAME_POSITION = 10;
        private const int RPM_NAME_LENGTH = 66;
        /// <summary>
        /// Images of this length or shorter are never treated as RPM packages.
        /// </summary>
        private const int RPM_LEAD_LENGTH = 94;
        /// <summary>
        /// Matches one leading character that is neither a tilde nor an ASCII letter or digit;
        /// CompareRpmVersionPart removes that single character before comparing.
        /// </summary>
        private const string VALID_RPM_VERSION_START_CHARACTERS_REGEX = "^[^~A-Za-z0-9]";

        /// <summary>
        /// Builds a new Regex on every call.
        /// </summary>
        private static Regex ValidRpmVersionStartCharactersRegex()
        {
            return new Regex(VALID_RPM_VERSION_START_CHARACTERS_REGEX, RegexOptions.Compiled);
        }
        /// <summary>
        /// Matches any string whose first character is not a decimal digit; GetPackageName uses it
        /// to tell name segments from the start of the version. An empty string does not match,
        /// which ends that loop.
        /// </summary>
        private static Regex NotStartWithNumberRegex()
        {
            return new Regex("^\\D.*", RegexOptions.Compiled);
        }

        /// <summary>
        /// Expected first four bytes of an RPM image, compared element by element in
        /// DeterminePackageType.
        /// </summary>
        private readonly byte[] RPM_IDENTIFICATION = { 0xED, 0xAB, 0xEE, 0xDB };

        //The interval in which we receive the progress notifications from 
        //the upload manager do not correspond to the progress notifications we send out.
        //Therefore we keep a list of received responses for commands to not miss one.
        private readonly List<uint> m_receivedResponses = new List<uint>();
             
        private bool m_useIpV6;
        private string m_hostOrIpAddress;
        private int m_port;
        private IPAddress m_localIPAddress;
        /// <summary>
        /// Selects whether Connect asks the manager for a secure session; it also changes the
        /// wording of the connect log message.
        /// </summary>
        private bool m_secure;

        /// <summary>
        /// Image bytes from SetData; CheckParameters requires them to be non-null and non-empty,
        /// and every later step reads from them.
        /// </summary>
        private byte[] m_data;
        /// <summary>
        /// Holds the bit pattern of the int passed to SetData and is handed to VerifyImage.
        /// </summary>
        private uint m_crc;

        /// <summary>
        /// Starts at Idle, the enum default, and each step method moves it forward or to Ending or
        /// Finished.
        /// </summary>
        private UploadState m_uploadState;
        /// <summary>
        /// OcaSessionID.Invalid whenever no session is open; End and the no-update branch of
        /// CheckVersion reset it after disconnecting.
        /// </summary>
        private Oca.Occ.DataTypes.Framework.OcaSessionID m_ocaSessionID;
        /// <summary>
        /// Created in Start and used only to poll the device state in WaitForStateUpdating; End
        /// disposes it.
        /// </summary>
        private Oca.Occ.Proxies.Managers.OcaDeviceManagerProxy m_ocaDeviceManagerProxy;
        /// <summary>
        /// Created in CheckVersion and used for the version queries, the update commands and
        /// response events until End disposes it.
        /// </summary>
        private OmneoFirmwareManagerProxy m_omneoFirmwareManagerProxy;
        /// <summary>
        /// Zero means the wait has not started; the first WaitForStateUpdating call records the
        /// stopwatch time here.
        /// </summary>
        private long m_startWaitUpdatingTime;
        /// <summary>
        /// Zero means no packet is in flight; a nonzero value marks when the current packet was
        /// sent and makes SendData poll instead of send.
        /// </summary>
        private long m_startAddImageDataCommandTime;
        /// <summary>
        /// Handle of the outstanding asynchronous command, shared by the packet commands and the
        /// end command, and matched against m_receivedResponses.
        /// </summary>
        private Oca.Occ.DataTypes.OcaUint32 m_ocaCommandHandle;
        /// <summary>
        /// Incremented before each send, so the first packet is number 1.
        /// </summary>
        private uint m_packetNumber;
        /// <summary>
        /// Chosen once in CheckVersion from the device firmware version, and it caps every packet.
        /// </summary>
        private uint m_maxBytesToSend;
        /// <summary>
        /// Size of the packet in flight: the remaining bytes capped at m_maxBytesToSend.
        /// </summary>
        private uint m_bytesToSend;
        /// <summary>
        /// Bytes acknowledged by the device; it grows only after EndAddImageData returns OK, so it
        /// is also the offset of the next packet.
        /// </summary>
        private int m_bytesSent;
        /// <summary>
        /// Zero means the end-update command has not been sent yet.
        /// </summary>
        private long m_startEndUploadTime;
        private IFirmwareUploadManager m_firmwareUploadManager;
        /// <summary>
        /// Once set it is never cleared; it decides whether Finish reports Failed or Finished and
        /// makes End clean up without waiting for a response.
        /// </summary>
        private bool m_bFailed;
        /// <summary>
        /// Created in the Idle step; every time-out is measured against its elapsed milliseconds.
        /// </summary>
        private Stopwatch m_timer;

        /// <summary>
        /// Steps in the order ExecuteUploadStep normally runs them; the waiting, sending and ending
        /// states stay in place across calls while they poll.
        /// </summary>
        private enum UploadState
        {
            Idle,
            CheckParameters,
            Connecting,
            CheckingVersion,
            Starting,
            WaitingForStateUpdating,
            SendingData,
            VerifyingData,
            Ending,
            Finished
        }

        /// <summary>
        /// Only RPM images are recognised; Unknown stops the upload as failed in CheckVersion.
        /// </summary>
        private enum ComponentPackageType
        {
            Unknown,
            Rpm
        }

        /// <summary>
        /// Raised with Uploading once the parameters are valid, and with Failed or Finished from
        /// Finish.
        /// </summary>
        public event EventHandler<UploadEventArgs> UploadStatus;
        /// <summary>
        /// Raised after each acknowledged packet with a value in the data-transfer range, and with
        /// 100 on success.
        /// </summary>
        public event EventHandler<ProgressEventArgs> UploadProgress;

        /// <summary>
        /// Fixed value; it is also cast to OmneoComponent for logging and further to OcaComponent
        /// when the update is begun in Start.
        /// </summary>
        public OcpComponent ComponentType
        {
            get
            {
                if (!Disposed)
                {
                    return OcpComponent.OperatingSystemComponent;
                }
                else
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }
            }
        }

        /// <summary>
        /// This uploader sets no limit of its own on parallel uploads.
        /// </summary>
        public int MaximumConcurrentUploads
        {
            get
            {
                if (!Disposed)
                {
                    return int.MaxValue;
                }
                else
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }
            }
        }

        public bool UseIpV6
        {
            get
            {
                if (!Disposed)
                {
                    return m_useIpV6;
                }
                else
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }
            }

            set
            {
                if (!Disposed)
                {
                    m_useIpV6 = value;
                }
                else
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }
            }
        }

        public string HostOrIpAddress
        {
            get
            {
                if (!Disposed)
                {
                    return m_hostOrIpAddress;
                }
                else
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }
            }

            set
            {
                if (!Disposed)
                {
                    m_hostOrIpAddress = value;
                }
                else
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }
            }
        }

        public int Port
        {
            get
            {
                if (!Disposed)
                {
                    return m_port;
                }
                else
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }
            }

            set
            {
                if (!Disposed)
                {
                    m_port = value;
                }
                else
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }
            }
        }

        public bool Secure
        {
            get
            {
                if (!Disposed)
                {
                    return m_secure;
                }
                else
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }
            }

            set
            {
                if (!Disposed)
                {
                    m_secure = value;
                }
                else
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }
            }
        }

        public IPAddress LocalIPAddress
        {
            get
            {
                if (!Disposed)
                {
                    return m_localIPAddress;
                }
                else
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }
            }

            set
            {
                if (!Disposed)
                {
                    m_localIPAddress = value;
                }
                else
                {
                    throw new ObjectDisposedException(OBJECT_NAME);
                }
            }
        }

        public OperatingSystemComponentUploader()
        {

        }

#region public methods
        /// <summary>
        /// The array is stored, not copied, so changes made to it afterwards change what is sent. A
        /// negative crc keeps its bits under the default unchecked conversion, e.g. -1 becomes
        /// 0xFFFFFFFF.
        /// </summary>
        public void SetData(byte[] data, int crc)
        {
            if (!Disposed)
            {
                m_data = data;
                m_crc = (uint)crc;
            }
            else
            {
                throw new ObjectDisposedException(OBJECT_NAME);
            }
        }

        /// <summary>
        /// Runs exactly one step per call and returns true while more steps remain; it returns
        /// false only when the Finished step runs. Polling steps return without changing state
        /// until their response arrives or their time-out passes, so the caller simply keeps
        /// calling.
        /// </summary>
        public bool ExecuteUploadStep()
        {
            if (!Disposed)
            {
                bool bStepExecuted = true;

                switch (m_uploadState)
                {
                    case UploadState.Idle:
                        //reset and start timer
                        m_timer = new Stopwatch();
                        m_timer.Start();

                        // Idle only starts the timer; the parameter check happens on the next
                        // call.
                        m_uploadState = UploadState.CheckParameters;
                        break; 
                    case UploadState.CheckParameters:
                        CheckParameters();
                        break;

                    case UploadState.Connecting:
                        Connect();
                        break;

                    case UploadState.CheckingVersion:
                        CheckVersion();
                        break;

                    case UploadState.Starting:
                        Start();
                        break;

                    case UploadState.WaitingForStateUpdating:
                        WaitForStateUpdating();
                        break;

                    case UploadState.SendingData:
                        SendData();
                        break;

                    case UploadState.VerifyingData:
                        VerifyData();
                        break;

                    case UploadState.Ending:
                        End();
                        break;

                    case UploadState.Finished:
                        Finish();
                        // Returning false tells the caller to stop stepping; the final status
                        // event has just been raised by Finish.
                        bStepExecuted = false;
                        m_timer?.Stop();
                        break;
                }

                return bStepExecuted;
            }
            else
            {
                throw new ObjectDisposedException(OBJECT_NAME);
            }
        }

        /// <summary>
        /// Must be called before CheckParameters runs; a null manager is rejected at once.
        /// </summary>
        public void SetFirmwareUploadManager(IFirmwareUploadManager firmwareUploadManager)
        {
            m_firmwareUploadManager = firmwareUploadManager ?? throw new ArgumentNullException("firmwareUploadManager");            
        }

        /// <summary>
        /// Proxies are disposed only on an explicit Dispose. The references are dropped in either
        /// case, and the base disposal runs even if a proxy's Dispose throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (!Disposed)
                {
                    if (disposing)
                    {
                        m_ocaDeviceManagerProxy?.Dispose();
                        m_omneoFirmwareManagerProxy?.Dispose();
                    }

                    m_ocaDeviceManagerProxy = null;
                    m_omneoFirmwareManagerProxy = null;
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
        /// Checks both preconditions before any network use; when both are missing, both warnings
        /// are logged.
        /// </summary>
        private void CheckParameters()
        {
            bool bParametersValid = true;

            if ((m_data == null) || (m_data.Length == 0))
            {
                OcfHostInterface.LogWarning("No data to be sent to {0}:{1} for component {2}", HostOrIpAddress, Port, (OmneoComponent)ComponentType);
                bParametersValid = false;
            }

            if (m_firmwareUploadManager == null)
            {
                OcfHostInterface.LogWarning("No firmware upload manager available.");
                bParametersValid = false;
            }

            if (bParametersValid)
            {
                // Uploading is announced here, before any connection attempt.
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
        /// Only the two OCA registration types are accepted; the manager resolves the registration
        /// type, domain name and service browser from the host name.
        /// </summary>
        private void Connect()
        {
            //try to get registration type
            string strRegistrationType = m_firmwareUploadManager.GetDeviceRegistrationType(HostOrIpAddress);

            if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase) ||
                FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase))
            {
                OcfHostInterface.LogInfo("Trying to make a{0} connection to {1}:{2}", Secure ? " secure" : "n insecure", HostOrIpAddress, Port);

                // The as cast yields null if the manager returns another browser type, and that
                // null is passed on to Connect.
                Ocp1ServiceBrowser ocpServiceBrowser = m_firmwareUploadManager.GetServiceBrowser(strRegistrationType, m_firmwareUploadManager.GetDeviceDomainName(HostOrIpAddress)) as Ocp1ServiceBrowser;

                m_ocaSessionID = m_firmwareUploadManager.Connect(
                    HostOrIpAddress,
                    Port,
                    Oca.HostInterface.Interfaces.SocketNetworkProtocolType.OneWay,
                    ocpServiceBrowser,
                    HostOrIpAddress,
                    Secure,
                    m_firmwareUploadManager.PskIdentity);

                // OcaSessionID.Invalid is the only failure signal checked from the connect call.
                if (Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid != m_ocaSessionID)
                {
                    OcfHostInterface.LogInfo("Connected to {0}:{1} (session = {2})", HostOrIpAddress, Port, m_ocaSessionID);
                    m_uploadState = UploadState.CheckingVersion;
                }
                else
                {
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                }
            }
            else
            {
                // Any other type, including a null result from the manager, ends the upload as
                // failed without connecting.
                OcfHostInterface.LogError("Unknown registration type {0} on {1}:{2}", strRegistrationType, HostOrIpAddress, Port);
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
            }
        }

        /// <summary>
        /// Decides whether an upload is needed at all and, if so, picks the packet size; every
        /// failure here goes straight to Finished.
        /// </summary>
        private void CheckVersion()
        {
            //try to get registration type
            string strRegistrationType = m_firmwareUploadManager.GetDeviceRegistrationType(HostOrIpAddress);

            if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase) ||
                FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase))
            {
                Oca.Occ.DataTypes.Framework.OcaSessionID ocaSessionID = m_ocaSessionID;
                if (Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid != ocaSessionID)
                {
                    // The package name and version come from the image itself, not from the
                    // device.
                    ComponentPackageType packageType = DeterminePackageType();
                    if (ComponentPackageType.Unknown != packageType)
                    {
                        string packageName = GetPackageName(packageType);
                        string newVersion = GetPackageVersion(packageType);

                        // The proxy is bound to the open session and stays alive through Start,
                        // SendData, VerifyData and End.
                        m_omneoFirmwareManagerProxy = new OmneoFirmwareManagerProxy(m_firmwareUploadManager.CommandHandlerController, ocaSessionID);

                        OcfHostInterface.LogInfo("Retrieving installed {0} package version on {1}:{2}", packageType, HostOrIpAddress, Port);
                        // installedVersion carries the device's version text for the package named
                        // in the image.
                        OcaStatus resultStatus = m_omneoFirmwareManagerProxy.GetOperatingSystemComponentVersion(new Oca.Occ.DataTypes.OcaString(packageName), out var installedVersion);
                        // A null name or version read from the image counts as failure just like a
                        // bad status, and the same error is logged.
                        if ((OcaStatus.OK == resultStatus) &&
                            (packageName != null) && (newVersion != null))
                        {
                            // Only a strictly newer image leads to an upload; an equal or older
                            // one ends the run without failure.
                            bool bUpdateRequired = UpdateRequired(packageType, packageName, installedVersion.Value, newVersion);

                            if (bUpdateRequired)
                            {
                                m_maxBytesToSend = 0;
                                //query image component version and determine MaxBytesToSend
                                resultStatus = m_omneoFirmwareManagerProxy.GetComponentVersions(out var versions);
                                if (OcaStatus.OK == resultStatus)
                                {
                                    foreach (var v in versions)
                                    {
                                        if (v.Component == Oca.Occ.DataTypes.Management.OcaComponent.Firmware)
                                        {
                                            // Example: firmware 8.40 or 9.0 gives 16000-byte
                                            // packets, while 8.39 gives 2000. Only the first
                                            // Firmware entry in the list is used.
                                            if ((v.Major > 8) || (v.Major == 8 && v.Minor >= 40))
                                            {
                                                m_maxBytesToSend = MAX_NUMBER_OF_BYTES_PER_PACKET_NEW_HP_IMAGE;
                                            }
                                            else
                                            {
                                                m_maxBytesToSend = MAX_NUMBER_OF_BYTES_PER_PACKET_OLD_HP_IMAGE;
                                            }

                                            OcfHostInterface.LogInfo("Using buffer size of {0} for {1} package version on {2}:{3}", m_maxBytesToSend, packageType, HostOrIpAddress, Port);

                                            break;
                                        }
                                    }
                                }

                                // Zero here means the query failed or listed no Firmware
                                // component.
                                if (0 == m_maxBytesToSend)
                                {
                                    //try fallback value for our HP devices
                                    m_maxBytesToSend = MAX_NUMBER_OF_BYTES_PER_PACKET_OLD_HP_IMAGE;
                                    OcfHostInterface.LogWarning("Checking HP version failed, using buffer size of {0} for {1} package version on {2}:{3}", m_maxBytesToSend, packageType, HostOrIpAddress, Port);
                                }

                                m_uploadState = UploadState.Starting;
                            }
                            else
                            {
                                // No update is needed, so the session is closed here without going
                                // through End; m_bFailed stays false, so Finish reports Finished
                                // with progress 100.
                                m_omneoFirmwareManagerProxy.Dispose();
                                m_omneoFirmwareManagerProxy = null;
                                m_firmwareUploadManager.CommandHandlerController?.Disconnect(m_ocaSessionID);
                                m_ocaSessionID = Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid;
                                m_uploadState = UploadState.Finished;
                            }
                        }
                        else
                        {
                            m_bFailed = true;
                            m_uploadState = UploadState.Finished;
                            OcfHostInterface.LogError("Retrieving installed {0} package version on {1}:{2} failed (rc = {3})", packageType, HostOrIpAddress, Port, resultStatus);
                        }
                    }
                    else
                    {
                        m_bFailed = true;
                        m_uploadState = UploadState.Finished;
                        OcfHostInterface.LogError("Unknown package type to update operating system component on {0}:{1}", HostOrIpAddress, Port);
                    }
                }
                else
                {
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                    OcfHostInterface.LogError("No connection available to update operating system component on {0}:{1}", HostOrIpAddress, Port);
                }
            }
            else
            {
                OcfHostInterface.LogError("Unknown registration type {0} on {1}:{2}", strRegistrationType, HostOrIpAddress, Port);
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
            }
        }

        /// <summary>
        /// Begins an active image update for this component, creating the device manager proxy
        /// first so that the next step can read the device state.
        /// </summary>
        private void Start()
        {
            //try to get registration type
            string strRegistrationType = m_firmwareUploadManager.GetDeviceRegistrationType(HostOrIpAddress);

            if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase) ||
                FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase))
            {
                Oca.Occ.DataTypes.Framework.OcaSessionID ocaSessionID = m_ocaSessionID;
                if (Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid != ocaSessionID)
                {
                    m_ocaDeviceManagerProxy = new Oca.Occ.Proxies.Managers.OcaDeviceManagerProxy(m_firmwareUploadManager.CommandHandlerController, ocaSessionID);

                    //start upload
                    OcfHostInterface.LogInfo("Starting {0} upload to {1}:{2}", (OmneoComponent)ComponentType, HostOrIpAddress, Port);
                    // The component is cast through OmneoComponent to the OCA component
                    // enumeration so the device knows which image is updated.
                    OcaStatus beginImageUpdateResult = m_omneoFirmwareManagerProxy.BeginActiveImageUpdate((Oca.Occ.DataTypes.Management.OcaComponent)(OmneoComponent)ComponentType);
                    if (OcaStatus.OK == beginImageUpdateResult)
                    {
                        m_uploadState = UploadState.WaitingForStateUpdating;
                    }
                    else
                    {
                        m_bFailed = true;
                        m_uploadState = UploadState.Finished;
                        OcfHostInterface.LogError("Starting upload {0} on {1}:{2} failed (rc = {3})", (OmneoComponent)ComponentType, HostOrIpAddress, Port, beginImageUpdateResult);
                    }
                }
                else
                {
                    m_bFailed = true;
                    m_uploadState = UploadState.Finished;
                    OcfHostInterface.LogError("Starting upload {0} on {1}:{2} failed (No connection available)", (OmneoComponent)ComponentType, HostOrIpAddress, Port);
                }
            }
            else
            {
                OcfHostInterface.LogError("Unknown registration type {0} on {1}:{2}", strRegistrationType, HostOrIpAddress, Port);
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
            }
        }

        /// <summary>
        /// Polls the device on each call until its state has Updating set and DFURunning clear; any
        /// other state, or a failed GetState call, just leaves the state unchanged for the next
        /// call.
        /// </summary>
        private void WaitForStateUpdating()
        {
            //try to get registration type
            string strRegistrationType = m_firmwareUploadManager.GetDeviceRegistrationType(HostOrIpAddress);

            if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase) ||
                FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase))
            {
                if (0 == m_startWaitUpdatingTime)
                {
                    m_startWaitUpdatingTime = m_timer.ElapsedMilliseconds;
                }

                long timeSpan = m_timer.ElapsedMilliseconds;
                Oca.Occ.DataTypes.Framework.OcaSessionID ocaSessionID = m_ocaSessionID;
                // Fails once the session is gone, the controller is missing or more than 30
                // seconds have passed since the first call of this step.
                if ((null != m_firmwareUploadManager.CommandHandlerController) &&
                    m_firmwareUploadManager.CommandHandlerController.IsSessionIDValid(ocaSessionID) &&
                    (timeSpan - m_startWaitUpdatingTime <= WAIT_UPDATING_TIME_OUT))
                {
                    //check device state
                    if ((OcaStatus.OK == m_ocaDeviceManagerProxy.GetState(out var state)) &&
                            state.HasFlag(Oca.Occ.DataTypes.Management.OcaDeviceState.Updating) &&
                            !state.HasFlag(Oca.Occ.DataTypes.Management.OcaDeviceState.DFURunning))
                    {
                        OcfHostInterface.LogInfo("Device state on {0}:{1} now {2}", HostOrIpAddress, Port, state);
                        // Only from this point on is image data sent.
                        m_uploadState = UploadState.SendingData;
                    }
                }
                else
                {
                    // Going to Ending rather than Finished lets End send the end-update command
                    // and close the session.
                    m_bFailed = true;
                    m_uploadState = UploadState.Ending;
                    OcfHostInterface.LogError("Device not in updating state to upload {0} on {1}:{2}", (OmneoComponent)ComponentType, HostOrIpAddress, Port);
                }
            }
            else
            {
                OcfHostInterface.LogError("Unknown registration type {0} on {1}:{2}", strRegistrationType, HostOrIpAddress, Port);
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
            }
        }

        /// <summary>
        /// Each packet takes two phases across calls: with no packet in flight it sends the next
        /// slice asynchronously, and on later calls it checks whether the device has answered that
        /// command.
        /// </summary>
        private void SendData()
        {
            //try to get registration type
            string strRegistrationType = m_firmwareUploadManager.GetDeviceRegistrationType(HostOrIpAddress);

            if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase) ||
                FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase))
            {
                if (0 == m_startAddImageDataCommandTime)
                {
                    // The handler is subscribed before sending so that a fast response is not
                    // missed.
                    m_omneoFirmwareManagerProxy.ResponseReceived += OnOcaResponseReceived;
                    m_startAddImageDataCommandTime = m_timer.ElapsedMilliseconds;
                    // Example: 35000 bytes with a 16000-byte limit gives packets of 16000, 16000
                    // and 3000 bytes, numbered 1 to 3.
                    m_bytesToSend = (uint)(m_data.Length - m_bytesSent);
                    if (m_maxBytesToSend < m_bytesToSend)
                    {
                        m_bytesToSend = m_maxBytesToSend;
                    }
                    // Each packet is a fresh copy of the slice starting at the acknowledged
                    // offset.
                    byte[] packet = new byte[m_bytesToSend];
                    Array.Copy(m_data, m_bytesSent, packet, 0, (int)m_bytesToSend);

                    m_packetNumber++;
                    // If the send cannot be issued, the handler is removed and the in-flight
                    // marker cleared before the upload moves to Ending.
                    if (!m_omneoFirmwareManagerProxy.BeginAddImageData((Oca.Occ.DataTypes.OcaUint32)m_packetNumber, new Oca.Occ.DataTypes.OcaBlob(packet), out m_ocaCommandHandle))
                    {
                        m_bFailed = true;
                        m_uploadState = UploadState.Ending;
                        OcfHostInterface.LogError("Could not asynchronously send out packet {0} ({1} bytes) for {2} to {3}:{4}", m_packetNumber, m_bytesToSend, (OmneoComponent)ComponentType, HostOrIpAddress, Port);
                        m_omneoFirmwareManagerProxy.ResponseReceived -= OnOcaResponseReceived;
                        m_startAddImageDataCommandTime = 0;
                    }
                }

                // Skips the wait when the send just above failed.
                if (!m_bFailed)
                {
                    long timeSpan = m_timer.ElapsedMilliseconds;
                    Oca.Occ.DataTypes.Framework.OcaSessionID ocaSessionID = m_ocaSessionID;
                    // The 15-second limit counts from the send of the current packet, and a closed
                    // session fails the upload at once.
                    if ((null != m_firmwareUploadManager.CommandHandlerController) &&
                        m_firmwareUploadManager.CommandHandlerController.IsSessionIDValid(ocaSessionID) &&
                        (timeSpan - m_startAddImageDataCommandTime <= ADD_DATA_TIME_OUT))
                    {
                        bool bResponseReceived;
                        lock (m_receivedResponses)
                        {
                            // Clearing the list on a match drops any other handles collected so
                            // far, so only a response to the current command counts.
                            bResponseReceived = m_receivedResponses.Contains(m_ocaCommandHandle);
                            if (bResponseReceived)
                            {
                                m_receivedResponses.Clear();
                            }
                        }

                        if (bResponseReceived)
                        {
                            // Collects the command result; only OK advances the byte count.
                            OcaStatus addImageDataResult = m_omneoFirmwareManagerProxy.EndAddImageData(m_ocaCommandHandle);
                            if (OcaStatus.OK == addImageDataResult)
                            {
                                // Moves the offset past the acknowledged bytes so the next packet
                                // starts there.
                                m_bytesSent += (int)m_bytesToSend;

                                // Progress moves from 0 to 80 as bytes are acknowledged; after the
                                // first 16000 of 35000 bytes the calculator gets that range with
                                // 16000 and 35000.
                                NotifyUploadProgress(ProgressCalculator.CalculateProgress(0, DATA_TRANSPORT_PROGRESS_PART, m_bytesSent, m_data.Length));

                                // Otherwise the state stays SendingData, and because the marker is
                                // reset below, the next call sends the following packet.
                                if (m_bytesSent == m_data.Length)
                                {
                                    m_uploadState = UploadState.VerifyingData;
                                }
                            }
                            else
                            {
                                m_bFailed = true;
                                m_uploadState = UploadState.Ending;
                                OcfHostInterface.LogError("Could not send packet {0} for {1} to {2}:{3}. Result = {4}", m_packetNumber, (OmneoComponent)ComponentType, HostOrIpAddress, Port, addImageDataResult);
                            }

                            // Both outcomes release the handler and reset the marker, so the next
                            // call either sends a new packet or starts End cleanly.
                            m_omneoFirmwareManagerProxy.ResponseReceived -= OnOcaResponseReceived;
                            m_startAddImageDataCommandTime = 0;
                        }
                    }
                    else
                    {
                        m_bFailed = true;
                        m_uploadState = UploadState.Ending;
                        OcfHostInterface.LogError("Time out sending packet {0} for {1} to {2}:{3}", m_packetNumber, (OmneoComponent)ComponentType, HostOrIpAddress, Port);
                        m_omneoFirmwareManagerProxy.ResponseReceived -= OnOcaResponseReceived;
                        m_startAddImageDataCommandTime = 0;
                    }
                }
            }
            else
            {
                OcfHostInterface.LogError("Unknown registration type {0} on {1}:{2}", strRegistrationType, HostOrIpAddress, Port);
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
            }
        }

        /// <summary>
        /// Sends one synchronous verify command with the CRC from SetData. The state moves to
        /// Ending whether or not it succeeds, and m_bFailed records a failed verification.
        /// </summary>
        private void VerifyData()
        {
            //try to get registration type
            string strRegistrationType = m_firmwareUploadManager.GetDeviceRegistrationType(HostOrIpAddress);

            if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase) ||
                FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase))
            {
                OcfHostInterface.LogInfo("Verifying {0} image on {1}:{2}", (OmneoComponent)ComponentType, HostOrIpAddress, Port);
                OmneoCrc crc = new OmneoCrc((Oca.Occ.DataTypes.OcaUint32)m_crc);
                // The CRC is wrapped in an OmneoCrc and sent in the VerifyImage command.
                OcaStatus verifyImageResult = m_omneoFirmwareManagerProxy.VerifyImage(crc);
                if (OcaStatus.OK != verifyImageResult)
                {
                    m_bFailed = true;
                    OcfHostInterface.LogError("Verification of {0} on {1}:{2} failed. Result = {3}", (OmneoComponent)ComponentType, HostOrIpAddress, Port, verifyImageResult);
                }

                m_uploadState = UploadState.Ending;
            }
            else
            {
                OcfHostInterface.LogError("Unknown registration type {0} on {1}:{2}", strRegistrationType, HostOrIpAddress, Port);
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
            }
        }

        /// <summary>
        /// Runs over several calls: it sends the end-update command once, polls for its response
        /// for up to 180 seconds, and when the run has failed or ended it releases both proxies and
        /// disconnects. If m_bFailed is already set on entry, the command is still sent when a
        /// proxy exists, but the wait is skipped and cleanup happens in the same call.
        /// </summary>
        private void End()
        {
            //try to get registration type
            string strRegistrationType = m_firmwareUploadManager.GetDeviceRegistrationType(HostOrIpAddress);

            if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase) ||
                FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(strRegistrationType, StringComparison.OrdinalIgnoreCase))
            {
                // Both guards make the command go out only once, and a null proxy skips it.
                if ((null != m_omneoFirmwareManagerProxy) && (0 == m_startEndUploadTime))
                {
                    m_omneoFirmwareManagerProxy.ResponseReceived += OnOcaResponseReceived;
                    m_startEndUploadTime = m_timer.ElapsedMilliseconds;
                    OcfHostInterface.LogInfo("Ending upload on {0}:{1}", HostOrIpAddress, Port);
                    if (!m_omneoFirmwareManagerProxy.BeginEndActiveImageUpdate(out m_ocaCommandHandle))
                    {
                        m_bFailed = true;
                        OcfHostInterface.LogError("Command for ending upload of {0} to {1}:{2} failed.", (OmneoComponent)ComponentType, HostOrIpAddress, Port);
                    }
                }

                bool bEnded = false;
                if (false == m_bFailed)
                {
                    long timeSpan = m_timer.ElapsedMilliseconds;
                    // Measured from the send of the end command.
                    if (timeSpan - m_startEndUploadTime <= UPLOAD_END_TIME_OUT)
                    {
                        bool bResponseReceived;
                        lock (m_receivedResponses)
                        {
                            bResponseReceived = m_receivedResponses.Contains(m_ocaCommandHandle);
                            if (bResponseReceived)
                            {
                                m_receivedResponses.Clear();
                            }
                        }

                        if (bResponseReceived)
                        {
                            bEnded = true;

                            // The response only shows that the command completed; its returned
                            // status decides success.
                            OcaStatus endImageUploadResult = m_omneoFirmwareManagerProxy.EndEndActiveImageUpdate(m_ocaCommandHandle);
                            if (OcaStatus.OK != endImageUploadResult)
                            {
                                m_bFailed = true;
                                OcfHostInterface.LogError("Ending upload of {0} to {1}:{2} failed. Result = {3}", (OmneoComponent)ComponentType, HostOrIpAddress, Port, endImageUploadResult);
                            }
                        }
                        else
                        {
                            // Without a response, the step fails early only if the session has
                            // been closed; otherwise the state stays Ending and the next call
                            // polls again.
                            if ((null == m_firmwareUploadManager.CommandHandlerController) || !m_firmwareUploadManager.CommandHandlerController.IsSessionIDValid(m_ocaSessionID))
                            {
                                m_bFailed = true;
                                OcfHostInterface.LogError("Ending upload of {0} to {1}:{2} failed. Connection was closed by the device.", (OmneoComponent)ComponentType, HostOrIpAddress, Port);
                            }
                        }
                    }
                    else
                    {
                        m_bFailed = true;
                        OcfHostInterface.LogError("Did not receive response for upload end of {0} on {1}:{2} after {3} seconds.", (OmneoComponent)ComponentType, HostOrIpAddress, Port, UPLOAD_END_TIME_OUT / 1000);
                    }
                }

                // Non-short-circuit OR on two plain bools, so the result is the same as with the
                // conditional operator.
                if (m_bFailed | bEnded)
                {
                    m_omneoFirmwareManagerProxy.ResponseReceived -= OnOcaResponseReceived;

                    if (null != m_omneoFirmwareManagerProxy)
                    {
                        m_omneoFirmwareManagerProxy.Dispose();
                        m_omneoFirmwareManagerProxy = null;
                    }

                    if (null != m_ocaDeviceManagerProxy)
                    {
                        m_ocaDeviceManagerProxy.Dispose();
                        m_ocaDeviceManagerProxy = null;
                    }

                    // Disconnects only a valid session and then marks it invalid so that it is not
                    // closed twice.
                    Oca.Occ.DataTypes.Framework.OcaSessionID ocaSessionID = m_ocaSessionID;
                    if (Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid != ocaSessionID)
                    {
                        m_firmwareUploadManager.CommandHandlerController?.Disconnect(ocaSessionID);

                        OcfHostInterface.LogInfo("Disconnected from {0}:{1} (session = {2})", HostOrIpAddress, Port, ocaSessionID);
                        m_ocaSessionID = Oca.Occ.DataTypes.Framework.OcaSessionID.Invalid;
                    }


                    m_uploadState = UploadState.Finished;
                }
            }
            else
            {
                OcfHostInterface.LogError("Unknown registration type {0} on {1}:{2}", strRegistrationType, HostOrIpAddress, Port);
                m_bFailed = true;
                m_uploadState = UploadState.Finished;
            }
        }

        /// <summary>
        /// Success also reports progress 100, covering the range above DATA_TRANSPORT_PROGRESS_PART
        /// that no other step reports.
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
                NotifyUploadProgress(100d);
            }
        }

        /// <summary>
        /// An image counts as RPM only if it is longer than 94 bytes, starts with
        /// RPM_IDENTIFICATION and carries format 3.0, 3.1 or 4.0 in bytes 4 and 5. A matching
        /// header with another format is logged as unsupported and returns Unknown.
        /// </summary>
        private ComponentPackageType DeterminePackageType()
        {
            ComponentPackageType packageType = ComponentPackageType.Unknown;

            if (m_data.Length > RPM_LEAD_LENGTH)
            {
                byte[] head = new byte[RPM_IDENTIFICATION.Length];
                Array.Copy(m_data, head, RPM_IDENTIFICATION.Length);
                // Structural comparison checks the four bytes element by element instead of
                // comparing array references.
                if (((System.Collections.IStructuralEquatable)head).Equals(RPM_IDENTIFICATION, System.Collections.StructuralComparisons.StructuralEqualityComparer))
                {
                    if ((m_data[RPM_MAJOR_VERSION_POSITION] == 3 && m_data[RPM_MINOR_VERSION_POSITION] == 0)
                        || (m_data[RPM_MAJOR_VERSION_POSITION] == 3 && m_data[RPM_MINOR_VERSION_POSITION] == 1)
                        || (m_data[RPM_MAJOR_VERSION_POSITION] == 4 && m_data[RPM_MINOR_VERSION_POSITION] == 0))
                    {
                        packageType = ComponentPackageType.Rpm;
                    }
                    else
                    {
                        OcfHostInterface.LogError("Unsupported version {0}.{1} of Rpm package for {2}:{3}", m_data[RPM_MAJOR_VERSION_POSITION], m_data[RPM_MINOR_VERSION_POSITION], HostOrIpAddress, Port);
                    }
                }
            }

            OcfHostInterface.LogInfo("Package type of upload data for {0}:{1} is {2}", HostOrIpAddress, Port, packageType);
            return packageType;
        }

        /// <summary>
        /// Takes dash-separated segments from the front while the remaining text starts with a
        /// non-digit, then joins them back with dashes. Example: 'foo-bar-1.2-3' followed by NULs
        /// gives 'foo-bar', because after 'foo-' and 'bar-' are removed the rest starts with '1'.
        /// </summary>
        private string GetPackageName(ComponentPackageType packageType)
        {
            string packageName = null;

            if (packageType == ComponentPackageType.Rpm)
            {
                string nameAndVersion = ReadRpmPackageNameAndVersionFromData(m_data);
                //Strip version out of name and name can contain '-'
                System.Text.StringBuilder stripped = new System.Text.StringBuilder();
                while (NotStartWithNumberRegex().IsMatch(nameAndVersion))
                {
                    if (0 < stripped.Length)
                    {
                        stripped.Append('-');
                    }
                    // If a remainder starting with a non-digit has no dash, IndexOf returns -1 and
                    // Substring throws ArgumentOutOfRangeException.
                    string nameSegment = nameAndVersion.Substring(0, nameAndVersion.IndexOf('-'));
                    stripped.Append(nameSegment);
                    // The extra one also removes the dash after the segment.
                    nameAndVersion = nameAndVersion.Remove(0, nameSegment.Length + 1);
                }
                packageName = stripped.ToString();
            }
            else
            {
                OcfHostInterface.LogWarning("Trying to retrieve package name of unknown type of upload data for {0}:{1}", HostOrIpAddress, Port);
            }

            OcfHostInterface.LogInfo("Package name of upload data for {0}:{1} is '{2}'", HostOrIpAddress, Port, packageName);
            return packageName;
        }

        /// <summary>
        /// Reuses GetPackageName so that name and version split at the same place; for
        /// 'foo-bar-1.2-3' it removes 'foo-bar-' and the NUL padding, leaving '1.2-3'.
        /// </summary>
        private string GetPackageVersion(ComponentPackageType packageType)
        {
            string packageVersion = null;

            if (packageType == ComponentPackageType.Rpm)
            {
                string nameAndVersion = ReadRpmPackageNameAndVersionFromData(m_data);
                string name = GetPackageName(packageType);
                if (name != null)
                {
                    // Removes the name and the dash after it, then every NUL character left in the
                    // remainder.
                    packageVersion = nameAndVersion.Remove(0, name.Length + 1).Replace("\0", "");
                }
            }
            else
            {
                OcfHostInterface.LogWarning("Trying to retrieve package version of unknown type of upload data for {0}:{1}", HostOrIpAddress, Port);
            }

            OcfHostInterface.LogInfo("Package version of upload data for {0}:{1} is '{2}'", HostOrIpAddress, Port, packageVersion);
            return packageVersion;
        }

        /// <summary>
        /// Follows RPM ordering: epoch first, then version, then release, each compared only when
        /// the earlier parts are equal, with a positive result meaning the image is newer. Strings
        /// that are equal when case is ignored return false, and so do older images.
        /// </summary>
        private bool UpdateRequired(ComponentPackageType packageType, string packageName, string installedVersion, string newVersion)
        {
            bool updateRequired = false;

            OcfHostInterface.LogInfo("Checking if update is required for package {0} (type {1}) on {2}:{3}. Installed version = {4}, new version = {5}",
                packageName, packageType, HostOrIpAddress, Port, installedVersion, newVersion);
            //Version equality
            if (packageType == ComponentPackageType.Rpm)
            {
                // Example: installed '1.2-3' against new '1.2-4': both epochs are '0' and the
                // versions are equal, release 4 against 3 compares positive, so an update is
                // required.
                if (!installedVersion.Equals(newVersion, StringComparison.OrdinalIgnoreCase))
                {
                    ParseRpmVersionString(installedVersion, out string installedEpoch, out string installedVersionPart, out string installedRelease);
                    ParseRpmVersionString(newVersion, out string newEpoch, out string newVersionPart, out string newRelease);

                    //Version update
                    int intIsNewer = CompareRpmVersionPart(packageName, installedEpoch, newEpoch);
                    // A missing version part on either side leaves the epoch result as the
                    // decision.
                    if (intIsNewer == 0 && installedVersionPart != null && newVersionPart != null)
                    {
                        intIsNewer = CompareRpmVersionPart(packageName, installedVersionPart, newVersionPart);
                        // A missing release on either side leaves the version result as the
                        // decision.
                        if (intIsNewer == 0 && installedRelease != null && newRelease != null)
                        {
                            intIsNewer = CompareRpmVersionPart(packageName, installedRelease, newRelease);
                            if (intIsNewer > 0)
                            {
                                updateRequired = true;
                            }
                        }
                        else if (intIsNewer > 0)
                        {
                            updateRequired = true;
                        }
                    }
                    else if (intIsNewer > 0)
                    {
                        updateRequired = true;
                    }
                }
            }
            else
            {
                OcfHostInterface.LogWarning("Trying to check if an update is required for unknown package type of upload data for package {0} on {1}:{2}", packageName, HostOrIpAddress, Port);
            }

            OcfHostInterface.LogInfo("Update of package {0} on {1}:{2} is {3}required", packageName, HostOrIpAddress, Port, updateRequired ? string.Empty : "not ");
            return updateRequired;
        }

        /// <summary>
        /// The 66 bytes may include trailing NULs and are not trimmed here.
        /// </summary>
        private static string ReadRpmPackageNameAndVersionFromData(byte[] data)
        {
            return Encoding.UTF8.GetString(data, RPM_NAME_POSITION, RPM_NAME_LENGTH);
        }

        /// <summary>
        /// Splits '[epoch:]version-release'. Example: '2:1.5-7' gives epoch '2', version '1.5' and
        /// release '7', while '1.5-7' gives epoch '0'. Without a dash after the colon, version and
        /// release stay null. Only the first dash splits, so the release keeps any later dashes.
        /// </summary>
        private static void ParseRpmVersionString(string versionString, out string epoch, out string version, out string release)
        {
            epoch = "0";
            version = null;
            release = null;

            int idxColon = versionString.IndexOf(':');
            int idxDash;

            if (idxColon >= 0)
            {
                epoch = versionString.Substring(0, idxColon);
                idxDash = versionString.IndexOf('-', idxColon);
            }
            else
            {
                idxDash = versionString.IndexOf('-');
            }

            if (idxDash >= 0)
            {
                // With no colon idxColon is -1, so the substring starts at 0 and has length
                // idxDash; '1.5-7' gives '1.5'.
                version = versionString.Substring(idxColon + 1, idxDash - idxColon - 1);
                release = versionString.Substring(idxDash + 1);
            }
            
            OcfHostInterface.LogInfo("Version string {0} parsed into epoch {1}, version {2} and release {3}", versionString, epoch, version, release);
        }

        /// <summary>
        /// Returns a positive value when the new part is newer, a negative one when the installed
        /// part is newer, and zero when they match. An empty or whitespace part is older than a
        /// non-empty one, and two such parts compare equal.
        /// </summary>
        private static int CompareRpmVersionPart(string packageName, string installedVersionPart, string newVersionPart)
        {
            int intIsNewer = 0;

            if (string.IsNullOrWhiteSpace(packageName))
            {
                // A blank package name throws before any comparison.
                throw new ArgumentNullException(packageName);
            }
            else if (string.IsNullOrWhiteSpace(installedVersionPart) && !string.IsNullOrWhiteSpace(newVersionPart))
            {
                intIsNewer = 1;
            }
            else if (!string.IsNullOrWhiteSpace(installedVersionPart) && string.IsNullOrWhiteSpace(newVersionPart))
            {
                intIsNewer = -1;
            }
            else if (!string.IsNullOrWhiteSpace(installedVersionPart) && !string.IsNullOrWhiteSpace(newVersionPart) && !installedVersionPart.Equals(newVersionPart, StringComparison.Ordinal))
            {
                // Only one leading character is removed; e.g. '_1.2' becomes '1.2'.
                installedVersionPart = ValidRpmVersionStartCharactersRegex().Replace(installedVersionPart, string.Empty);
                newVersionPart = ValidRpmVersionStartCharactersRegex().Replace(newVersionPart, string.Empty);

                // A leading tilde sorts older: '~rc1' against '1' gives -1. That result stands,
                // because the piece loop below runs only when neither part still starts with a
                // tilde.
                if (installedVersionPart.StartsWith("~", StringComparison.OrdinalIgnoreCase) && !newVersionPart.StartsWith("~", StringComparison.OrdinalIgnoreCase))
                {
                    intIsNewer = -1;
                }
                else if (!installedVersionPart.StartsWith("~", StringComparison.OrdinalIgnoreCase) && newVersionPart.StartsWith("~", StringComparison.OrdinalIgnoreCase))
                {
                    intIsNewer = 1;
                }
                else if (installedVersionPart.StartsWith("~", StringComparison.OrdinalIgnoreCase) && newVersionPart.StartsWith("~", StringComparison.OrdinalIgnoreCase))
                {
                    // When both parts start with tildes, all leading tildes are trimmed and the
                    // rest compares normally.
                    installedVersionPart = installedVersionPart.TrimStart('~');
                    newVersionPart = newVersionPart.TrimStart('~');
                }

                if (!installedVersionPart.StartsWith("~", StringComparison.OrdinalIgnoreCase) && !newVersionPart.StartsWith("~", StringComparison.OrdinalIgnoreCase))
                {
                    // Pieces are compared in pairs from the front, and each loop pass removes the
                    // first piece of both lists until one piece decides.
                    List<string> installedPieces = new List<string>(installedVersionPart.Split('.'));
                    List<string> newPieces = new List<string>(newVersionPart.Split('.'));

                    while (installedPieces.Count > 0 && newPieces.Count > 0 && 0 == intIsNewer)
                    {
                        string installedPiece = installedPieces[0];
                        string newPiece = newPieces[0];
                        // A numeric installed piece beats a new piece that does not start with a
                        // digit, and a new piece starting with a digit beats a non-numeric
                        // installed piece.
                        bool bPieceIsDigit = false;

                        //determine if installed piece is digit or alphanumeric
                        if (char.IsDigit(installedPiece[0]))
                        {
                            bPieceIsDigit = true;

                            //check if new piece at that position is a digit
                            string strNumber = new string(newPiece.TakeWhile(c => char.IsDigit(c)).ToArray());
                            if (strNumber.Length == 0)
                            {
                                intIsNewer = -1;
                            }
                        }
                        else
                        {
                            bPieceIsDigit = false;
                            string strNonNumber = new string(newPiece.TakeWhile(c => !char.IsDigit(c)).ToArray());
                            if (strNonNumber.Length == 0)
                            {
                                intIsNewer = 1;
                            }
                        }

                        //compare pieces
                        if (0 == intIsNewer)
                        {
                            if (bPieceIsDigit)
                            {
                                // Leading zeros before a digit are removed before lengths are
                                // compared. For example, "007" becomes "7", so it compares with
                                // "10" by length.
                                while ((installedPiece.Length > 1) && ('0' == installedPiece[0]))
                                {
                                    if (char.IsDigit(installedPiece[1]))
                                    {
                                        installedPiece = installedPiece.Remove(0, 1);
                                        continue;
                                    }
                                    break;
                                }

                                // Example: installed '007' and new '10' become '7' and '10'; the
                                // new piece is longer, so it is newer. A lone '0' is kept.
                                while ((newPiece.Length > 1) && ('0' == newPiece[0]) && char.IsDigit(newPiece[1]))
                                {
                                    newPiece = newPiece.Remove(0, 1);
                                }

                                // A longer digit string is the larger number, so length decides
                                // before the characters do.
                                if (installedPiece.Length > newPiece.Length)
                                {
                                    intIsNewer = -1;
                                }
                                else if (installedPiece.Length < newPiece.Length)
                                {
                                    intIsNewer = 1;
                                }
                            }

                            if (0 == intIsNewer)
                            {
                                // Equal-length numbers and all non-numeric pieces compare
                                // character by character, and callers use only the sign; '9'
                                // against '8' is positive.
                                intIsNewer = string.CompareOrdinal(newPiece, installedPiece);
                            }
                        }

                        installedPieces.RemoveAt(0);
                        newPieces.RemoveAt(0);
                    }

                    //if all pieces are equal, the version with more pieces is newer
                    if (intIsNewer == 0)
                    {
                        // Example: installed '1.2.1' against new '1.2' gives -1, and '1.2' against
                        // '1.2.1' gives 1. The result is also 1 when both lists end together, as
                        // with '1.01' against '1.1' once leading zeros are removed.
                        if (installedPieces.Count > 0)
                        {
                            intIsNewer = -1;
                        }
                        else
                        {
                            intIsNewer = 1;
                        }
                    }
                }
            }

            return intIsNewer;
        }

        private void NotifyUploadStatus(FirmwareUploadStatus status)
        {
            // Handlers run synchronously on the thread that called ExecuteUploadStep.
            UploadStatus?.Invoke(this, new UploadEventArgs(ComponentType, HostOrIpAddress, Port, status));
        }

        private void NotifyUploadProgress(double progress)
        {
            UploadProgress?.Invoke(this, new ProgressEventArgs(ComponentType, HostOrIpAddress, Port, progress));
        }

        /// <summary>
        /// Records every response handle from the firmware manager proxy while it is subscribed;
        /// SendData and End read and clear the list under the same lock.
        /// </summary>
        private void OnOcaResponseReceived(object sender, Oca.Occ.Proxies.ResponseReceivedEventArgs e)
        {
            lock (m_receivedResponses)
            {
                m_receivedResponses.Add(e.Handle);
            }
        }
        #endregion
    }
}
