using System;
using System.Collections.ObjectModel;
using Ixdalin.CAP.OCP.Data;
using Ixdalin.Omneo.DataTypes;
using Ixdalin.Omneo.Interfaces;
using Oca.Occ.DataTypes.Framework;
using Oca.HostInterface.Interfaces;
using Oca.Ocf.Interfaces;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    ///<summary>
    /// This interface defines the methods that are implemented by the concrete implementation the class that implements IFirmwareUploadManager.
    ///</summary>
    public interface IFirmwareUploadManager : IDisposable
    {
        #region Events
        /// <summary>
        /// Devices found in failsafe mode are raised through FailsafeDeviceDiscovered instead of
        /// this event.
        /// </summary>
        event EventHandler<DiscoveredDeviceEventArgs> DeviceDiscovered;
        event EventHandler<DiscoveredDeviceEventArgs> FailsafeDeviceDiscovered;
        event EventHandler<PhysicalDeviceDiscoveryEventArgs> DeviceInformationReceived;
        event EventHandler<LogicalDeviceDiscoveryEventArgs> LogicalDeviceDiscovered;
        event EventHandler<GUIComponentProgressEventArgs> ComponentUploadProgress;
        event EventHandler<GUIComponentStatusEventArgs> ComponentUploadStatus;
        event EventHandler<GUILogicalDeviceProgressEventArgs> LogicalDeviceUploadProgress;
        event EventHandler<GUILogicalDeviceStatusEventArgs> LogicalDeviceUploadStatus;
        event EventHandler<GUILogicalDeviceConnectionStatusEventArgs> LogicalDeviceConnectionStatus;
        /// <summary>
        /// Raised with a boolean telling whether any upload is running.
        /// </summary>
        event EventHandler<BooleanEventArgs> UploadInProgress;

        // propagate log message event raised by IFirmwareUploadManager
        event EventHandler<LogMessageEventArgs> LogMessage;
        #endregion

        #region Properties
        /// <summary>
        /// The list of components that have their firmware updated.
        /// </summary>
        ReadOnlyCollection<OcpComponent> SupportedComponents { get; }
        /// <summary>
        /// The list of Omneo components that have their firmware updated.
        /// </summary>
        ReadOnlyCollection<OmneoComponent> SupportedOmneoComponents { get; }
        /// <summary>
        /// Returns the number of devices that are currently having their firmware updated.
        /// </summary>
        int NumberOfDevicesUploading { get; }
        /// <summary>
        /// The PSK identity used for secure connections.
        /// </summary>
        string PskIdentity { get; }

        OcfHostInterface OcfHostInterface { get; }

        IOcaCommandHandlerController CommandHandlerController { get; }

        IOcaBlock RootBlock { get; }

        IOcaDirector Director { get; }
        #endregion

        #region Methods
        /// <summary>
        /// createNewLogFile decides whether to start a new log or reuse the current one.
        /// </summary>
        void Initialize(IFirmwareUploadToolSettings userSettings, bool createNewLogFile);

        /// <summary>
        /// The flags choose whether the log file is closed and the controller disposed, so the
        /// manager can be torn down partially.
        /// </summary>
        void Teardown(bool closeLogFile, bool disposeController);

        /// <summary>
        /// These look up the registration type, port and domain of a discovered device by its host
        /// name or IP address.
        /// </summary>
        string GetDeviceRegistrationType(string hostOrIPAddress);
        ushort GetDevicePort(string hostOrIPAddress);
        string GetDeviceDomainName(string hostOrIPAddress);
        object GetServiceBrowser(string registrationType, string domainName);
        void ReconfirmService(string deviceName, string registrationType, string domainName);

        ReadOnlyCollection<FirmwareImageFileInfo> GetAvailableFirmware();
        /// <summary>
        /// Restricts the result to images for the given model.
        /// </summary>
        ReadOnlyCollection<FirmwareImageFileInfo> GetAvailableFirmware(string modelName);

        /// <summary>
        /// Schedules the selected firmware for every listed logical device.
        /// </summary>
        void ScheduleUpload(ReadOnlyCollection<ulong> logicalDeviceIds, string selectedFirmware);

        /// <summary>
        /// Returns the session ID; pskIdentity is used when bSecure is set.
        /// </summary>
        OcaSessionID Connect(string hostOrIPAddress, int port, SocketNetworkProtocolType protocolType, Ocp1ServiceBrowser serviceBrowser, string deviceName, bool bSecure, string pskIdentity);

        #endregion
    }
}
