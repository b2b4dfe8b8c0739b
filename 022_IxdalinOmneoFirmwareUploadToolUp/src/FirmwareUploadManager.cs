using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Threading;
using Ixdalin.CAP.OCP;
using Ixdalin.CAP.OCP.Data;
using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.FirmwareImageHandling;
using Ixdalin.Omneo.Helpers;
using Ixdalin.Omneo.HostInterface.Interfaces;
using Ixdalin.Omneo.HostInterface.Windows;
using Ixdalin.Omneo.Interfaces;
using UtilitiesLibrary;
using Oca.HostInterface.Interfaces;
using Oca.HostInterface.Windows;
using Oca.Occ.ControlClasses.Agents;
using Oca.Occ.DataTypes;
using Oca.Occ.DataTypes.Framework;
using Oca.Occ.DataTypes.Management;
using Oca.Ocf;
using Oca.Ocf.Interfaces;
using Oca.Ocp1;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// This class provides all the functionality to manage firmware upload
    /// to devices dicovered on the network. In initiates a FirmwareUploadController
    /// to upload firmware to devices. To do this it check the status of the entire
    /// device and passes on the desired component to have it's firmware updated. It
    /// provides events to notify the user of the status of these uploads.
    /// </summary>
    public class FirmwareUploadManager : BaseClass, IFirmwareUploadManager, OmneoConnectionHelper.IConnectionCallback
    {
        #region Member Variables

        private OcfHostInterface m_ocfHostInterface = null;
        private Ocp1HostInterface m_ocp1HostInterface = null;
        private OmneoHostInterface m_omneoHostInterface = null;
        private OcfHostInterfaceWindowsFactory m_ocfFactory = null;
        private Ocp1HostInterfaceWindowsFactory m_ocp1Factory = null;
        private OmneoHostInterfaceWindowsFactory m_omneoFactory = null;
        private OcpCommandHandlerController m_ocpCommandHandlerCtlr = null;
        /// <summary>
        /// All of the device administration is saved here.  This includes every device
        /// discovered on the network and their relationship to each other.
        /// </summary>
        private DeviceAdministration m_deviceAdministration = null;

        /// <summary>
        /// Keeps track of the users settings selected as part of the installation
        /// process.
        /// </summary>
        private IFirmwareUploadToolSettings m_userSettings = null;

        /// <summary>
        /// This is a reference to the FirmwareUploadController.
        /// </summary>
        private readonly IFirmwareUploadController m_firmwareUploadController = null;

        /// <summary>
        /// This is a reference to fail-safe component updater.
        /// </summary>
        private readonly IFailsafeUpdater m_failsafeUpdater = null;

        /// <summary>
        /// This controls the thread processing of device uploads.
        /// </summary>
        private bool m_bUploadSchedulerRunning = false;

        /// <summary>
        /// Thread that processes scheduled firmware uploads.
        /// </summary>
        private Thread m_uploadSchedulerThread = null;

        /// <summary>
        /// Controls the fail-safe detection thread.
        /// </summary>
        private bool m_bFailsafeDetectionRunning = false;

        /// <summary>
        /// Holds a reference to our thread which look at fail-safe status.
        /// </summary>
        private Thread m_failsafeDetectionThread = null;
        
        /// <summary>
        /// Queue of devices to upload firmware to in a thread.
        /// </summary>
        private BlockingQueue<FirmwareUploadScheduleItem> m_scheduledFirmwareQueue = null;

        /// <summary>
        /// Upload collection and ambassador information with upload statuses exposed to GUI's.
        /// </summary>
        private DeviceStatus m_deviceStatus = null;

        /// <summary>
        /// Serves and listens for network devices
        /// </summary>
        private DeviceDiscovery m_deviceDiscovery = null;

        /// <summary>
        /// Pool for handling discovered devices 
        /// </summary>
        private ManagedThreadPool m_deviceDiscoveredPool = null;

        /// <summary>
        /// Provides OMNEO persitant device information
        /// </summary>
        private DeviceInformation m_deviceInformation = null;

        /// <summary>
        /// An OMNEO network to put our objects on
        /// </summary>
        private OmneoOcp1Network m_network = null;

        /// <summary>
        /// The object builder.
        /// </summary>
        private OcaDeviceBuilder m_builder = null;

        /// <summary>
        /// The OCA director.
        /// </summary>
        private OcaDirector m_director = null;

        /// <summary>
        /// The OCA director.
        /// </summary>
        /// <value>
        /// The OCA director.
        /// </value>
        public IOcaDirector Director
        {
            get { return m_director; }
        }

        /// <summary>
        /// String domain name for empty domain
        /// </summary>
        private readonly string m_dnsSuffix = null;

        /// <summary>
        /// A list of directories containing fail-safe images.
        /// </summary>
        private readonly ICollection<string> m_failsafeDirs;

        private static readonly string FAIL_SAFE_REGISTRATION_DOMAIN =
            Ocp1HostInterface.LocalRegistrationDomain;

        /// <summary>
        /// Where we log supplied ocaHostInterface messages and emit the events, 
        /// in case no subscribers.
        /// </summary>
        private FileLogger m_fileLogger = null;

        /// <summary>
        /// Oca log file location
        /// </summary>
        private readonly string m_logLocation = null;

        private const string OCA_LOG_PREFIX = "FirmwareUploadLog";

        /// <summary>
        /// A quick way to store the input entropy on the class so we only have to
        /// go fetch it once.
        /// </summary>
        private static readonly byte[] ENTROPY =
            {
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00
            };

        /// <summary>
        /// Flag if the fail-safe browsing is initialized.
        /// </summary>
        private bool m_bFailsafeInitialized = false;

        /// <summary>
        /// Mutex to lock accessing found fail-safe services list.
        /// </summary>
        private readonly object m_failsafeLocker = null;

        /// <summary>
        /// Mutex to lock resources used searching physical devices and performing OMNEO install
        /// </summary>
        private readonly object m_deviceAdministrationPhysicalDeviceUpdateLocker = null;

        /// <summary>
        /// Found fail-safe services by name
        /// </summary>
        private readonly Dictionary<string, Ocp1Service> m_failsafeFoundServices = new Dictionary<string, Ocp1Service>();

        /// <summary>
        /// Fail-safe noetwork browsing state.
        /// </summary>
        private enum FailsafeBrowserState
        {
            InitialBrowse = 0,
            Register,
            ProbeOther,
            StandBy
        };

        /// <summary>
        /// Fail-safe noetwork browsing state.
        /// </summary>
        private FailsafeBrowserState m_failafeBrowseState = FailsafeBrowserState.InitialBrowse;

        /// <summary>
        /// Helper used to establish connections to devices
        /// </summary>
        private OmneoConnectionHelper m_connectionHelper = null;

        #region Security

        private static byte[] s_privateKey = null;
        private static byte[] s_certificate = null;
        private static readonly string CERTIFICATES_PATH =
            Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Certificates");

        #endregion // Security

        #endregion // Member Variables

        #region Constants

        private const string FAIL_SAFE_REGISTRATION_TYPE = "_omneo-failsafe._udp";
        private const int FAIL_SAFE_MINUMUM_WAIT_TIME = 10 * 1000;
        private const int FAIL_SAFE_MAXIMUM_WAIT_TIME = 30 * 1000;
        private const int FAIL_SAFE_RECONFIRM_TIME = 120 * 1000;
        private const uint MESSAGE_BUFFER_SIZE = 0x20000;
        private const string CONFIG_FILE_NAME = "FirmwareUploadHIConfig.ini";
        private const string FAILSAFE_REG_CAP2_PREFIX = "CAP2";
        private const ushort FAIL_SAFE_REGISTRATION_PORT = 69;

        #endregion // Constants

        #region Constructors

        /// <summary>
        /// A quick performance timer that starts when the manager is initialized
        /// </summary>
        private readonly Stopwatch m_timer = new Stopwatch();

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareUploadManager" /> class.
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="failsafeUpdater">The failsafe updater.</param>
        /// <param name="failsafeDirs">Collection of fail-safe directories.</param>
        /// <param name="dnsSuffix">The DNS suffix.</param>
        public FirmwareUploadManager
            ( IFirmwareUploadController controller
            , IFailsafeUpdater failsafeUpdater
            , ICollection<string> failsafeDirs
            , string dnsSuffix
            )
        {
            m_firmwareUploadController = controller;
            m_failsafeUpdater = failsafeUpdater;
            m_dnsSuffix = dnsSuffix;
            m_failsafeDirs = failsafeDirs;
            m_logLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData, 
                Environment.SpecialFolderOption.DoNotVerify), "Ixdalin\\OMNEO\\FirmwareUploadLog\\");

            m_failsafeLocker = new object();
            m_deviceAdministrationPhysicalDeviceUpdateLocker = new object();
        }

        #endregion // Constructors

        #region Events

        /// <summary>
        /// This event is fired for each device that is discovered
        /// during the initial scan and as devices are discovered
        /// on the network.
        /// </summary>
        public event EventHandler<DiscoveredDeviceEventArgs> DeviceDiscovered;
        public event EventHandler<DiscoveredDeviceEventArgs> FailsafeDeviceDiscovered;

        /// <summary>
        /// This event is fired for each device we have successfully discovered
        /// full information for. Please note this event is fired on a different
        /// thread and some serialization may be required.
        /// </summary>
        public event EventHandler<PhysicalDeviceDiscoveryEventArgs> DeviceInformationReceived;

        /// <summary>
        /// This event is fired for each logical device that is discovered.
        /// </summary>
        public event EventHandler<LogicalDeviceDiscoveryEventArgs> LogicalDeviceDiscovered;

        /// <summary>
        /// This event is fired with progress updates for each component being
        /// uploaded to a device.
        /// </summary>
        public event EventHandler<GUIComponentProgressEventArgs> ComponentUploadProgress;

        /// <summary>
        /// This event is fired with status updates for each component being
        /// uploaded to a device.
        /// </summary>
        public event EventHandler<GUIComponentStatusEventArgs> ComponentUploadStatus;

        /// <summary>
        /// This event is fired with overall progress for uploading all the components to a device.
        /// </summary>
        public event EventHandler<GUILogicalDeviceProgressEventArgs> LogicalDeviceUploadProgress;

        /// <summary>
        /// This event is fired with the overall upload status for uploading all the components to a device.
        /// </summary>
        public event EventHandler<GUILogicalDeviceStatusEventArgs> LogicalDeviceUploadStatus;

        /// <summary>
        /// This event is fired when the connection status provides a UI message
        /// </summary>
        public event EventHandler<GUILogicalDeviceConnectionStatusEventArgs> LogicalDeviceConnectionStatus;

        /// <summary>
        /// This event is fired when any individual instance of a logical device upload GUI status changes.
        /// </summary>
        public event EventHandler<BooleanEventArgs> UploadInProgress;

        /// <summary>
        /// This event is fired whenever a log message is emitted.
        /// </summary>
        public event EventHandler<Oca.HostInterface.Interfaces.LogMessageEventArgs> LogMessage;
        
        #endregion // Events

        #region Properties

        /// <summary>
        /// Gets a read-only collection of components supported by the upload controller.
        /// </summary>
        public ReadOnlyCollection<OcpComponent> SupportedComponents
        {
            get
            {
                var components = new List<OcpComponent>();
                foreach (var comp in m_firmwareUploadController.SupportedComponents)
                {
                    components.Add((OcpComponent)(short)comp);
                }
                return new ReadOnlyCollection<OcpComponent>(components);
            }
        }

        /// <summary>
        /// Gets a read-only collection of OMNEO components supported by the upload controller.
        /// </summary>
        public ReadOnlyCollection<OmneoComponent> SupportedOmneoComponents
        {
            get
            {
                return m_firmwareUploadController.SupportedComponents;
            }
        }

        /// <summary>
        /// Gets the number of devices uploading.
        /// </summary>
        public int NumberOfDevicesUploading
        {
            get
            {
                int devicesUploading = 0;
                if (m_deviceStatus != null)
                {
                    devicesUploading = m_deviceStatus.DevicesUploading;
                }
                return devicesUploading;
            }
        }

        /// <summary>
        /// Gets the selected PSK Identity from loaded settings.
        /// </summary>
        public string PskIdentity
        {
            get
            {
                return m_userSettings?.SelectedIdentity;
            }
        }

        /// <summary>
        /// Gets the ocf Host Interface.  This provides basic ability to control the
        /// OMNEO stack including log messaging.
        /// </summary>
        public OcfHostInterface OcfHostInterface
        {
            get { return m_ocfHostInterface; }
        }

        /// <summary>
        /// Gets the command handler controller.
        /// </summary>
        /// <value>
        /// The command handler controller.
        /// </value>
        public IOcaCommandHandlerController CommandHandlerController
        {
            get { return m_director?.CommandHandlerController; }
        }

        /// <summary>
        /// Gets the director root block.
        /// </summary>
        /// <value>
        /// The root block.
        /// </value>
        public IOcaBlock RootBlock
        {
            get { return m_director?.RootBlock; }
        }

        #endregion // Properties

        #region Public Methods

        /// <summary>
        /// Initializes the member variables including creating the local omneo network
        /// that is common to all devices.
        /// Once this is called the device discovery will begin.
        /// </summary>
        /// <param name="userSettings">The current firmware upload tool settings.</param>
        /// <param name="createNewLogFile">if set to <c>true</c> [create new log file].</param>
        public void Initialize(IFirmwareUploadToolSettings userSettings, bool createNewLogFile)
        {
            // The upload controller events are subscribed here and unsubscribed in Teardown, so
            // Initialize and Teardown must always be called in pairs; a second Initialize without
            // a Teardown in between adds the handlers twice and every progress and status update
            // is then reported twice.
            m_userSettings = userSettings ?? throw new ArgumentNullException(nameof(userSettings));

            // Setup firmware upload controller
            m_firmwareUploadController.UploadProgress += OnControllerComponentUploadProgress;
            m_firmwareUploadController.UploadStatus += OnControllerComponentUploadStatus;

            // The fail-safe state machine measures its waits against this stopwatch, so it has to
            // be running before the fail-safe detection thread is started further down.
            m_timer.Start();

            // When this is false, m_fileLogger keeps whatever logger a previous Initialize created
            // (it is null on the very first call), so Teardown(closeLogFile: false) followed by
            // Initialize(..., false) keeps writing to the same log file.
            if (createNewLogFile)
            {
                if (!Directory.Exists(m_logLocation))
                {
                    Directory.CreateDirectory(m_logLocation);
                }

                m_fileLogger = new FileLogger(m_logLocation, OCA_LOG_PREFIX);

                // Log the version of FWUT.exe as first log message
                Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                // Only FileNotFoundException is caught, because a missing assembly file should not
                // prevent the tool from starting; the version line is simply left out of the log.
                try
                {
                    FileVersionInfo FVI = FileVersionInfo.GetVersionInfo(assembly.Location);
                    m_fileLogger.AddLogMessage(string.Format(
                        CultureInfo.InvariantCulture,
                        "Firmware Upload Tool v{0}",
                        FVI.FileVersion));
                }
                catch (FileNotFoundException)
                {
                }
            }

            // Host Interface for the Base level OCA interface and all it's ancillary members not owned directly by the Device stack
            // Use this ocaHostInterface to create all the other host interfaces 
            m_ocfHostInterface = new OcfHostInterface();
            
            // create the common functional layer Host Interface using the same common host interface
            m_ocp1HostInterface = new Ocp1HostInterface(m_ocfHostInterface);

            // Create the highest OMNEO host interface section using the same common host interface
            m_omneoHostInterface = new OmneoHostInterface(m_ocfHostInterface);

            //
            // Construct the factories used to create platform operating system
            // specific implementations of the host interface objects.
            //
            // This factory creates the Windows operating system's representation of a host
            //
            // The executable assembly
            // This must be unique for all OCA hosted on an operating system instance.
            //
            // This operating system is not using the model ID scheme, it is
            // using the (CONTRACT_ATTEST_GUID1 + CONTRACT_ATTEST_GUID2 + modelCode) == modelGUID
            // scheme The executable assembly model code can be freely set by the application
            // developer
            //
            // This must be unique for all OCA hosted on an operating system instance.
            //
            // This set the location of the default configuration settings required to
            // boot the OCA stack
            //
            m_ocfFactory =
                new OcfHostInterfaceWindowsFactory
                    ( Assembly.GetEntryAssembly(),
                      OmneoModel.CreateOmneoModelGUID(OmneoModel.FirmwareUploadToolModelId).ToUint64(),
                      null,
                      ENTROPY,
                      Path.Combine(m_userSettings.InstallPath, CONFIG_FILE_NAME)
                    );

            // This factory creates the Windows operating system's representations of the Tiny interface OcsHostInterface components.
            // Pass the common base host interface as a reference so that the session ID subsystem is shared by both the generic and OMNEO layers.
            m_ocp1Factory = new Ocp1HostInterfaceWindowsFactory(m_ocfHostInterface);

            // This factory creates the Windows operating system's representations of the Omneo host interface components.
            // Pass the common Tiny implementation host interface as a reference so that the session ID subsystem is shared by all host interface layers.
            m_omneoFactory = new OmneoHostInterfaceWindowsFactory(m_ocp1HostInterface);

            // Initialize log events first so we can see the startup log messages
            m_ocfHostInterface.LogMessage += OnLogMessage;

            // Initialize the Generic Functional model which constructs the necessary stack objects to substuitue for Windows OS specific behavior.
            m_ocfHostInterface.Initialize(m_ocfFactory, 0, 0, 0, 0);

            // Subscribe to Omneo helper log messages.
            OmneoHelpersLogger.LogMessage += OnOmneoLogMessage;

            // Set debug level after initializing the OFDM
            OcfHostInterface.SetLogLevel(LogLevel.Info);

            ((FirmwareUploadController)m_firmwareUploadController).Initialize(m_userSettings.MaxConcurrentUploads);

            // Build the Tiny Transport
            m_ocp1HostInterface.Initialize(m_ocp1Factory, 0, 0, 0, SupportedIpControlNetwork.Ipv4);

            // Initialize and build the OMNEO transport
            m_omneoHostInterface.Initialize(m_omneoFactory, 0, 0);

            // Initialize the Communication Stack
            m_ocpCommandHandlerCtlr = OcpCommandHandlerController.Instance;
            m_ocpCommandHandlerCtlr.Initialize(m_ocfHostInterface, m_ocp1HostInterface, MESSAGE_BUFFER_SIZE);
            // The heartbeat is set after Initialize, and the same value is applied to the
            // director's command handler controller further down, so both controllers use the same
            // heartbeat.
            m_ocpCommandHandlerCtlr.HeartbeatTime = 30;

            // Build the local OCA model, symmetrical with the OCA model used by all remote devices
            // outside of the Network class
            m_builder = new OcaDeviceBuilder(m_omneoHostInterface);

            // Make an object factory (director)
            m_director = new OcaDirector(m_builder, (OcaUint16)0, (OcaBoolean)false, (OcaBoolean)false);

            // Construct objects
            m_director.ConstructObjects(true, m_ocfHostInterface);

            // Build the list of supported network infrastructures
            var networkNames = new List<string>();

            // Create the list of supported network ports which we can communicate upon
            var networkPorts = new List<Ocp1NetworkSystemInterfaceID>();

            // One Undefined entry is passed as the only network model type, so the network is not
            // limited to a particular OMNEO device type.
            var networkModels = new List<OmneoDeviceType> {OmneoDeviceType.Undefined};

            // Add dynamic ports here as OMNEO interface network port objects to scan and subscripe for devices
            networkPorts.Add(new Ocp1NetworkSystemInterfaceID((uint) m_userSettings.NetworkInterfaceIndex));

            // Specify the communication link
            m_network = new OmneoOcp1Network( 
                    m_ocfHostInterface,
                    m_ocp1HostInterface,
                    m_omneoHostInterface,
                    m_director,
                    FirmwareUploadManagerHelpers.FWUT_OCA_NETWORK_ONO,
                    (OcaBoolean)true,
                    networkPorts,
                    networkNames,
                    (OcaBoolean)false,
                    networkModels);

            // intentionally keep a temporary reference so the object destructs when it goes out of scope.
            using (var block = m_director.RootBlock)
            {
                block.AddObject(m_network);
            }

            // Only start the network if it initialized
            if (false != m_network.Initialize(0, 0, 0, MESSAGE_BUFFER_SIZE))
            {
                // Enable communications
                m_network.Startup();
            }

            // Make and initialize a command handler controller
            m_director.CommandHandlerController.Initialize((OcaUint32)MESSAGE_BUFFER_SIZE);
            m_director.CommandHandlerController.HeartbeatTime = (OcaUint16)30;

            // Populate the security keys
            if (s_privateKey == null || s_certificate == null)
            {
                s_privateKey = OmneoConnectionHelper.GeneratePrivateKey();
                s_certificate = OmneoConnectionHelper.GenerateCertificate(s_privateKey);
            }

            m_connectionHelper = new OmneoConnectionHelper(m_ocfHostInterface, m_ocp1HostInterface, m_director.CommandHandlerController);
            // The connection callback is a static slot and Teardown sets it to null, so only one
            // manager can be active at a time.
            OmneoConnectionHelper.ConnectionCallback = this;

            // Handle all the GUI status updates and uploading start/stop function
            m_deviceStatus = new DeviceStatus();
            m_deviceStatus.LogicalDeviceUploadStatus += OnLogicalDeviceUploadStatus;
            m_deviceStatus.LogicalDeviceConnectionStatus += OnLogicalDeviceConnectionStatus;
            m_deviceStatus.LogicalDeviceUploadProgress += OnLogicalDeviceUploadProgress;
            m_deviceStatus.ComponentUploadStatus += OnComponentUploadStatus;
            m_deviceStatus.ComponentUploadProgress += OnComponentUploadProgress;
            m_deviceStatus.PhysicalDeviceUploadFinished += OnPhysicalDeviceUploadFinished;
            m_deviceStatus.UploadInProgress += OnUploadInProgress;
            m_deviceStatus.Initialize();

            // Handle all the device tracking
            m_deviceAdministration = new DeviceAdministration();
            m_deviceAdministration.LogicalDeviceDiscovered += OnLogicalDeviceDiscovered;
            m_deviceAdministration.Initialize(m_userSettings.ImageFolders, m_userSettings.IncludeImageSubDirs);

            // Handle all device information discovery
            m_deviceInformation = new DeviceInformation(this);
            m_deviceInformation.DeviceInformationReceived += OnDeviceInformationReceived;
            m_deviceInformation.Initialize();
            // Discovery events are handed to at most five pool workers, because
            // HandleDeviceDiscovered can block on device information lookups.
            m_deviceDiscoveredPool = new ManagedThreadPool(5);

            // Kick off the device discovery
            m_deviceDiscovery = new DeviceDiscovery();
            m_deviceDiscovery.DeviceDiscovered += OnDeviceDiscovered;
            m_deviceDiscovery.Initialize(m_omneoHostInterface, 
                (uint) m_userSettings.NetworkInterfaceIndex,
                m_dnsSuffix, m_userSettings.UseSecureConnection);

            // Kick off the upload scheduler
            m_scheduledFirmwareQueue = new BlockingQueue<FirmwareUploadScheduleItem>();
            m_uploadSchedulerThread = new Thread(UploadScheduler);
            m_uploadSchedulerThread.Name = "UploadScheduler";
            m_uploadSchedulerThread.Start();

            // The detection thread is only started when no earlier one exists and a fail-safe
            // updater was supplied; Teardown clears the reference so a later Initialize can start
            // a new one.
            if (m_failsafeDetectionThread == null)
            {
                if (m_failsafeUpdater != null)
                {
                    m_failsafeDetectionThread = new Thread(FailsafeDetection)
                        { Name = "FailsafeDetection" };
                    m_failsafeDetectionThread.Start();
                }
            }

            // Make sure the default PSK identity is known to the OcfHostInterface
            var psk = m_ocfHostInterface.GetPsk(OmneoHostInterface.DefaultPskIdentity);
            if (psk == null)
            {
                psk = OmneoHostInterface.GetFactoryDefaultPsk();
                if (!m_ocfHostInterface.AddPsk(OmneoHostInterface.DefaultPskIdentity, psk))
                {
                    OcfHostInterface.LogWarning("Failed to add default PSK to OcfHostInterface");
                }
            }

            // Load the factory default PSK into the ODUHI for future network connections
            psk = OmneoHostInterface.GetFactoryDefaultPsk();
            if (!m_ocpCommandHandlerCtlr.SetPskKey(psk))
            {
                OcfHostInterface.LogWarning("OcpCommandHandlerController.Instance.SetPskKey returned false");
            }

            string versionString = System.Reflection.Assembly.GetExecutingAssembly().Location.GetVersionString();
            OcfHostInterface.LogInfo(string.Format(
                CultureInfo.InvariantCulture,
                "FirmwareUploadManager {0} initialized",
                versionString));
        }

        /// <summary>
        /// Shut down all the current threads and free up all resources.
        /// </summary>
        /// <param name="closeLogFile">if set to <c>true</c> [close log file].</param>
        /// <param name="disposeController">if set to <c>true</c> [dispose controller].</param>
        public void Teardown(bool closeLogFile, bool disposeController)
        {
            // Clearing both flags first lets the scheduler and detection loops end on their next
            // pass. The scheduler may still be blocked in Dequeue, so the queue is closed further
            // down to wake it.
            m_bUploadSchedulerRunning = false;
            m_bFailsafeDetectionRunning = false;

            if (null != m_deviceDiscovery)
            {
                m_deviceDiscovery.DeviceDiscovered -= OnDeviceDiscovered;
            }

            if (null != m_deviceInformation)
            {
                m_deviceInformation.Teardown();
                m_deviceInformation = null;
            }

            // Outgoing commands are shut down before discovery and the thread pool are torn down,
            // so that pool workers still busy in HandleDeviceDiscovered stop talking to devices.
            m_director?.CommandHandlerController.Shutdown();

            if (null != m_deviceDiscovery)
            {
                m_deviceDiscovery.Teardown();
                m_deviceDiscovery = null;
            }

            if (m_deviceDiscoveredPool != null)
            {
                m_deviceDiscoveredPool.Terminate();
                m_deviceDiscoveredPool.Dispose();
                m_deviceDiscoveredPool = null;
            }

            // The fail-safe updater is only shut down if the detection thread had actually
            // initialized it.
            if (m_failsafeUpdater != null)
            {
                if (m_bFailsafeInitialized)
                {
                    m_failsafeUpdater.Shutdown();
                }

                m_bFailsafeInitialized = false;
            }

            // Kill the scheduler thread
            if (m_uploadSchedulerThread != null)
            {
                // Closing the queue wakes the blocked Dequeue (the scheduler expects
                // InvalidOperationException from it); if the thread has not ended after 1 s it is
                // aborted.
                m_scheduledFirmwareQueue?.Close();
                if (!m_uploadSchedulerThread.Join(1000))
                {
                    m_uploadSchedulerThread.Abort();
                }
                m_uploadSchedulerThread = null;
            }

            if (m_failsafeDetectionThread != null)
            {
                // The detection loop sleeps 100 ms per pass, so 2.5 s leaves it room to dispose
                // its browser and services before it is aborted.
                if (!m_failsafeDetectionThread.Join(2500))
                {
                    m_failsafeDetectionThread.Abort();
                }
                m_failsafeDetectionThread = null;
            }

            // Clean up device status
            if (m_deviceStatus != null)
            {
                m_deviceStatus.LogicalDeviceUploadStatus -= OnLogicalDeviceUploadStatus;
                m_deviceStatus.LogicalDeviceConnectionStatus -= OnLogicalDeviceConnectionStatus;
                m_deviceStatus.LogicalDeviceUploadProgress -= OnLogicalDeviceUploadProgress;
                m_deviceStatus.ComponentUploadStatus -= OnComponentUploadStatus;
                m_deviceStatus.ComponentUploadProgress -= OnComponentUploadProgress;
                m_deviceStatus.PhysicalDeviceUploadFinished -= OnPhysicalDeviceUploadFinished;
                m_deviceStatus.UploadInProgress -= OnUploadInProgress;

                m_deviceStatus.Teardown();
            }

            // Clean up network component
            if (m_network != null)
            {
                m_network.Shutdown();
                m_network.Teardown();
                // The network is shut down before it is removed from the root block; m_director
                // may already be null here, which the null checks allow for.
                using (var block = m_director?.RootBlock)
                {
                    block?.RemoveObject(m_network.ObjectNumber);
                }
            }

            // Clean up OMNEO host interface
            m_ocpCommandHandlerCtlr?.Shutdown();
            m_ocpCommandHandlerCtlr?.Dispose();
            m_ocpCommandHandlerCtlr = null;

            // Clean up other host interfaces
            m_director?.DestructObjects();
            m_director?.Dispose();
            m_director = null;
            m_network?.Dispose();
            m_network = null;
            m_omneoHostInterface?.Terminate();
            m_omneoHostInterface?.Dispose();
            m_omneoHostInterface = null;
            m_omneoFactory?.Dispose();
            m_omneoFactory = null;
            m_ocp1HostInterface?.Terminate();
            m_ocp1HostInterface?.Dispose();
            m_ocp1HostInterface = null;
            m_ocp1Factory?.Dispose();
            m_ocp1Factory = null;
            m_ocfHostInterface?.Terminate();
            m_ocfHostInterface?.Dispose();
            m_ocfHostInterface = null;
            m_ocfFactory?.Dispose();
            m_ocfFactory = null;

            // The controller's handlers are removed here, so the subscription in the next
            // Initialize does not add a second copy.
            if (m_firmwareUploadController != null)
            {
                ((FirmwareUploadController)m_firmwareUploadController).Teardown();
                // Unsubscribe from the firmware upload controller
                m_firmwareUploadController.UploadProgress -= OnControllerComponentUploadProgress;
                m_firmwareUploadController.UploadStatus -= OnControllerComponentUploadStatus;
                // in case application logic calls Teardown and Initialize, don't call Dispose
                if (disposeController)
                {
                    ((FirmwareUploadController)m_firmwareUploadController).Dispose();
                }
            }

            if (closeLogFile)
            {
                // shutdown the log file
                m_fileLogger?.Shutdown();
            }

            // The queue is only dropped once the scheduler thread has been stopped, so a later
            // ScheduleUpload just logs that the scheduler is not running.
            m_scheduledFirmwareQueue = null;

            OmneoConnectionHelper.ConnectionCallback = null;
            m_connectionHelper?.Dispose();
            m_connectionHelper = null;

            m_timer.Stop();
        }

        /// <summary>
        /// Schedules an upload for a device.
        /// </summary>
        /// <param name="logicalDeviceIds">The id's of the device to perform the update on.</param>
        /// <param name="selectedFirmware">The file location of the image on disk.</param>
        public void ScheduleUpload(ReadOnlyCollection<ulong> logicalDeviceIds, string selectedFirmware)
        {
            // The check and the enqueue are not atomic, so a Teardown running at the same moment
            // can still close the queue between them.
            if (null != m_scheduledFirmwareQueue)
            {
                m_scheduledFirmwareQueue?.Enqueue(new FirmwareUploadScheduleItem(logicalDeviceIds, selectedFirmware));
            }
            else
            {
                OcfHostInterface.LogInfo("Upload scheduler not running");
            }
        }

        /// <summary>
        /// Gets the available firmware.
        /// </summary>
        /// <returns>
        /// A read-only collection containing information about available firmware.
        /// </returns>
        public ReadOnlyCollection<FirmwareImageFileInfo> GetAvailableFirmware()
        {
            ReadOnlyCollection<FirmwareImageFileInfo> availableFirmware = null;

            if (m_deviceAdministration != null)
            {
                availableFirmware = m_deviceAdministration.AvailableFirmware;
            }

            return availableFirmware;
        }

        /// <summary>
        /// Gets the available firmware with a given model name.
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        /// <returns>
        /// A nullable read-only collection containing information about the available firmware.
        /// </returns>
        public ReadOnlyCollection<FirmwareImageFileInfo> GetAvailableFirmware(string modelName)
        {
            ReadOnlyCollection<FirmwareImageFileInfo> availableFirmware = null;

            if (m_deviceAdministration != null)
            {
                availableFirmware = m_deviceAdministration.GetAvailableFirmwareByModel(modelName);
            }

            return availableFirmware;
        }

        /// <summary>Attempt a connection</summary>
        /// <param name="hostOrIPAddress">Host name or IP address of the network host to connect</param>
        /// <param name="port">Port of the network host to connect</param>
        /// <param name="protocolType">Protocol type for this service</param>
        /// <param name="serviceBrowser">The service browser for this connection's domain in case we need to reconfirm records</param>
        /// <param name="deviceName">Name of the device for NTP</param>
        /// <param name="bSecure">Flag that says use secure or insecure connection if true or false respectively</param>
        /// <param name="pskIdentity">The PSK identity.</param>
        /// <returns>
        /// If successful the session id, otherwise -1
        /// </returns>
        public OcaSessionID Connect
            ( string hostOrIPAddress,
              int port,
              SocketNetworkProtocolType protocolType,
              Ocp1ServiceBrowser serviceBrowser,
              string deviceName,
              bool bSecure,
              string pskIdentity
            )
        {
            OcaSessionID sid;

            if (bSecure)
            {
                // pskStatus is a flags value that ConnectSecure fills in; it stays 0 when the
                // helper is null or the call throws, and then none of the branches below apply.
                OmneoConnectionHelper.PskStatus pskStatus = 0;
                try
                {
                    // A null helper (before Initialize or after Teardown) gives
                    // OcaSessionID.Invalid instead of throwing.
                    sid = m_connectionHelper?.ConnectSecure(
                              FirmwareUploadManagerHelpers.FWUT_OCA_NETWORK_ONO,
                              new OcaString(hostOrIPAddress), (OcaUint16) port, protocolType, serviceBrowser,
                              new OcaString(deviceName),
                              new OcaString(pskIdentity),
                              null,
                              new OcaString(CERTIFICATES_PATH),
                              ref pskStatus) ??
                          OcaSessionID.Invalid;
                }
                catch (ArgumentNullException ex)
                {
                    OcfHostInterface.LogWarning("Invalid NULL parameter {0} passed to ConnectSecure", ex.ParamName);
                    sid = OcaSessionID.Invalid;
                    pskStatus = 0;
                }

                if (sid != OcaSessionID.Invalid)
                {
                    // Special case for invalid PSK key/id pair, but valid certificate
                    if (pskStatus.HasFlag(OmneoConnectionHelper.PskStatus.UsedStaticCertificate))
                    {
                        if (pskStatus.HasFlag(OmneoConnectionHelper.PskStatus.UsedFactoryDefault))
                        {
                            OcfHostInterface.LogWarning($"Factory default PSK used to send certificate to device {hostOrIPAddress}:{port}");
                        }
                        else if (pskStatus.HasFlag(OmneoConnectionHelper.PskStatus.UsedFactoryDefaultIdentity))
                        {
                            OcfHostInterface.LogInfo($"Factory default PSK identity used to send certificate to device {hostOrIPAddress}:{port}");
                        }
                        else if (pskStatus.HasFlag(OmneoConnectionHelper.PskStatus.UsedSelectedIdentity))
                        {
                            OcfHostInterface.LogInfo($"Non-factory default PSK used to send certificate to device {hostOrIPAddress}:{port}");
                        }
                        OcfHostInterface.LogInfo($"Certificate used to connect to device {hostOrIPAddress}:{port}");
                    }
                    // Normal case - PSK connection succeeded
                    else
                    {
                        if (pskStatus.HasFlag(OmneoConnectionHelper.PskStatus.UsedFactoryDefault))
                        {
                            OcfHostInterface.LogWarning($"Factory default PSK used to connect to device {hostOrIPAddress}:{port}");
                        }
                        else if (pskStatus.HasFlag(OmneoConnectionHelper.PskStatus.UsedFactoryDefaultIdentity))
                        {
                            OcfHostInterface.LogInfo($"Factory default PSK identity used to connect to device {hostOrIPAddress}:{port}");
                        }
                        else if (pskStatus.HasFlag(OmneoConnectionHelper.PskStatus.UsedSelectedIdentity))
                        {
                            OcfHostInterface.LogInfo($"Non-factory default PSK used to connect to device {hostOrIPAddress}:{port}");
                        }
                    }
                }
            }
            else
            {
                try
                {
                    sid = m_connectionHelper?.ConnectInsecure( 
                            FirmwareUploadManagerHelpers.FWUT_OCA_NETWORK_ONO,
                            new OcaString(hostOrIPAddress), (OcaUint16) port, protocolType, serviceBrowser,
                            new OcaString(deviceName)
                        ) ?? OcaSessionID.Invalid;
                }
                catch (ArgumentNullException ex)
                {
                    OcfHostInterface.LogWarning("Invalid NULL parameter {0} passed to ConnectInsecure", ex.ParamName);
                    sid = OcaSessionID.Invalid;
                }
            }

            return sid;
        }

        /// <summary>
        /// This method is used if secure connections are performed. A returned private Key will
        /// start a certificate handshake with a device.
        /// </summary>
        /// <param name="hostOrIp">The host name</param>
        /// <param name="port">The port.</param>
        /// <returns>Your private key.</returns>
        public byte[] GetPrivateKey(string hostOrIp, ushort port)
        {
            return s_privateKey;
        }

        /// <summary>
        /// This method is used if secure connections are performed. An encoded local X509 *.der file.
        /// </summary>
        /// <param name="hostOrIp">The host name</param>
        /// <param name="port">The port.</param>
        /// <returns>
        /// Returns local datagram transport security certificate or null
        /// </returns>
        public byte[] GetCertificate(string hostOrIp, ushort port)
        {
            return s_certificate;
        }

        /// <summary>
        /// Gets the leading model identifier.
        /// </summary>
        /// <param name="modelId">The model identifier.</param>
        /// <returns>
        /// The leading model id if we find it, otherwise 0.
        /// </returns>
        public ulong GetLeadingModelId(ulong modelId)
        {
            ulong leadingModelId = 0;

            if (m_deviceAdministration != null)
            {
                leadingModelId = m_deviceAdministration.GetLeadingModelId(modelId);
            }

            return leadingModelId;
        }

        /// <summary>
        /// Gets the physical device identifier.
        /// </summary>
        /// <param name="hostName">Name of the host.</param>
        /// <returns>
        /// The physical device identifier if we find it, otherwise 0.
        /// </returns>
        public ulong GetPhysicalDeviceIdByHostName(string hostName)
        {
            ulong physicalDeviceId = 0;

            if (m_deviceAdministration != null)
            {
                physicalDeviceId = m_deviceAdministration.GetPhysicalDeviceIdByHostName(hostName);
            }

            return physicalDeviceId;
        }

        /// <summary>
        /// Gets the leading model identifier by logical device identifier.
        /// </summary>
        /// <param name="logicalDeviceId">The logical device identifier.</param>
        /// <returns>
        /// Nonzero if valid leading model ID otherwise 0.
        /// </returns>
        public ulong GetLeadingModelIdByLogicalDeviceId(ulong logicalDeviceId)
        {
            ulong leadingModelId = 0;

            if (m_deviceAdministration != null)
            {
                leadingModelId = m_deviceAdministration.GetLeadingModelIdByLogicalDeviceId(logicalDeviceId);
            }

            return leadingModelId;
        }

        /// <summary>
        /// Gets the model ids by model name.
        /// </summary>
        /// <param name="modelName">Name of the model.</param>
        /// <returns>Null if no models are found, otherwise single model ID or array of model IDs.</returns>
        public ulong[] GetModelIdsByModelName(string modelName)
        {
            ulong[] modelIds = null;

            if (m_deviceAdministration != null)
            {
                modelIds = m_deviceAdministration.GetModelIdsByModelName(modelName);
            }

            return modelIds;
        }

        /// <summary>
        /// Gets the logical device identifier.
        /// </summary>
        /// <param name="physicalDeviceId">The physical device identifier.</param>
        /// <returns>
        /// Returns a valid logical device identifier or 0.
        /// </returns>
        public ulong GetLogicalDeviceId(ulong physicalDeviceId)
        {
            ulong logicalDeviceId = 0;

            if (m_deviceAdministration != null)
            {
                logicalDeviceId = m_deviceAdministration.GetLogicalDeviceIdByPhysicalId(physicalDeviceId);
                // 0 means the device administration has no logical device for this physical
                // device; an uninitialized manager also returns 0, but without logging a warning.
                if (logicalDeviceId == 0)
                {
                    OcfHostInterface.LogWarning("Failed to find logical device for physical device {0}", physicalDeviceId);
                }
            }

            return logicalDeviceId;
        }

        /// <summary>
        /// Gets the type of the device registration.
        /// </summary>
        /// <param name="hostOrIPAddress">Host or IP address</param>
        /// <returns>
        /// Registraion type string or empty string if not found.
        /// </returns>
        public string GetDeviceRegistrationType(string hostOrIPAddress)
        {
            string regType = string.Empty;

            if (m_deviceAdministration != null && null != hostOrIPAddress)
            {
                regType = m_deviceAdministration.GetDeviceRegistrationType(hostOrIPAddress);
            }

            return regType;
        }

        /// <summary>
        /// Gets the device port.
        /// </summary>
        /// <param name="hostOrIPAddress">Host or IP address</param>
        /// <returns>
        /// Port or 0 if address/host not found.
        /// </returns>
        public ushort GetDevicePort(string hostOrIPAddress)
        {
            ushort port = 0;

            if (m_deviceAdministration != null && null != hostOrIPAddress)
            {
                port = m_deviceAdministration.GetDevicePort(hostOrIPAddress);
            }

            return port;
        }

        /// <summary>
        /// Gets the device domain name.
        /// </summary>
        /// <param name="hostOrIPAddress">Host or IP address</param>
        /// <returns>
        /// Device domain name or empty string if not found.
        /// </returns>
        public string GetDeviceDomainName(string hostOrIPAddress)
        {
            string domainName = string.Empty;

            if (m_deviceAdministration != null && null != hostOrIPAddress)
            {
                domainName = m_deviceAdministration.GetDeviceDomainName(hostOrIPAddress);
            }

            return domainName;
        }

        /// <summary>
        /// Method used to reconfirm single Ixlato-safe service.
        /// </summary>
        /// <param name="deviceName">name of the device</param>
        /// <param name="registrationType">Registration type</param>
        /// <param name="domainName">domain of device name</param>
        public void ReconfirmService(string deviceName, string registrationType, string domainName)
        {
            m_deviceDiscovery?.ReconfirmService(deviceName, registrationType, domainName);
        }

        /// <summary>
        /// Method used to retrieve service browser.
        /// </summary>
        /// <param name="registrationType">Registration type</param>
        /// <param name="domainName">domain of device name</param>
        /// <returns>
        /// Ocp1ServiceBrowser interface or null
        /// </returns>
        public object GetServiceBrowser(string registrationType, string domainName)
        {
            object serviceBrowser = null;

            if (m_deviceDiscovery != null && null != registrationType && null != domainName)
            {
                serviceBrowser = m_deviceDiscovery.GetServiceBrowser(registrationType, domainName);
            }

            return serviceBrowser;
        }

        /// <summary>
        /// Method used to reconfirm all Ixlato-safe services.
        /// </summary>
        public void ReconfirmAll()
        {
            m_deviceDiscovery?.ReconfirmAll();
        }

        public bool IsDeviceInBootloader(string hostName)
        {
            var inBootloader = false;

            // A host name that is not known yields physical id 0, and GetPhysicalDevice is then
            // expected to return null, so the result is false.
            if (m_deviceAdministration != null)
            {
                ulong physicalDeviceId = GetPhysicalDeviceIdByHostName(hostName);
                PhysicalDevice device = m_deviceAdministration.GetPhysicalDevice(physicalDeviceId);
                if (device != null)
                {
                    inBootloader = device.IsInBootloader;
                }
            }

            return inBootloader;
        }
        #endregion // Public Methods

        #region Device Handling

        /// <summary>
        /// This event is supplied by the DeviceDiscovery class whenever the class discovers a device on the network.
        /// We pass this event on as an event in our GUI process.
        /// </summary>
        private void OnDeviceDiscovered(object sender, DiscoveredDeviceEventArgs e)
        {
            // The work is moved to the pool so the discovery event thread is not blocked by the
            // device information lookups that follow.
            m_deviceDiscoveredPool?.Execute(HandleDeviceDiscovered, sender, e);
        }

        /// <summary>
        /// This method can do expensive looking up of device info and should be called only in the ThreadPool
        /// based on results from thread pool from OMNEO dids event receiver thread.
        /// </summary>
        private void HandleDeviceDiscovered(object[] args)
        {
            // The array items are the sender and event args that OnDeviceDiscovered passed to
            // Execute, in that order.
            object sender = args[0];
            DiscoveredDeviceEventArgs e = args[1] as DiscoveredDeviceEventArgs;

            // Every exception is caught and logged, because an exception escaping here would end
            // the pool worker.
            try
            {
                if (sender != null && e != null)
                {
                    if (e.Added)
                    {
                        OcfHostInterface.LogInfo(
                            $"[{e.DeviceSpecific}] Device discovered: {e.FullName}.{e.RegistrationType} {e.HostName} ({e.HostIpAddress}:{e.Port})");

                        // Assume we need to find device information
                        bool findDeviceInformation = true;

                        // If this is a previously known device (our argument to scan sets this to empty if want new)
                        // and the previously known device isn't busy uploading...
                        // then check to see if we need device info.
                        // Previously known devices usually get removed and then re/added if the reg type is not
                        // changing so this will only happen rarely if they changed reg type while we're in the middle of 
                        // searching for this device.
                        var physicalDeviceId = m_deviceAdministration?.GetPhysicalDeviceIdByHostName(e.HostName) ?? 0;
                        // A host name that is not known yields physical id 0, which makes the
                        // logical id 0 as well, so the device is treated as new.
                        var logicalDeviceId = m_deviceAdministration?.GetLogicalDeviceIdByPhysicalId(physicalDeviceId) ?? 0;

                        if (physicalDeviceId != 0)
                        {
                            // Update discovered device information to device administration
                            lock (m_deviceAdministrationPhysicalDeviceUpdateLocker)
                            {
                                // Check if we want to use SSL by changing port
                                if ((m_userSettings != null) && m_userSettings.UseSecureConnection)
                                {
                                    // With secure connections the OCA registration types are
                                    // stored with port + 1, meaning the secure port is taken to be
                                    // the advertised port plus one, for example 65032 becomes
                                    // 65033. The cast to ushort wraps 65535 around to 0.
                                    if ("_ocp._tcp.".Equals(e.RegistrationType, StringComparison.OrdinalIgnoreCase) ||
                                        "_ocp-updt._tcp.".Equals(e.RegistrationType, StringComparison.OrdinalIgnoreCase))
                                    {
                                        m_deviceAdministration?.UpdatePhysicalDevice(
                                            physicalDeviceId, 
                                            e.HostName, e.HostIpAddress,
                                            (ushort) (e.Port + 1),
                                            e.Name, e.RegistrationType, e.DomainName);
                                    }
                                    else
                                    {
                                        m_deviceAdministration?.UpdatePhysicalDevice(
                                            physicalDeviceId,
                                            e.HostName, e.HostIpAddress, e.Port,
                                            e.Name, e.RegistrationType, e.DomainName);
                                    }
                                }
                                else
                                {
                                    m_deviceAdministration?.UpdatePhysicalDevice(
                                        physicalDeviceId,
                                        e.HostName, e.HostIpAddress, e.Port,
                                        e.Name, e.RegistrationType, e.DomainName);
                                }
                            }
                        }

                        if (logicalDeviceId != 0 && physicalDeviceId != 0)
                        {
                            // Device information is not requested for a device that is busy
                            // uploading, so a rediscovered device is not queried in the middle of
                            // an upload.
                            if (m_deviceStatus != null && m_deviceStatus.IsLogicalDeviceBusyUploading(logicalDeviceId))
                            {
                                // Prevent device information queueing only if device is currently uploading
                                findDeviceInformation = false;
                                OcfHostInterface.LogInfo("[{0}] Skip getting device info of previously known device as it is uploading: {1} {2}:{3}",
                                                          e.DeviceSpecific, e.FullName, e.HostIpAddress, e.Port);
                            }
                            else
                            {
                                OcfHostInterface.LogInfo("[{0}] Not uploading getting info of previously known device: {1} {2}:{3}",
                                                          e.DeviceSpecific, e.FullName, e.HostIpAddress, e.Port);
                            }
                        }

                        if (findDeviceInformation)
                        {
                            if (m_deviceInformation != null)
                            {
                                // Find model ID from TXT records
                                OcaUint64 modelId = (OcaUint64)0ul;
                                string serialNumber = string.Empty;
                                foreach (string txtRec in e.TxtRecord)
                                {
                                    // Process model ID as either modelGUID or modelid
                                    if (txtRec.StartsWith("modelGUID", StringComparison.OrdinalIgnoreCase) ||
                                        (modelId == 0 && txtRec.StartsWith("modelid", StringComparison.OrdinalIgnoreCase)))
                                    {
                                        try
                                        {
                                            // Format is modelGUID=XXXXXXXXXXXXXXXX, we need the part after =
                                            string modelIdStr = txtRec.Split('=')[1];

                                            if (txtRec.StartsWith("modelid", StringComparison.OrdinalIgnoreCase))
                                            {
                                                // modelid carries only the 32-bit model code in hex,
                                                // so it is expanded into a full OMNEO model GUID;
                                                // modelGUID is already the full 64-bit value.
                                                modelId = (OcaUint64)OmneoModel.CreateOmneoModelGUID((OcaUint32)Convert.ToUInt32(modelIdStr, 16)).ToUint64();
                                            }
                                            else
                                            {
                                                modelId = (OcaUint64)Convert.ToUInt64(modelIdStr, 16);
                                            }
                                        }
                                        catch (ArgumentException)
                                        {
                                            modelId = (OcaUint64)0ul;
                                        }
                                        catch (OverflowException)
                                        {
                                            modelId = (OcaUint64)0ul;
                                        }
                                        catch (FormatException)
                                        {
                                            modelId = (OcaUint64)0ul;
                                        }
                                    }

                                    // Only the first serialNumber record is kept.
                                    if (String.IsNullOrEmpty(serialNumber) &&
                                        txtRec.StartsWith("serialNumber", StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Format is serialNumber=XXXXXXXXXXXXXXXX, we need the part after =
                                        serialNumber = txtRec.Split('=')[1];
                                    }
                                }


                                // Extract the OMNEO device type from the GUID
                                var omneoModelId = new Oca.Occ.DataTypes.Management.OcaModelGUID(modelId);
                                uint omneoDeviceType = 0;
                                // The model code is only taken as the OMNEO device type when the
                                // manufacturer code is OMNEO's; otherwise the type stays 0.
                                if (omneoModelId.MfrCodeAsUInt32 == OmneoModel.OmneoManufacturerCode)
                                {
                                    omneoDeviceType = (uint) omneoModelId.ModelCodeAsUInt32;
                                }

                                // Get device information in a thread
                                m_deviceInformation.RequestDeviceInfo(e.DeviceSpecific, e.Name, e.HostName, e.HostIpAddress, e.Port,
                                    e.RegistrationType, e.DomainName,
                                    m_userSettings?.UseSecureConnection ?? false,
                                    m_userSettings?.SelectedIdentity ?? String.Empty,
                                    omneoDeviceType, serialNumber);
                            }
                        }
                    }
                    else
                    {
                        OcfHostInterface.LogInfo(
                            $"[{e.DeviceSpecific}] Device removed: {e.FullName} {e.HostIpAddress}({e.HostName}):{e.Port}");

                        // Get previously known information for removed device
                        var physicalDeviceId = m_deviceAdministration?.GetPhysicalDeviceIdByHostName(e.HostName) ?? 0;
                        var logicalDeviceId = m_deviceAdministration?.GetLogicalDeviceIdByPhysicalId(physicalDeviceId) ?? 0;

                        if (logicalDeviceId != 0 && physicalDeviceId != 0)
                        {
                            // A device that disappears while it is uploading is kept, so that the
                            // upload can still find it when it comes back.
                            if (m_deviceStatus != null && !m_deviceStatus.IsLogicalDeviceBusyUploading(logicalDeviceId))
                            {
                                OcfHostInterface.LogInfo("[{0}] Not uploading, remove device: {1} {2}:{3} {4}",
                                                          e.DeviceSpecific, e.FullName, e.HostIpAddress, e.Port, e.RegistrationType);
                                if (m_deviceAdministration != null)
                                {
                                    lock (m_deviceAdministrationPhysicalDeviceUpdateLocker)
                                    {
                                        m_deviceAdministration.RemovePhysicalDevice(e.HostName, e.RegistrationType);
                                    }
                                }
                            }
                            else
                            {
                                OcfHostInterface.LogInfo("[{0}] Uploading, do not remove device: {1} {2}:{3}",
                                                          e.DeviceSpecific, e.FullName, e.HostIpAddress, e.Port);
                            }
                        }
                    }

                    // Fail-safe services are forwarded whether they were added or removed. Only
                    // hosts named with the CAP2 prefix are handed to the fail-safe updater.
                    if ("_ixlato-safe._udp.".Equals(e.RegistrationType, StringComparison.OrdinalIgnoreCase))
                    {
                        if (e.HostName.StartsWith(FAILSAFE_REG_CAP2_PREFIX, StringComparison.Ordinal))
                            m_failsafeUpdater?.AddFailsafeDevice(e.HostName);

                        FailsafeDeviceDiscovered?.Invoke(sender, e);
                    }

                    DeviceDiscovered?.Invoke(sender, e);
                }
                else
                {
                    OcfHostInterface.LogError("HandleDeviceDiscovered called with invalid parameters");
                }
            }
            catch (Exception ex)
            {
                OcfHostInterface.LogError("EX: HandleDeviceDiscovered failed {0} {1} {2}", ex.Source, ex.StackTrace, ex.Message);
            }
        }

        /// <summary>
        /// PhysicalDeviceDiscovery instances of devices with OCA support (OMNEO 1.5 DIDS as batch) call this method to
        /// notify our upload class of the event
        /// </summary>
        private void OnDeviceInformationReceived(object sender, PhysicalDeviceDiscoveryEventArgs e)
        {
            OcfHostInterface.LogInfo("[{0}] Device information: {1} model:{2} s/n:{3} MAC:{4}",
                e.DiscoveredDevice.DeviceSpecific, 
                e.DiscoveredDevice.DeviceName, 
                e.DiscoveredDevice.ModelId, 
                e.DiscoveredDevice.SerialNumber, 
                UploadHelpers.MACAddressUInt64ToString(e.DiscoveredDevice.MACaddress));

            if (m_deviceAdministration != null)
            {
                //
                // Detect failsafe and reconfirm primary records
                // on OMNEO 2.0 devices detect if regtype of failsafe domain and normal domain
                // are different and then reconfirm primary service to make our life easier,
                // also this handles detection of recovery when both primary and failsafe net connections are present
                //
                PhysicalDevice currentDevice = m_deviceAdministration.GetPhysicalDevice(e.DiscoveredDevice.MACaddress);

                if (currentDevice != null)
                {
                    // All three conditions must hold: the domain and registration type both
                    // changed, and one side is the Ixlato fail-safe type. Only then has the device
                    // moved into or out of fail-safe, and its previous primary record is
                    // reconfirmed so that a stale record is dropped.
                    if (currentDevice.DomainName != e.DiscoveredDevice.DomainName &&
                        currentDevice.RegistrationType != e.DiscoveredDevice.RegistrationType &&
                       ("_ixlato-safe._udp.".Equals(e.DiscoveredDevice.RegistrationType, StringComparison.OrdinalIgnoreCase) ||
                        "_ixlato-safe._udp.".Equals(currentDevice.RegistrationType, StringComparison.OrdinalIgnoreCase))
                       )
                    {
                        //
                        // If this is 2.0 OMNEO device going to failsafe mode log it
                        //
                        OcfHostInterface.LogInfo("[{0}] Reconfirm device in failsafe or recovered in domain {1} {2} {3}",
                            currentDevice.DeviceSpecific,
                            currentDevice.DeviceName,
                            currentDevice.DomainName,
                            UploadHelpers.MACAddressUInt64ToString(currentDevice.MACaddress)
                            );

                        //
                        // Reconfirm normal services because we are not sure if registration type has changed
                        //
                        m_deviceDiscovery?.ReconfirmService(currentDevice.DeviceName,
                            currentDevice.RegistrationType,
                            currentDevice.DomainName);
                    }
                }

                // The new information replaces the stored device under the same lock that
                // discovery updates and the scheduler use.
                lock(m_deviceAdministrationPhysicalDeviceUpdateLocker)
                {
                    m_deviceAdministration.SetPhysicalDevice(e.DiscoveredDevice);
                }
            }

            DeviceInformationReceived?.Invoke(sender, e);
        }

        /// <summary>
        /// Each time a (logical) device is added or removed to our device administration
        /// this method is called
        /// </summary>
        private void OnLogicalDeviceDiscovered(object sender, LogicalDeviceDiscoveryEventArgs e)
        {
            OcfHostInterface.LogInfo("Logical device {0}: s/n:[{1}] model:{2} name:{3}", 
                e.Added ? "added" : "removed", 
                e.DiscoveredDevice.SerialNumber, 
                e.DiscoveredDevice.LeadingModelId, 
                e.DiscoveredDevice.ModelName);

            if (e.Added)
            {
                // Only devices that the administration still holds are added to the status, so a
                // device removed again before this runs is skipped.
                LogicalDevice logicalDevice = m_deviceAdministration?.GetLogicalDevice(e.DiscoveredDevice.LogicalDeviceId);
                if (logicalDevice != null)
                {
                    m_deviceStatus?.AddLogicalDevice(logicalDevice);
                }
            }
            else
            {
                m_deviceStatus?.RemoveLogicalDevice(e.DiscoveredDevice.LogicalDeviceId);
            }

            LogicalDeviceDiscovered?.Invoke(sender, e);
        }

        /// <summary>
        /// The DeviceStatus class (which tracks our upload status for things like the GUI and pulling status updates from the lower level
        /// code distributed among multiple threads), propigates the strongly thread-typed event through here to the GUI process.
        /// </summary>
        private void OnComponentUploadProgress(object sender, GUIComponentProgressEventArgs e)
        {
            ComponentUploadProgress?.Invoke(sender, e);
        }

        /// <summary>
        /// The DeviceStatus class (which tracks our upload status for things like the GUI and pulling status updates from the lower level
        /// code distributed among multiple threads), propigates the strongly thread-typed event through here to the GUI process.
        /// </summary>
        private void OnComponentUploadStatus(object sender, GUIComponentStatusEventArgs e)
        {
            ComponentUploadStatus?.Invoke(sender, e);
        }

        /// <summary>
        /// The DeviceStatus class (which tracks our upload status for things like the GUI and pulling status updates from the lower level
        /// code distributed among multiple threads), propigates the strongly thread-typed event through here to the GUI process.
        /// </summary>
        private void OnLogicalDeviceUploadProgress(object sender, GUILogicalDeviceProgressEventArgs e)
        {
            LogicalDeviceUploadProgress?.Invoke(sender, e);
        }

        /// <summary>
        /// The DeviceStatus class (which tracks our upload status for things like the GUI and pulling status updates from the lower level
        /// code distributed among multiple threads), propigates the strongly thread-typed event through here to the GUI process.
        /// </summary>
        private void OnLogicalDeviceUploadStatus(object sender, GUILogicalDeviceStatusEventArgs e)
        {
            LogicalDeviceUploadStatus?.Invoke(sender, e);
        }

        /// <summary>
        /// The DeviceStatus class (which tracks our upload status for things like the GUI and pulling status updates from the lower level
        /// code distributed among multiple threads), propigates the strongly thread-typed event through here to the GUI process.
        /// </summary>
        private void OnLogicalDeviceConnectionStatus(object sender, GUILogicalDeviceConnectionStatusEventArgs e)
        {
            LogicalDeviceConnectionStatus?.Invoke(sender, e);
        }

        /// <summary>
        /// The lower level code (in the FirmwareUploadController, that manages the ambassador and executes upload plugins), propigates the 
        /// strongly thread-typed event through here to the GUI process. Note that the
        /// completion of a firmware image is expected and reported here.
        /// </summary>
        private void OnControllerComponentUploadStatus(object sender, GUIUploadEventArgs e)
        {
            // Upload events carry only the physical id, so the logical device is looked up in
            // order to update the combined status; devices that are not known are logged and
            // dropped.
            ulong logicalDeviceId = m_deviceAdministration?.GetLogicalDeviceIdByPhysicalId(e.PhysicalDeviceId) ?? 0;
            if (logicalDeviceId != 0)
            {
                m_deviceStatus?.SetComponentStatus(logicalDeviceId, e.PhysicalDeviceId, (OmneoComponent)(ushort)e.Component, e.Status);
            }
            else
            {
                OcfHostInterface.LogWarning("Failed to find logical device for physical device {0}", e.PhysicalDeviceId);
            }
        }

        /// <summary>
        /// The lower level code (in the FirmwareUploadController, that manages the ambassador and executes upload plugins), propigates the 
        /// strongly thread-typed event through here to the GUI process. Note that the
        /// zero%, intermediate &lt; 100% and the 100% values are expected and reported here.
        /// </summary>
        private void OnControllerComponentUploadProgress(object sender, GUIProgressEventArgs e)
        {
            ulong logicalDeviceId = m_deviceAdministration?.GetLogicalDeviceIdByPhysicalId(e.PhysicalDeviceId) ?? 0;
            if (logicalDeviceId != 0)
            {
                m_deviceStatus?.SetComponentProgress(logicalDeviceId, e.PhysicalDeviceId, (OmneoComponent)(ushort)e.Component, e.Progress);
            }
            else
            {
                OcfHostInterface.LogWarning("Failed to find logical device for physical device {0}", e.PhysicalDeviceId);
            }
        }

        /// <summary>
        /// If a physical device's upload has finished we poll it to see if it's new (hopefully)
        /// information is available in custom DIDS info or otherwise.
        /// 
        /// The DeviceStatus class (which tracks our upload status for things like the GUI and pulling status updates from the lower level
        /// code distributed among multiple threads), propigates the strongly thread-typed event through here to the GUI process.
        /// </summary>
        private void OnPhysicalDeviceUploadFinished(object sender, PhysicalDeviceIdEventArgs e)
        {
            PhysicalDevice device = null;
            if (m_deviceAdministration != null)
            {
                device = m_deviceAdministration.GetPhysicalDevice(e.PhysicalDeviceId);
            }

            if (device != null)
            {
                // A device is queried again after its upload so that the versions shown reflect
                // the new firmware.
                m_deviceInformation?.RequestDeviceInfo(device.DeviceSpecific, device.DeviceName, device.Hostname, device.IPAddress,
                    device.Port, device.RegistrationType, device.DomainName,
                    m_userSettings?.UseSecureConnection ?? false,
                    m_userSettings?.SelectedIdentity ?? String.Empty,
                    device.ModelId, device.SerialNumber
                );
            }
        }

        /// <summary>
        /// Fires event to redirect our GUI to process the status event. This is a device-independant event for the
        /// lifetime of the requested upload.
        /// </summary>
        private void OnUploadInProgress(object sender, BooleanEventArgs e)
        {
            UploadInProgress?.Invoke(sender, e);
        }

        /// <summary>
        /// Redirect the OCA HI logging message through the FileLogging class to log & emit event to GUI.
        /// </summary>
        private void OnLogMessage(object sender, Oca.HostInterface.Interfaces.LogMessageEventArgs e)
        {
            m_fileLogger?.AddLogMessage(e.Message);
            LogMessage?.Invoke(sender, e);
        }

        /// <summary>
        /// Redirect the OMNEO HI logging message through the common HI layer with a slightly different logging format.
        /// </summary>
        private void OnOmneoLogMessage(object sender, Ixdalin.Omneo.Helpers.LogMessageEventArgs e)
        {
            // Example output: "2024-01-02T03:04:05.678 Info:file.cs(42) text".
            string logMessage = string.Format(
                CultureInfo.InvariantCulture,
                "{0:yyyy-MM-dd}T{0:HH:mm:ss.fff} {1}:{2}({3}) {4}",
                e.LogTime, e.LogLevel, e.FileName, e.LineNumber, e.Message);
            m_fileLogger?.AddLogMessage(logMessage);
        }

        #endregion // Device Handling

        #region Fail-safe Handling

        /// <summary>
        /// Provides fail-safe browsing
        /// </summary>
        private void FailsafeDetection()
        {
            // The random start delay between 10 and 30 s makes it less likely that several tools
            // on the same subnet decide to offer the fail-safe service at the same moment.
            Random ranGen = new Random();
            
            // Delay the discovery and wiat for randomized time to lower chances of making clash
            int sleepTime = ranGen.Next(FAIL_SAFE_MINUMUM_WAIT_TIME, FAIL_SAFE_MAXIMUM_WAIT_TIME);
            long standByTimer = 0;
            ulong myTie = 0;

            // The flag is set inside the thread, so a Teardown that clears it before the thread
            // has started is overwritten and the loop keeps running until Abort.
            m_bFailsafeDetectionRunning = true;

            Ocp1Service ownService = null;
            Ocp1ServiceBrowser failsafeBrowser = null;

            while (m_bFailsafeDetectionRunning)
            {
                switch (m_failafeBrowseState)
                {
                    case FailsafeBrowserState.InitialBrowse:
                        //
                        // Initial browsing for other fail-safe devices on the same subnet
                        //
                        if (m_bFailsafeInitialized)
                        {
                            //
                            // Shutdown de/uploading to the device.
                            //
                            m_failsafeUpdater?.Shutdown();
                            m_bFailsafeInitialized = false;
                        }

                        // Free own service
                        if (ownService != null)
                        {
                            ownService.Dispose();
                            ownService = null;
                        }

                        // Create network activity browser
                        if (failsafeBrowser == null)
                        {
                            failsafeBrowser = m_ocp1HostInterface?.RetrieveServiceBrowser();
                            if (failsafeBrowser != null)
                            {
                                failsafeBrowser.ServiceBrowseReply += OnFailsafeServiceBrowseReply;
                                failsafeBrowser.Browse(
                                    (uint)(m_userSettings?.NetworkInterfaceIndex ?? 0), 
                                    FAIL_SAFE_REGISTRATION_TYPE, 
                                    FAIL_SAFE_REGISTRATION_DOMAIN, 
                                    true);
                            }
                        }

                        // On the first pass this only records the start time; the found services
                        // are checked from the next pass on.
                        if (standByTimer == 0)
                        {
                            standByTimer = m_timer.ElapsedMilliseconds;
                        }
                        else
                        {
                            lock (m_failsafeLocker)
                            {
                                if (m_failsafeFoundServices.Count > 0)
                                {
                                    // Some devices we have detected
                                    // Check if we find different host name
                                    bool differentHostNameExists = false;
                                    // Seeing our own machine name is the multicast loopback of our
                                    // own registration, so only other names count as another
                                    // provider.
                                    foreach (var kv in m_failsafeFoundServices)
                                    {
                                        if (kv.Key != Environment.MachineName)
                                        {
                                            differentHostNameExists = true;
                                            break;
                                        }
                                    }

                                    if (differentHostNameExists)
                                    {
                                        m_failafeBrowseState = FailsafeBrowserState.StandBy;
                                        standByTimer = 0;
                                    }
                                }
                                // Test delay expired we do not know if other device on the same subnet offers service
                                else if (standByTimer + sleepTime < m_timer.ElapsedMilliseconds)
                                {
                                    OcfHostInterface.LogInfo("Start offering fail-safe service");

                                    m_failafeBrowseState = FailsafeBrowserState.Register;
                                    standByTimer = 0;
                                }
                            }
                        }

                        break;

                    case FailsafeBrowserState.Register:
                        // This flag is never cleared, so Register always moves on to ProbeOther,
                        // even when the updater failed to initialize and the loop is already
                        // stopping.
                        bool bRequestProbing = true;

                        //
                        // Register service with randomly generated tie packet number
                        // in case if our MAC is not set we randomly generate tie-breaker
                        //
                        if (!m_bFailsafeInitialized)
                        {
                            //
                            // Fail-safe started here
                            //
                            if (m_failsafeUpdater != null && m_failsafeUpdater.Initialize(m_userSettings?.NetworkInterfaceIndex ?? 0, m_failsafeDirs, false))
                            {
                                m_bFailsafeInitialized = true;

                                if (ownService == null)
                                {
                                    List<String> txtRecord = new List<string>(1);
                                    txtRecord.Add("version=1");

                                    // The tie is computed once per thread and is reused on later
                                    // registrations.
                                    if (myTie == 0)
                                    {
                                        int totalFileCount = 0;
                                        // Calculate total failsafe file count
                                        foreach (var failsafeDir in m_failsafeDirs)
                                        {
                                            try
                                            {
                                                totalFileCount += Directory.GetFiles(failsafeDir, "*.img", 
                                                    SearchOption.AllDirectories).Length;
                                            }
                                            catch (UnauthorizedAccessException)
                                            {
                                            }
                                            catch (PathTooLongException)
                                            {
                                            }
                                            catch (DirectoryNotFoundException)
                                            {
                                            }
                                            catch (ArgumentException)
                                            {
                                            }
                                            catch (IOException)
                                            {
                                            }
                                        }

                                        if (totalFileCount > 0)
                                        {
                                            try
                                            {
                                                // The tie is based on our MAC and the number of fail-safe files
                                                PhysicalAddress myPhysicalAddress =NetworkInterface.GetAllNetworkInterfaces()[0].GetPhysicalAddress();

                                                if (ulong.TryParse("0000" + myPhysicalAddress.ToString(),
                                                    NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out myTie))
                                                {
                                                    myTie |= (ulong) totalFileCount << 48;
                                                }
                                            }
                                            catch (NetworkInformationException)
                                            {
                                            }
                                        }
                                    }

                                    // The tie is written in decimal here, while the other side's
                                    // tie is parsed below as hex.
                                    txtRecord.Add("tie=" + myTie);

                                    ownService = m_ocp1HostInterface?.RetrieveRegistrationService();
                                    ownService?.Register((uint)(m_userSettings?.NetworkInterfaceIndex ?? 0),
                                        Environment.MachineName,
                                        FAIL_SAFE_REGISTRATION_TYPE,
                                        FAIL_SAFE_REGISTRATION_PORT,
                                        txtRecord,
                                        FAIL_SAFE_REGISTRATION_DOMAIN);
                                }
                            }
                            else
                            {
                                // When the updater fails to initialize, fail-safe detection stops
                                // for good; it only starts again through a new Initialize.
                                m_bFailsafeDetectionRunning = false;
                            }
                        }

                        if (bRequestProbing)
                        {
                            m_failafeBrowseState = FailsafeBrowserState.ProbeOther;
                        }
                        break;

                    case FailsafeBrowserState.ProbeOther:
                        lock(m_failsafeLocker)
                        {
                            // If we have other service with different host name
                            // some of others will answer probe
                            // MCAST goes OUT and loops back IN to our stack here

                            bool bDifferentHostNameExists = false;
                            foreach (var kv in m_failsafeFoundServices)
                            {
                                if (!kv.Key.Equals(Environment.MachineName, StringComparison.Ordinal))
                                {
                                    bDifferentHostNameExists = true;
                                }
                            }

                            if (bDifferentHostNameExists)
                            {
                                //
                                // Check the tie number so lower number keeps offering service
                                //
                                bool myTieWins = true;
                                bool bValidService = false;

                                ulong otherTie = 0;

                                foreach (var kv in m_failsafeFoundServices)
                                {
                                    if (!kv.Key.Equals(Environment.MachineName, StringComparison.Ordinal))
                                    {
                                        bValidService = true;

                                        foreach (var txtrec in kv.Value.TxtRecord)
                                        {
                                            if (txtrec.StartsWith("tie=", StringComparison.OrdinalIgnoreCase))
                                            {
                                                otherTie = 0;
                                                // Any other tie that is strictly greater makes us
                                                // give up the service. When the ties are equal we
                                                // keep offering it.
                                                if (ulong.TryParse(txtrec.Split('=')[1],
                                                    System.Globalization.NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture,
                                                    out otherTie) && otherTie > myTie)
                                                {
                                                    // The other device has worse tie-breaker
                                                    myTieWins = false;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                if (bValidService)
                                {
                                    if (!myTieWins)
                                    {
                                        OcfHostInterface.LogInfo(
                                            "Detected fail-safe clash, stop offering our service (my tie {0}, other tie {1}.",
                                            myTie, otherTie);
                                        m_failafeBrowseState = FailsafeBrowserState.InitialBrowse;
                                        // This break only leaves the switch; the loop goes on in
                                        // InitialBrowse.
                                        break;
                                    }
                                    else
                                    {
                                        OcfHostInterface.LogInfo(
                                            "Detected fail-safe clash, we will keep offering our service (my tie {0}, other tie {1}.",
                                            myTie, otherTie);
                                    }
                                }
                            }
                        }
                        break;

                    case FailsafeBrowserState.StandBy:
                        lock (m_failsafeLocker)
                        {
                            // Initial loop - restart standby timer
                            if (standByTimer == 0)
                            {
                                standByTimer = m_timer.ElapsedMilliseconds;
                            }

                            bool bDifferentHostNameExists = false;
                            foreach (var kv in m_failsafeFoundServices)
                            {
                                if (!kv.Key.Equals(Environment.MachineName, StringComparison.Ordinal))
                                {
                                    bDifferentHostNameExists = true;
                                }
                            }

                            // There is no different hostname service - that did answer probes
                            if (!bDifferentHostNameExists)
                            {
                                // When the other provider has disappeared, we go back to
                                // InitialBrowse and start the random wait again.
                                m_failafeBrowseState = FailsafeBrowserState.InitialBrowse;
                            }

                            // Every 120 s the other providers are reconfirmed, so that stale
                            // records are flushed.
                            if (standByTimer + FAIL_SAFE_RECONFIRM_TIME < m_timer.ElapsedMilliseconds)
                            {
                                foreach (var kv in m_failsafeFoundServices)
                                {
                                    if (!kv.Key.Equals(Environment.MachineName, StringComparison.Ordinal))
                                    {
                                        // Reconfirm other services, that did not browse us in a while
                                        if (failsafeBrowser != null && !failsafeBrowser.ReconfirmService(kv.Key))
                                        {
                                            OcfHostInterface.LogInfo("Failed to reconfirm service {0}", kv.Key);
                                        }
                                    }
                                }

                                standByTimer = m_timer.ElapsedMilliseconds;
                            }
                        }

                        break;
                }

                if (m_bFailsafeDetectionRunning)
                {
                    Thread.Sleep(100);
                }
            }

            // The found services are disposed before the browser is terminated, because the browse
            // replies gave the references to us.
            if (failsafeBrowser != null)
            {
                lock (m_failsafeLocker)
                {
                    foreach (var v in m_failsafeFoundServices.Values)
                    {
                        v.Dispose();
                    }

                    m_failsafeFoundServices.Clear();
                }

                failsafeBrowser.ServiceBrowseReply -= OnFailsafeServiceBrowseReply;
                failsafeBrowser.Terminate(false);

                failsafeBrowser.Dispose();
                failsafeBrowser = null;
            }

            if (ownService != null)
            {
                ownService.Dispose();
                ownService = null;
            }

            // The state is reset so that a thread started later begins with InitialBrowse.
            m_failafeBrowseState = FailsafeBrowserState.InitialBrowse;
        }

        /// <summary>
        /// OMNEO service browser reply
        /// </summary>
        private void OnFailsafeServiceBrowseReply(object sender, ServiceBrowseReplyEventArgs e)
        {
            lock (m_failsafeLocker)
            {
                if (e.ServiceAdded)
                {
                    // Keeping the reference means the service object belongs to this dictionary,
                    // which disposes it when the detection thread ends. A service that is already
                    // listed by name is not added again.
                    e.KeepsServiceReference = true;
                    if (!m_failsafeFoundServices.ContainsKey(e.Service.Name))
                    {
                        m_failsafeFoundServices.Add(e.Service.Name, e.Service);
                        OcfHostInterface.LogTrace("Device {0}:{1} offers service {2} on interface {3}",
                            e.Service.FullName, e.Service.Port, e.Service.RegistrationType, e.Service.InterfaceIndex);
                    }
                }
                else
                {
                    m_failsafeFoundServices.Remove(e.Service.Name);
                    OcfHostInterface.LogTrace("Device {0}:{1} doesn't offer service {2} anymore on interface {3}",
                        e.Service.FullName, e.Service.Port, e.Service.RegistrationType, e.Service.InterfaceIndex);
                }
            }
        }

        #endregion // Fail-safe Handling

        #region Scheduling Uploads

        /// <summary>
        /// This method controls the uploading of new firmware to physical devices.
        /// </summary>
        private void UploadScheduler()
        {
            m_bUploadSchedulerRunning = true;

            while (m_bUploadSchedulerRunning)
            {
                if (null != m_scheduledFirmwareQueue && !m_scheduledFirmwareQueue.Closed)
                {
                    // Wait for queue to be non-zero length
                    FirmwareUploadScheduleItem nextUpload = null;
                    try
                    {
                        // Dequeue blocks until an item arrives. Closing the queue makes it throw
                        // InvalidOperationException, which ends the loop.
                        nextUpload = m_scheduledFirmwareQueue?.Dequeue();
                    }
                    catch (InvalidOperationException)
                    {
                        m_bUploadSchedulerRunning = false;
                    }

                    if (nextUpload != null)
                    {
                        // create an ambassador for each device to the component upload ambassador we'll control with an image.
                        try
                        {
                            // Load the whole image file in memory (image files can be hundrends of megabytes disk data)
                            FirmwareImageFile filePackage = FirmwareImageFile.Load(nextUpload.SelectedFirmware);

                            if ((filePackage != null) && (filePackage.Header != null))
                            {
                                // Build a list of lists of FirmwareImageData objects that are to be uploaded in parallel (not in series).
                                // They are grouped by physical device ID. all physical devices with the same OCA-NAD are in the same
                                // top-level parent list.
                                var allUploadData = new List<Collection<FirmwareImageData>>();

                                // Get all the max versions from all physical devices. 
                                // They will be verified against the max version in the image
                                var physicalDeviceMaxVersions = new Dictionary<uint, ReadOnlyCollection<OcaVersion>>();

                                // Where in the order does the firmware processor appear (used when in bootloader)
                                var fwIdx = 0;
                                // fwIdx is the position of the firmware processor in the upload
                                // order; in bootloader mode, components that come before it are
                                // skipped.
                                if (filePackage.Header.UploadOrder.Contains(OmneoComponent.FirmwareUpdate))
                                {
                                    fwIdx = filePackage.Header.UploadOrder.IndexOf(OmneoComponent.FirmwareUpdate);
                                }
                                else if (filePackage.Header.UploadOrder.Contains(OmneoComponent.PowerFrameFirmwareUpdate))
                                {
                                    fwIdx = filePackage.Header.UploadOrder.IndexOf(OmneoComponent.PowerFrameFirmwareUpdate);
                                }

                                // Retrieve upload data for each of the following devices (could be several for multi-chassis):
                                // Each logical device is provided by a Ixlato module card plus the baseboard (which is first in the list of
                                // physical devices). Collect their physical device object references. Note that the (*_usi) file type
                                // can only update one physical device at a time, so any image data for the baseboard in that file type
                                // is a no-op.
                                foreach (var logicalDeviceId in nextUpload.LogicalDeviceIds)
                                {
                                    // See if the device is busy previously busy uploading if it was
                                    // possible for the removal event to happen when its still uploading
                                    // This is a workaround if devices are freshly powered up and are busy
                                    // uploading when found in reg for _ixlato-safe._udp already exists.
                                    if (m_deviceStatus != null && !m_deviceStatus.IsLogicalDeviceBusyUploading(logicalDeviceId))
                                    {
                                        lock (m_deviceAdministrationPhysicalDeviceUpdateLocker)
                                        {
                                            LogicalDevice logicalDevice = m_deviceAdministration?.GetLogicalDevice(logicalDeviceId);

                                            if (logicalDevice != null)
                                            {
                                                // The entire logical device worth of upload data should have consistent component
                                                // upload ordering, that's why we collect firmware data on a logical device basis,
                                                // instead of a physical one. Since physical order is specified in the header
                                                // it can be applied to each physical device in the ordered list provided.
                                                Collection<FirmwareImageData> logicalDeviceImageData =
                                                    new Collection<FirmwareImageData>();

                                                // Retrieve host name of baseboard to use first, this will determine all other physical devices that are in bootloader
                                                bool logicalDeviceInBootloader = false;
                                                bool unsupportedComponent = false;

                                                foreach (var mac in logicalDevice.PhysicalDevices.Keys)
                                                {
                                                    // if baseboard (first physical) is in bootloader, all subsequent physical devices are as well.
                                                    PhysicalDevice physicalDevice = logicalDevice.PhysicalDevices[mac];
                                                    if (physicalDevice != null)
                                                    {
                                                        // Only the first device seen for each model supplies
                                                        // the versions, so other devices of the same model
                                                        // do not replace them.
                                                        if (!physicalDeviceMaxVersions.ContainsKey(physicalDevice.ModelId))
                                                        {
                                                            physicalDeviceMaxVersions.Add(physicalDevice.ModelId,
                                                                physicalDevice.Versions);
                                                        }

                                                        if (physicalDevice.IsInBootloader)
                                                        {
                                                            logicalDeviceInBootloader = true;

                                                            // Without an explicit order, the firmware component
                                                            // is given order 1, so only components with order 0
                                                            // are skipped below.
                                                            if (filePackage.Header.UploadOrder.Count == 0)
                                                            {
                                                                // Using required component to identify bootloader upgrade path. This affects
                                                                // the component upload order (devices in bootloader require FW upgrade first).
                                                                fwIdx = 1;
                                                            }
                                                            // One physical device in bootloader puts the whole
                                                            // logical device into bootloader handling.
                                                            break;
                                                        }
                                                    }
                                                }

                                                foreach (var mac in logicalDevice.PhysicalDevices.Keys)
                                                {
                                                    if (unsupportedComponent)
                                                    {
                                                        break;
                                                    }
                                                    PhysicalDevice physicalDevice = logicalDevice.PhysicalDevices[mac];
                                                    if (physicalDevice != null)
                                                    {
                                                        // Extract the image data per physical device from our image file.
                                                        for (int imageDataIdx = 0; imageDataIdx < filePackage.Header.NumberOfImages; ++imageDataIdx)
                                                        {
                                                            // Does the file contain an image [segment] for a supported OMNEO component?
                                                            if (m_firmwareUploadController.SupportedComponents.Contains(
                                                                filePackage[imageDataIdx].Header.Component))
                                                            {
                                                                // Does the product ID of the image match that of the device?
                                                                if (filePackage[imageDataIdx].Header.ModelId == physicalDevice.ModelId)
                                                                {
                                                                    // What is the order of this component in the upload process?
                                                                    int order = 0;

                                                                    if (filePackage.Header.UploadOrder.Contains(
                                                                        filePackage[imageDataIdx].Header.Component))
                                                                    {
                                                                        order = filePackage.Header.UploadOrder.IndexOf(
                                                                             filePackage[imageDataIdx].Header.Component);
                                                                    }
                                                                    else
                                                                    {
                                                                        if (logicalDeviceInBootloader &&
                                                                            filePackage.Header.UploadOrder.Count == 0)
                                                                        {
                                                                            // If the logical device or any of its cards were in bootloader
                                                                            // use bootloader specific image order.
                                                                            if (filePackage[imageDataIdx].Header.Component ==
                                                                                 OmneoComponent.FirmwareUpdate ||
                                                                                 filePackage[imageDataIdx].Header.Component ==
                                                                                 OmneoComponent.PowerFrameFirmwareUpdate)
                                                                            {
                                                                                order = 1;
                                                                            }
                                                                        }
                                                                    }

                                                                    // Ignore <usi/capfw> file when physical device or whole logical device is in bootloader
                                                                    if (!logicalDeviceInBootloader || order >= fwIdx)
                                                                    {
                                                                        // extract the contents of the segment (may be redundant storage in the add operation).
                                                                        // Load the segment only when we're gong to use it.
                                                                        byte[] segmentData =
                                                                            filePackage[imageDataIdx].GetData();
                                                                        if (segmentData != null)
                                                                        {
                                                                            // Schedule a ambassador upload object even if there's no relevant upload component. Only CU191 has MAC in upload components
                                                                            var uploadData =
                                                                                new FirmwareImageData(
                                                                                    mac,
                                                                                    false,
                                                                                    physicalDevice.Hostname,
                                                                                    physicalDevice.Port,
                                                                                    filePackage[imageDataIdx].Header.Component,
                                                                                    segmentData,
                                                                                    (int)filePackage[imageDataIdx].Header.Crc,
                                                                                    filePackage.Header,
                                                                                    filePackage[imageDataIdx].Header);

                                                                            OcfHostInterface.LogInfo("[{0}] Added firmware image data for host {1}:{2} component {3} order {4}",
                                                                                physicalDevice.DeviceSpecific,
                                                                                physicalDevice.Hostname, 
                                                                                physicalDevice.Port, 
                                                                                filePackage[imageDataIdx].Header.Component, order);

                                                                            logicalDeviceImageData.Add(uploadData);
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        OcfHostInterface.LogInfo("[{0}] Skipping component {1} for host {2}:{3} because the device is in bootloader",
                                                                            physicalDevice.DeviceSpecific,
                                                                            filePackage[imageDataIdx].Header.Component, 
                                                                            physicalDevice.Hostname, 
                                                                            physicalDevice.Port);
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Only throw an error log if the image isn't a 0 component type
                                                                if (filePackage[imageDataIdx].Header.Component != OmneoComponent.Undefined)
                                                                {
                                                                    OcfHostInterface.LogError("[{0}] No upload plugin found for component {1}",
                                                                        physicalDevice.DeviceSpecific,
                                                                        filePackage[imageDataIdx].Header.Component);
                                                                    // An image with an unsupported component makes the
                                                                    // whole logical device be skipped, so a partial
                                                                    // upload is never started. The break leaves the
                                                                    // image loop and the flag ends the physical device loop.
                                                                    logicalDeviceImageData.Clear();
                                                                    unsupportedComponent = true;
                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        OcfHostInterface.LogError("Could not schedule upload, physical device not found {0}", UploadHelpers.MACAddressUInt64ToString(mac));
                                                    }
                                                }

                                                if (logicalDeviceImageData.Count > 0)
                                                {
                                                    OcfHostInterface.LogInfo("About to upload {0} components to device [{1}]", logicalDeviceImageData.Count, logicalDevice.SerialNumber);
                                                    allUploadData.Add(logicalDeviceImageData);
                                                }
                                                else
                                                {
                                                    OcfHostInterface.LogInfo("Not uploading to device [{0}] since no components exist", logicalDevice.SerialNumber);
                                                }
                                            }
                                            else
                                            {
                                                OcfHostInterface.LogError("Could not schedule upload, logical device {0} not found", logicalDeviceId);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        OcfHostInterface.LogError("Could not schedule upload, logical device {0} already uploading", logicalDeviceId);
                                    }
                                }

                                foreach (var uploadData in allUploadData)
                                {
                                    // Collect the OCA physical devices of this upload and
                                    // start the update process on each of them before the
                                    // components are uploaded.
                                    var ocaDevices = new List<PhysicalDevice>();
                                    foreach (var fw in uploadData)
                                    {
                                        PhysicalDevice pd = m_deviceAdministration?.GetPhysicalDevice(fw.PhysicalDeviceId);
                                        if (pd != null)
                                        {
                                            // Only OCA-registered devices are told that an update
                                            // is starting. A device is listed once, even when it
                                            // has several components.
                                            if (FirmwareUploadManagerHelpers.REG_TYPE_OCA.Equals(pd.RegistrationType, StringComparison.OrdinalIgnoreCase) ||
                                                FirmwareUploadManagerHelpers.REG_TYPE_OCA_SEC.Equals(pd.RegistrationType, StringComparison.OrdinalIgnoreCase))
                                            {
                                                if(!ocaDevices.Contains(pd))
                                                    ocaDevices.Add(pd);
                                            }
                                        }
                                    }

                                    foreach (var ocaDevice in ocaDevices)
                                    {
                                        if (m_deviceInformation != null)
                                        {
                                            // Store transport type related information to NV memory of _ocp._tcp. devices
                                            // to allow reconfirming
                                            if (!m_deviceInformation.SendOcaUpdateProcess(true,
                                                ocaDevice.DeviceSpecific,
                                                ocaDevice.Hostname,
                                                ocaDevice.Port,
                                                ocaDevice.RegistrationType, ocaDevice.DomainName,
                                                m_userSettings?.UseSecureConnection ?? false,
                                                m_userSettings?.SelectedIdentity ?? String.Empty))
                                            {
                                                OcfHostInterface.LogWarning("[{0}] StartUpdateProcess failed for OCA device {1}:{2}",
                                                                            ocaDevice.DeviceSpecific, ocaDevice.Hostname, ocaDevice.Port);
                                            }
                                        }

                                    }

                                    // Schedule the upload; the controller will initiate the upload processes sequentially,
                                    // which will take a sub-second of processing time before returning the call.
                                    if (!m_firmwareUploadController.ScheduleUpload(m_userSettings?.UseSecureConnection ?? false, uploadData, filePackage.Header.UploadOrder, new ReadOnlyDictionary<uint, ReadOnlyCollection<OcaVersion>>(physicalDeviceMaxVersions)))
                                    {
                                        OcfHostInterface.LogError("Could not schedule upload for {0}", UploadHelpers.MACAddressUInt64ToString(uploadData[0].PhysicalDeviceId));
                                    }
                                }

                                // release the image data
                                filePackage.Dispose();
                            }
                            else
                            {
                                OcfHostInterface.LogError("Invalid capfw file detected {0}", nextUpload.SelectedFirmware);
                            }
                            // Continue with the next upload item in the queue.
                        }
                        catch (Exception ex)
                        {
                            OcfHostInterface.LogError("Exception in scheduling upload {0} {1} {2}", ex.Message, ex.Source, ex.StackTrace);
                        }
                    }
                }
                else
                {
                    m_bUploadSchedulerRunning = false;
                }
            }
        }

        #endregion // Scheduling Uploads
    }
}
