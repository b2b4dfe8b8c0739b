using System;
using System.Collections.ObjectModel;

namespace Ixdalin.Omneo.FirmwareUploadTool.Upload
{
    /// <summary>
    /// This class provides data for discovered and removed device message events.
    /// </summary>
    public class DiscoveredDeviceEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the Ixdalin.Omneo.FirmwareUploadTool.Upload.DiscoveredDeviceEventArgs class.
        /// </summary>
        /// <param name="deviceSpecific">
        /// The device specific data from the DNS TXT record containing the Omneo device ID.
        /// </param>
        /// <param name="added">
        /// true if the device has been added, false if it has been removed.
        /// </param>
        /// <param name="domainName">
        /// The name of the domain where the device was discovered.
        /// </param>
        /// <param name="fullName">
        /// The full mDNS name of the device.
        /// </param>
        /// <param name="hostIPAddress">
        /// The IP address of the host that the device is running on.
        /// </param>
        /// <param name="hostName">
        /// The name of the host that the device is running on.
        /// </param>
        /// <param name="interfaceIndex">
        /// The network interface index number on which the device was discovered.
        /// </param>
        /// <param name="name">
        /// The "friendly" name of the device as advertised over zeroconf/mDNS.
        /// </param>
        /// <param name="port">
        /// The network port number that the device is using.
        /// </param>
        /// <param name="registrationType">
        /// The network registration type of the device.
        /// </param>
        /// <param name="txtRecord">
        /// The DNS TXT record for the device.
        /// </param>
        public DiscoveredDeviceEventArgs(
            string deviceSpecific,
            bool added,
            string domainName,
            string fullName,
            string hostIPAddress,
            string hostName,
            uint interfaceIndex,
            string name,
            ushort port,
            string registrationType,
            ReadOnlyCollection<string> txtRecord)
        {
            // All values are stored as passed, with no validation or copying; a null TXT record or
            // empty name reaches handlers unchanged.
            DeviceSpecific = deviceSpecific;
            Added = added;
            DomainName = domainName;
            FullName = fullName;
            HostIpAddress = hostIPAddress;
            HostName = hostName;
            // InterfaceIndex and Port keep the unsigned types of the discovery layer, unlike the
            // int port used by the upload event data.
            InterfaceIndex = interfaceIndex;
            Name = name;
            Port = port;
            RegistrationType = registrationType;
            // The collection is read-only only through this reference; anyone holding the
            // underlying list can still change what handlers see.
            TxtRecord = txtRecord;
        }

        /// <summary>
        /// Gets the device specific data from the DNS TXT record.
        /// </summary>
        public string DeviceSpecific { get; }

        /// <summary>
        /// Gets a value indicating whether the relevant device has been added (as opposed to having been removed).
        /// </summary>
        public bool Added { get; }

        /// <summary>
        /// Gets the name of the domain where the device was discovered.
        /// </summary>
        public string DomainName { get; }

        /// <summary>
        /// Gets the full mDNS name of the device.
        /// </summary>
        public string FullName { get; }

        /// <summary>
        /// Gets the IP address of the host that the device is running on.
        /// </summary>
        public string HostIpAddress { get; }

        /// <summary>
        /// Gets the name of the host that the device is running on.
        /// </summary>
        public string HostName { get; }

        /// <summary>
        /// Gets the network interface index number on which the device was discovered.
        /// </summary>
        public uint InterfaceIndex { get; }

        /// <summary>
        /// Gets the "friendly" name of the device as advertised over zeroconf/mDNS.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the network port number that the device is using.
        /// </summary>
        public ushort Port { get; }

        /// <summary>
        /// Gets the network registration type of the device.
        /// </summary>
        public string RegistrationType { get; }

        /// <summary>
        /// Gets the DNS TXT record for the device.
        /// </summary>
        public ReadOnlyCollection<string> TxtRecord { get; }
    }
}
